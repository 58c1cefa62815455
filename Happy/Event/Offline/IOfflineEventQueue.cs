namespace Happy.Event.Offline
{
    /// <summary>
    /// 脱机事件队列
    /// </summary>
    public interface IOfflineEventQueue
    {
        /// <summary>
        /// 发送脱机事件
        /// </summary>
        /// <param name="offlineEvent">脱机事件</param>
        void Send(OfflineEvent offlineEvent);

        /// <summary>
        /// 接收脱机事件
        /// </summary>
        OfflineEvent Receive();
    }
}
