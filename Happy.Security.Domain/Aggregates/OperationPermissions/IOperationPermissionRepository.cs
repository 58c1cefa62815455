/*
 * Repository contract for operation permissions that adds nothing to IRepository.
 */
using Happy.Domain;

namespace Happy.Security.Domain.Aggregates.OperationPermissions
{
    public interface IOperationPermissionRepository : IRepository<OperationPermission>
    {
    }
}
