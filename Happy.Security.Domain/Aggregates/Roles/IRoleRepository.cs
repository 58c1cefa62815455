/*
 * Repository contract for roles that adds nothing to IRepository.
 */
using Happy.Domain;

namespace Happy.Security.Domain.Aggregates.Roles
{
    public interface IRoleRepository : IRepository<Role>
    {
    }
}
