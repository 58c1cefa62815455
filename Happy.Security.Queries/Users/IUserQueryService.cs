/*
 * Query service contract over the user view that adds nothing to IQueryService.
 */
using Happy.Queries;

namespace Happy.Security.Queries.Users
{
    public interface IUserQueryService : IQueryService<User>
    {
    }
}
