/*
 * Menu aggregate holding the operation permissions and data-range permissions assigned to it. The
 * constructor starts both collections empty, so a new menu can take permissions immediately. The
 * collections are virtual, which lets Entity Framework substitute lazily loaded collections when
 * it reads a menu.
 */
using System;
using System.Collections.Generic;
using Happy.Domain;
using Happy.Security.Domain.Aggregates.DataRangePermissions;
using Happy.Security.Domain.Aggregates.OperationPermissions;

namespace Happy.Security.Domain.Aggregates.Menus
{
    /// <summary>
    /// 菜单。
    /// </summary>
    public class Menu : IAggregateRoot<Guid>
    {
        public Menu()
        {
            AssignedOperationPermissions = new List<OperationPermission>();
            AssignedDataRangePermissions = new List<DataRangePermission>();
        }

        public Guid Id { get; set; }

        public byte[] OptimisticKey { get; set; }

        /// <summary>
        /// 菜单的操作权限。
        /// </summary>
        public virtual ICollection<OperationPermission> AssignedOperationPermissions { get; set; }

        /// <summary>
        /// 菜单的数据权限。
        /// </summary>
        public virtual ICollection<DataRangePermission> AssignedDataRangePermissions { get; set; }
    }
}
