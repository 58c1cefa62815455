/*
 * The three lifecycle states a bundle can be in.
 */
namespace Happy.OSGI
{
    /// <summary>
    /// 模块的状态。
    /// </summary>
    public enum BundleState
    {
        Installed,
        Started,
        Stopped
    }
}
