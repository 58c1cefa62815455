/*
 * Start and stop callbacks of the same shape as IBundleContainerPlug.
 */
namespace Happy.OSGI
{
    /// <summary>
    /// 监听模块的启动与停止。
    /// </summary>
    public interface IBundleListener
    {
        void Start(BundleContext context);

        void Stop(BundleContext context);
    }
}
