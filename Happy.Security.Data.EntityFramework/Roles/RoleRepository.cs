using Happy.Data.EntityFramework;
using Happy.Security.Domain.Aggregates.Roles;

namespace Happy.Security.Data.EntityFramework.Roles
{
    /// <summary>
    /// 角色领域仓储类型
    /// </summary>
    public class RoleRepository : Repository<Role>, IRoleRepository
    {
        /// <summary>
        /// 实例化角色领域仓储
        /// </summary>
        /// <param name="unitOfWork">安全持久化环境</param>
        public RoleRepository(SecurityUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }
    }
}
