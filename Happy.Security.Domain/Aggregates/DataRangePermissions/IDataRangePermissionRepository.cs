/*
 * Repository contract for data-range permissions that adds nothing to IRepository.
 */
using Happy.Domain;

namespace Happy.Security.Domain.Aggregates.DataRangePermissions
{
    public interface IDataRangePermissionRepository : IRepository<DataRangePermission>
    {
    }
}
