/*
 * Builds loggers: each Create call rejects a null name, resolves a LogWriter from the current
 * Enterprise Library container and wraps it with that name.
 */
using Happy.DesignByContract;
using Happy.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Happy.EnterpriseLibrary.Logging
{
    /// <summary>
    /// 记录器的工厂。
    /// </summary>
    public sealed class LogFactory : ILogerFactory
    {
        /// <summary>
        /// 根据名称创建一个记录器。
        /// </summary>
        /// <param name="name">名称（按类型名称或类型的全限定名）。</param>
        /// <returns>相应名称记录器。</returns>
        public ILoger Create(string name)
        {
            //断言：
            Check.RequireNotNull(name, "name");

            // Resolved on every call rather than stored, so each logger gets the writer of the
            // container current at that moment.
            LogWriter writer = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

            return new Loger(writer, name);
        }
    }
}
