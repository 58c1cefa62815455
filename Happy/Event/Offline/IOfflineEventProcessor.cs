namespace Happy.Event.Offline
{
    /// <summary>
    /// 表示脱机事件处理器必须遵守的构造规则
    /// </summary>
    public interface IOfflineEventProcessor
    {
        /// <summary>
        /// 开始执行
        /// </summary>
        void Start();
    }
}
