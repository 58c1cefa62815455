/*
 * Prints a console line when bundle B is started and another when it is stopped, through the
 * bundle listener callbacks.
 */
using System;

namespace Happy.OSGI.Demo.HandlerB
{
    public sealed class BundleListener : IBundleListener
    {
        public void Start(BundleContext context)
        {
            Console.WriteLine("B 启动了");
        }

        public void Stop(BundleContext context)
        {
            Console.WriteLine("B 停止了");
        }
    }
}
