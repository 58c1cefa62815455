namespace Happy.Command{
	/// <summary>
	/// 命令执行上下文
	/// </summary>
	public interface ICommandExecuteContext{
		/// <summary>
		/// 获取命令服务
		/// </summary>
		ICommandService CommandService { get; }
		/// <summary>
		/// 获取当前要被执行的命令
		/// </summary>
		ICommand Command { get; }
		/// <summary>
		/// 执行下一个命令拦截器
		/// </summary>
		void ExecuteNext();
	}
}
