/*
 * Serves Role queries behind IRoleQueryService through QueryService<Role>, built on the
 * SecurityQuerySource passed to its constructor.
 */
using Happy.Data.FluentData;
using Happy.Security.Queries.Roles;

namespace Happy.Security.Data.FluentData.Roles
{
    public class RoleQueryService : QueryService<Role>, IRoleQueryService
    {
        public RoleQueryService(SecurityQuerySource querySource) : base(querySource)
        {
        }
    }
}
