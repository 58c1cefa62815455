/*
 * Operation permission aggregate that refers to its menu only through MenuId, with no navigation
 * property.
 */
using System;
using Happy.Domain;

namespace Happy.Security.Domain.Aggregates.OperationPermissions
{
    /// <summary>
    /// 操作权限；属于一个菜单。
    /// </summary>
    public class OperationPermission : IAggregateRoot<Guid>
    {
        public Guid Id { get; set; }

        public byte[] OptimisticKey { get; set; }

        public Guid MenuId { get; set; }
    }
}
