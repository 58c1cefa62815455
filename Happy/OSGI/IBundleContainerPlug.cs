/*
 * Extension registered through BundleContainer.UsePlug, given a bundle's context in both
 * callbacks.
 */
namespace Happy.OSGI
{
    /// <summary>
    /// 模块容器的插件，每个模块启动与停止时调用。
    /// </summary>
    public interface IBundleContainerPlug
    {
        void Start(BundleContext context);

        void Stop(BundleContext context);
    }
}
