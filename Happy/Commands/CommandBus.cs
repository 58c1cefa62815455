/*
 * Dispatches a command to every handler the service locator returns for its command type, one
 * after another on the caller's thread.
 */
using CommonServiceLocator;
using Happy.DesignByContract;

namespace Happy.Commands
{
    /// <summary>
    /// 命令总线：把命令交给为它注册的每个处理者。
    /// </summary>
    public sealed class CommandBus
    {
        private readonly IServiceLocator _serviceLocator;

        public CommandBus(IServiceLocator serviceLocator)
        {
            Check.RequireNotNull(serviceLocator, "serviceLocator");
            _serviceLocator = serviceLocator;
        }

        public void Send<TCommand>(TCommand command)
            where TCommand : ICommand
        {
            Check.RequireNotNull(command, "command");
            // The lookup uses the generic argument, not the runtime type, so a command sent as a
            // base type reaches only handlers of that base type; an exception from one handler
            // skips the rest.
            foreach (var handler in _serviceLocator.GetAllInstances<CommandHandler<TCommand>>())
            {
                handler.Execute(command);
            }
        }
    }
}
