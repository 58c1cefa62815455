/*
 * CRUD service for users, built on the user repository with nothing added.
 */
using Happy.Domain;

namespace Happy.Security.Domain.Aggregates.Users
{
    public class UserCrudService : CrudService<User>
    {
        public UserCrudService(IUserRepository repository)
            : base(repository)
        {
        }
    }
}
