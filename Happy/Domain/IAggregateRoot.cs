namespace Happy.Domain
{
    /// <summary>
    /// 聚合根。
    /// </summary>
    /// <typeparam name="TId">聚合根持久化标识的类型</typeparam>
    public interface IAggregateRoot<TId> : IEntity<TId>
    {
        /// <summary>
        /// 获取或设置实体的版本
        /// </summary>
        byte[] OptimisticKey { get; set; }

    }
}
