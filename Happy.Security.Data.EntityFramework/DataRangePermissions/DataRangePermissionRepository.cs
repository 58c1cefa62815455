using Happy.Data.EntityFramework;
using Happy.Security.Domain.Aggregates.DataRangePermissions;

namespace Happy.Security.Data.EntityFramework.DataRangePermissions
{
    /// <summary>
    /// 数据范围权限领域仓储类型
    /// </summary>
    public class DataRangePermissionRepository : Repository<DataRangePermission>, IDataRangePermissionRepository
    {
        /// <summary>
        /// 实例化数据范围权限领域仓储
        /// </summary>
        /// <param name="unitOfWork">安全持久化环境</param>
        public DataRangePermissionRepository(SecurityUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }
    }
}
