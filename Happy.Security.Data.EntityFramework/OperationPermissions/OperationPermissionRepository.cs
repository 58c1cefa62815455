using Happy.Data.EntityFramework;
using Happy.Security.Domain.Aggregates.OperationPermissions;

namespace Happy.Security.Data.EntityFramework.OperationPermissions
{
     /// <summary>
     /// 操作权限领域仓储类型
     /// </summary>
    public class OperationPermissionRepository : Repository<OperationPermission>, IOperationPermissionRepository
    {
         /// <summary>
         /// 实例化操作权限领域仓储
         /// </summary>
         /// <param name="unitOfWork">安全持久化环境</param>
        public OperationPermissionRepository(SecurityUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }
    }
}
