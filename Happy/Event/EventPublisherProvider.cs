namespace Happy.Event{
    /// <summary>
    /// 事件发布器提供程序
    /// </summary>
    /// <returns>事件发布器</returns>
    public delegate IEventPublisher EventPublisherProvider();
}
