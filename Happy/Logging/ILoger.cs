/*
 * Logger contract with five levels, each having a message-only call, a call with an exception, and
 * an enabled flag that callers can test before building a costly message.
 */
using System;

namespace Happy.Logging
{
    /// <summary>
    /// 日志记录器。
    /// </summary>
    public interface ILoger
    {
        void Debug(object message);
        void Info(object message);
        void Warn(object message);
        void Error(object message);
        void Fatal(object message);
        void Debug(object message, Exception ex);
        void Info(object message, Exception ex);
        void Warn(object message, Exception ex);
        void Error(object message, Exception ex);
        void Fatal(object message, Exception ex);
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }
    }
}
