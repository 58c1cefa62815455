/*
 * Handles TestCommand by appending one line, naming this handler's runtime type and the message
 * text, to the command's Outer output.
 */
using Happy.OSGI.Demo.Commands;
using Happy.Commands;

namespace Happy.OSGI.Demo.HandlerA
{
    public class TestCommandHandler : CommandHandler<TestCommand>
    {
        protected override void Handle(TestCommand message)
        {
            string result = string.Format("消息在【{0}】中被接收到了，消息内容：【{1}】", this.GetType().FullName, message.Message);

            message.Outer.AppendLine(result);
        }
    }
}
