/*
 * Repository contract for menus that adds nothing to IRepository.
 */
using Happy.Domain;

namespace Happy.Security.Domain.Aggregates.Menus
{
    public interface IMenuRepository : IRepository<Menu>
    {
    }
}
