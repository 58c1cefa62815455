/*
 * Serves User queries behind IUserQueryService through QueryService<User>, built on the
 * SecurityQuerySource passed to its constructor.
 */
using Happy.Data.FluentData;
using Happy.Security.Queries.Users;

namespace Happy.Security.Data.FluentData.Users
{
    public class UserQueryService : QueryService<User>, IUserQueryService
    {
        public UserQueryService(SecurityQuerySource querySource) : base(querySource)
        {
        }
    }
}
