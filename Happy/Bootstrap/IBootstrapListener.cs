/*
 * Declares a single start callback that receives the bootstrap service.
 */
namespace Happy.Bootstrap
{
    /// <summary>
    /// 引导侦听器
    /// </summary>
    public interface IBootstrapListener
    {
        void Start(IBootstrapService bootstrapService);
    }
}
