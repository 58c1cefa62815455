/*
 * Static front over a single logger that SetFactory creates under the name "Happy"; each Debug and
 * Error call checks for it first.
 */
using System;
using Happy.DesignByContract;

namespace Happy.Logging
{
    /// <summary>
    /// 日志入口；未设置工厂之前的日志被忽略。
    /// </summary>
    public static class LogHelper
    {
        private static ILoger _loger;

        public static void SetFactory(ILogerFactory factory)
        {
            Check.RequireNotNull(factory, "factory");
            // A later call replaces the logger for every caller, since the field is static.
            _loger = factory.Create("Happy");
        }

        public static void Debug(object message)
        {
            if (_loger != null) _loger.Debug(message);
        }

        public static void Error(object message, Exception ex)
        {
            if (_loger != null) _loger.Error(message, ex);
        }
    }
}
