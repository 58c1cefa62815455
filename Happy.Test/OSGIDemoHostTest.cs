/*
 * Runs the demo host's Main once for the whole class with console output captured, then checks the
 * printed sequence and the bundle state rules. Both tests share the container that run left
 * behind, so the second test starts with every bundle already started.
 */
using System;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using Happy.Commands;
using Happy.OSGI;
using Happy.OSGI.Demo.Commands;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Test
{
    [TestClass]
    public class OSGIDemoHostTest
    {
        private const string HandlerA = "消息在【Happy.OSGI.Demo.HandlerA.TestCommandHandler】中被接收到了，消息内容：【测试消息】";
        private const string HandlerB = "消息在【Happy.OSGI.Demo.HandlerB.TestCommandHandler】中被接收到了，消息内容：【测试消息】";
        private static string[] _output;

        [ClassInitialize]
        public static void RunHost(TestContext context)
        {
            var writer = new StringWriter();
            var console = Console.Out;
            // Output goes into a buffer and is restored in finally, so a Main that throws does not
            // leave later tests writing into the buffer.
            Console.SetOut(writer);
            try
            {
                OSGI.Demo.Host.Program.Main();
            }
            finally
            {
                Console.SetOut(console);
            }
            // Empty lines are dropped, so only printed messages are compared.
            _output = writer.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [TestMethod]
        public void HostSendsToStartedBundlesOnly()
        {
            // After the restart, HandlerB's line comes before HandlerA's, the reverse of the order
            // on the first send.
            CollectionAssert.AreEqual(new[]
            {
                "A 启动了", "B 启动了",
                "默认所有的Bundle都是启动的，执行情况如下：", HandlerA, HandlerB,
                "停止一个Bundle后，执行情况如下：", "A 停止了", HandlerB,
                "重新启动Bundle后，执行情况如下：", "A 启动了", HandlerB, HandlerA
            }, _output);
        }

        [TestMethod]
        public void BundleStateRulesAndRegistrationAfterStop()
        {
            IServiceLocator locator = ServiceLocator.Current;
            var bundle = BundleContainer.Current.Bundles.Single(x => x.Assembly.GetName().Name == "Happy.OSGI.Demo.HandlerB");
            Assert.AreEqual(BundleState.Started, bundle.State);
            // Starting an already started bundle, or stopping an already stopped one, throws
            // OSGIException.
            Assert.ThrowsException<OSGIException>(() => bundle.Start());

            bundle.Stop();
            Assert.AreEqual(BundleState.Stopped, bundle.State);
            Assert.ThrowsException<OSGIException>(() => bundle.Stop());
            Assert.AreEqual("Happy.OSGI.Demo.HandlerA.TestCommandHandler",
                locator.GetAllInstances<CommandHandler<TestCommand>>().Single().GetType().FullName);

            bundle.Start();
            // Starting the bundle again registers HandlerB's handler again, so two handlers
            // resolve.
            Assert.AreEqual(2, locator.GetAllInstances<CommandHandler<TestCommand>>().Count());
        }
    }
}
