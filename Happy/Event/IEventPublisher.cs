namespace Happy.Event{
    /// <summary>
    /// 事件发布器
    /// </summary>
    public interface IEventPublisher{
        /// <summary>
        /// 发布某一个事件
        /// </summary>
        /// <param name="event">事件</param>
        /// <typeparam name="TEvent">事件类型</typeparam>
        void Publish<TEvent>(TEvent @event) where TEvent : IEvent;
        /// <summary>
        /// 附加服务
        /// </summary>
        /// <typeparam name="T">服务类型</typeparam>
        /// <param name="service">服务</param>
        IEventPublisher AddService<T>(T service);
        /// <summary>
        /// 获取服务
        /// </summary>
        /// <typeparam name="T">服务类型</typeparam>
        T GetService<T>();
    }
}
