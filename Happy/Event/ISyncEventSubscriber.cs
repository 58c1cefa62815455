namespace Happy.Event{
    /// <summary>
    /// 同步事件订阅者
    /// </summary>
    /// <typeparam name="TEvent">事件类型</typeparam>
    public interface ISyncEventSubscriber<in TEvent> where TEvent : IEvent{
        /// <summary>
        /// 同步处理
        /// </summary>
        /// <param name="event">事件</param>
        void Handle(TEvent @event);
    }
}
