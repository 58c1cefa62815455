namespace Happy.Command{
	/// <summary>
	/// 命令服务提供程序
	/// </summary>
	/// <returns>命令服务</returns>
	public delegate ICommandService CommandServiceProvider();
}
