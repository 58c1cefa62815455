/*
 * Sets the Enterprise Library logger factory as LogHelper's default, then writes a debug entry
 * naming that factory's type.
 */
using Happy.DesignByContract;
using Happy.EnterpriseLibrary.Logging;
using Happy.Logging;
using Happy.OSGI;

namespace Happy.EnterpriseLibrary
{
    /// <summary>
    /// “日志包”扩展。
    /// </summary>
    public static class LoggingBundleContainerExtensions
    {
        public static BundleContainer UseEnterpriseLibraryLogging(this BundleContainer bundleContainer)
        {
            //断言：
            Check.RequireNotNull(bundleContainer, "bundleContainer");

            //使用企业库日志记录器工厂：
            LogHelper.SetFactory(new LogFactory());

            LogHelper.Debug(string.Format("系统使用了“{0}”作为当前默认的日志工厂。", typeof(LogFactory).FullName));

            // Returns the static current container, not the receiver, which is only null-checked.
            return BundleContainer.Current;
        }
    }
}
