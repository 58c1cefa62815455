namespace Happy.Command{
    /// <summary>
    /// 命令服务
    /// </summary>
    public interface ICommandService{
        /// <summary>
        /// 执行某一命令
        /// </summary>
        /// <param name="command">命令</param>
        /// <typeparam name="TCommand">命令类型</typeparam>
        void Execute<TCommand>(TCommand command) where TCommand : ICommand;
        /// <summary>
        /// 附加服务
        /// </summary>
        /// <typeparam name="T">服务类型</typeparam>
        /// <param name="service">服务</param>
        ICommandService AddService<T>(T service);
        /// <summary>
        /// 获取服务
        /// </summary>
        /// <typeparam name="T">服务类型</typeparam>
        T GetService<T>();
    }
}
