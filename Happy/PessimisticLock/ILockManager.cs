namespace Happy.PessimisticLock
{
    /// <summary>
    /// 锁管理者
    /// </summary>
    public interface ILockManager
    {
        /// <summary>
        /// 获取锁资源
        /// </summary>
        /// <param name="entity">实体类型名</param>
        /// <param name="key">实体主键</param>
        /// <param name="owner">资源拥有者，传入当前用户name</param>
        /// <param name="expirationPolicy">过期策略</param>
        /// <returns>获取是否成功，true-成功，false-失败</returns>
        bool AcquireLock(string entity, string key, string owner, IExpirationPolicy expirationPolicy);

        /// <summary>
        /// 释放锁资源
        /// </summary>
        /// <param name="entity">实体类型名</param>
        /// <param name="key">实体主键</param>
        /// <param name="owner">资源拥有者，传入当前用户name</param>
        void ReleaseLock(string entity, string key, string owner);

        /// <summary>
        /// 释放所有锁资源
        /// </summary>
        /// <param name="owner">资源拥有者，传入当前用户name</param>
        void ReleaseLocks(string owner);

        /// <summary>
        /// 释放过期资源
        /// </summary>
        void ReleaseExpiredLocks();
    }
}
