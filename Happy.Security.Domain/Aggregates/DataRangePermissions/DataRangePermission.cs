/*
 * Data-range permission aggregate that refers to its menu only through MenuId, with no navigation
 * property.
 */
using System;
using Happy.Domain;

namespace Happy.Security.Domain.Aggregates.DataRangePermissions
{
    /// <summary>
    /// 数据范围权限；属于一个菜单。
    /// </summary>
    public class DataRangePermission : IAggregateRoot<Guid>
    {
        public Guid Id { get; set; }

        public byte[] OptimisticKey { get; set; }

        public Guid MenuId { get; set; }
    }
}
