/*
 * Configures and starts the bundle container, then sends the same TestCommand through the command
 * bus three times: with every bundle running, after stopping the first bundle, and after
 * restarting it. Each time it prints what the command's Outer collected.
 */
using Happy.Commands;
using Happy.OSGI.Demo.Commands;
using Happy.EnterpriseLibrary;
using Happy.Ioc.Unity;
using CommonServiceLocator;
using System;
using System.Linq;

namespace Happy.OSGI.Demo.Host
{
    /// <summary>
    /// 测试插件
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Runs before the bus is resolved so the container is configured and started first.
            Initialize();
            var bus = ServiceLocator.Current.GetInstance<CommandBus>();
            var command = new TestCommand { Message = "测试消息" };

            // Cleared before each send so each printout shows only that run's output.
            command.Outer.Clear();
            Console.WriteLine("默认所有的Bundle都是启动的，执行情况如下：");
            bus.Send(command);
            Console.WriteLine(command.Outer);
            Console.WriteLine();

            command.Outer.Clear();
            Console.WriteLine("停止一个Bundle后，执行情况如下：");
            // First() throws if no bundle was loaded.
            BundleContainer.Current.Bundles.First().Stop();
            bus.Send(command);
            Console.WriteLine(command.Outer);
            Console.WriteLine();

            command.Outer.Clear();
            Console.WriteLine("重新启动Bundle后，执行情况如下：");
            BundleContainer.Current.Bundles.First().Start();
            bus.Send(command);
            Console.WriteLine(command.Outer);
        }
        private static void Initialize()
        {
            // The setup calls chain on the container, and Start comes last after handlers are
            // registered by convention.
            BundleContainer.Current.UseEnterpriseLibraryLogging()
                .UseDefaultDirectoryAssemblyLoader()
                .UseUnity()
                .RegistCommandHandlerByConvention()
                .Start();
        }
    }
}
