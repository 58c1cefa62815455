/*
 * Role aggregate with a name and the operation and data-range permissions it holds. The
 * constructor starts both permission collections empty, so a new role can take permissions
 * immediately. The collections are virtual, which lets Entity Framework substitute lazily loaded
 * collections when it reads a role.
 */
using System;
using System.Collections.Generic;
using Happy.Domain;
using Happy.Security.Domain.Aggregates.DataRangePermissions;
using Happy.Security.Domain.Aggregates.OperationPermissions;

namespace Happy.Security.Domain.Aggregates.Roles
{
    /// <summary>
    /// 角色。
    /// </summary>
    public class Role : IAggregateRoot<Guid>
    {
        public Role()
        {
            AssignedOperationPermissions = new List<OperationPermission>();
            AssignedDataRangePermissions = new List<DataRangePermission>();
        }

        public Guid Id { get; set; }

        public byte[] OptimisticKey { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 角色拥有的操作权限。
        /// </summary>
        public virtual ICollection<OperationPermission> AssignedOperationPermissions { get; set; }

        /// <summary>
        /// 角色拥有的数据权限。
        /// </summary>
        public virtual ICollection<DataRangePermission> AssignedDataRangePermissions { get; set; }
    }
}
