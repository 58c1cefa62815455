namespace Happy.Event{
	/// <summary>
	/// 事件发布上下文
	/// </summary>
	public interface IEventPublishContext{
		/// <summary>
		/// 获取事件发布器
		/// </summary>
		IEventPublisher Publisher { get; }
		/// <summary>
		/// 获取当前要被发布的事件
		/// </summary>
		IEvent Event { get; }
		/// <summary>
		/// 执行下一个事件发布拦截器
		/// </summary>
		void ExecuteNext();
	}
}
