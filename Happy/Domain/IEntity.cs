namespace Happy.Domain
{
    /// <summary>
    /// 实体标识
    /// </summary>
    /// <typeparam name="TId">实体里的标识类型</typeparam>
    public interface IEntity<TId>
    {
        /// <summary>
        /// 标识
        /// </summary>
		TId Id { get; set; }

    }
}
