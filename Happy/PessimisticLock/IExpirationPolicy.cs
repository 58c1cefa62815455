namespace Happy.PessimisticLock
{
    /// <summary>
    /// 过期策略
    /// </summary>
    public interface IExpirationPolicy
    {
        /// <summary>
        /// 检查当前策略过期与否
        /// </summary>
        bool IsExpired();
    }
}
