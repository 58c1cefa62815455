namespace Happy.Command{
    /// <summary>
    /// 命令执行处理器
    /// </summary>
    /// <typeparam name="TCommand">等待执行的命令类型</typeparam>
    public interface ICommandHandler<TCommand> where TCommand : ICommand{
        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="command">命令</param>
        void Handle(TCommand command);
    }
}
