using Happy.Data.EntityFramework;
using Happy.Security.Domain.Aggregates.Users;

namespace Happy.Security.Data.EntityFramework.Users
{
    /// <summary>
    /// 用户领域仓储类型
    /// </summary>
    public class UserRepository : Repository<User>, IUserRepository
    {
        /// <summary>
        /// 实例化用户领域仓储
        /// </summary>
        /// <param name="unitOfWork">安全持久化环境</param>
        public UserRepository(SecurityUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }
    }
}
