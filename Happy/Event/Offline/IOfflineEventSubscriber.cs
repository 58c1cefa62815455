namespace Happy.Event.Offline{
	/// <summary>
	/// 脱机事件订阅者
	/// </summary>
	/// <typeparam name="TEvent">事件类型</typeparam>
	public interface IOfflineEventSubscriber<in TEvent>where TEvent:IEvent{
		/// <summary>
		/// 处理
		/// </summary>
		/// <param name="event">事件</param>
		void Handle(TEvent @event);
	}
}
