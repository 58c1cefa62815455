/*
 * Error message formats for bundle state and assembly checks, each filled with the bundle or
 * assembly through string.Format's {0}.
 */
namespace Happy.OSGI
{
    internal static class Messages
    {
        internal const string Error_BundleMustNotInStartedState = "Bundle（{0}）已经启动。";
        internal const string Error_BundleMustInStartedState = "Bundle（{0}）没有启动。";
        internal const string Error_AssemblyMustHaveABundleAttribute = "程序集（{0}）没有BundleAttribute，不是Bundle。";
    }
}
