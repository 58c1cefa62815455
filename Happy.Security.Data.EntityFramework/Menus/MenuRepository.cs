using Happy.Data.EntityFramework;
using Happy.Security.Domain.Aggregates.Menus;

namespace Happy.Security.Data.EntityFramework.Menus
{
     /// <summary>
     /// 菜单领域仓储类型
     /// </summary>
    public class MenuRepository : Repository<Menu>, IMenuRepository
    {
         /// <summary>
         /// 实例化菜单领域仓储
         /// </summary>
         /// <param name="unitOfWork">安全持久化环境</param>
        public MenuRepository(SecurityUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }
    }
}
