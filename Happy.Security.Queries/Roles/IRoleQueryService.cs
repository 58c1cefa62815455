/*
 * Query service contract over the role view that adds nothing to IQueryService.
 */
using Happy.Queries;

namespace Happy.Security.Queries.Roles
{
    public interface IRoleQueryService : IQueryService<Role>
    {
    }
}
