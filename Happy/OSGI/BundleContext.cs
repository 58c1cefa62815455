/*
 * Wraps the bundle handed to plugs and listeners; only this assembly can create one.
 */
namespace Happy.OSGI
{
    /// <summary>
    /// 模块上下文，交给插件与监听器。
    /// </summary>
    public sealed class BundleContext
    {
        internal BundleContext(Bundle bundle)
        {
            Bundle = bundle;
        }

        public Bundle Bundle { get; private set; }
    }
}
