/*
 * Repository contract for users that adds nothing to IRepository.
 */
using Happy.Domain;

namespace Happy.Security.Domain.Aggregates.Users
{
    public interface IUserRepository : IRepository<User>
    {
    }
}
