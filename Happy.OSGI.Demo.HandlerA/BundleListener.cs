/*
 * Writes one console line when the bundle containing handler A starts and another when it stops.
 */
using System;

namespace Happy.OSGI.Demo.HandlerA
{
    public sealed class BundleListener : IBundleListener
    {
        public void Start(BundleContext context)
        {
            Console.WriteLine("A 启动了");
        }

        public void Stop(BundleContext context)
        {
            Console.WriteLine("A 停止了");
        }
    }
}
