/*
 * Base for command handlers: subclasses implement Handle, while Execute, internal to this
 * assembly, is what CommandBus calls.
 */
namespace Happy.Commands
{
    /// <summary>
    /// 命令处理者，按约定注册后由CommandBus调用。
    /// </summary>
    public abstract class CommandHandler<TCommand>
        where TCommand : ICommand
    {
        protected abstract void Handle(TCommand command);

        internal void Execute(TCommand command)
        {
            Handle(command);
        }
    }
}
