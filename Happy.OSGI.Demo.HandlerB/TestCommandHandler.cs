/*
 * Handles TestCommand in bundle B by appending one line to the command's Outer output.
 */
using Happy.Commands;
using Happy.OSGI.Demo.Commands;

namespace Happy.OSGI.Demo.HandlerB
{
    public class TestCommandHandler : CommandHandler<TestCommand>
    {
        /// <summary>
        /// 处理命令消息
        /// </summary>
        protected override void Handle(TestCommand message)
        {
            // The handler's full type name goes into the line, so the output shows which handler
            // received the message.
            message.Outer.AppendLine(string.Format("消息在【{0}】中被接收到了，消息内容：【{1}】", this.GetType().FullName, message.Message));
        }
    }
}
