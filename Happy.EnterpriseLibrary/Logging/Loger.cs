using System;
using System.Collections.Generic;
using System.Diagnostics;
using Happy.DesignByContract;
using Happy.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Happy.EnterpriseLibrary.Logging
{
    /// <summary>
    /// 微软企业库日志记录器。
    /// </summary>
    public sealed class Loger : ILoger
    {
        /// <summary>
        /// 优先级（[0,10]）。
        /// </summary>
        private const int CONST_Priority = 10;

        /// <summary>
        /// 微软日志企业库中的日志记录器。
        /// </summary>
        private readonly LogWriter _writer;

        /// <summary>
        /// 记录器的名称。
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="writer">微软日志企业库中的日志记录器。</param>
        /// <param name="name">记录器的名称。</param>
        public Loger(LogWriter writer, string name)
        {
            //断言：
            Check.RequireNotNull(writer, "writer");
            // The name is both the log category and the key into the writer's trace sources, so it
            // must match a configured source.
            Check.RequireNotNull(name, "name");

            //接收参数：
            _writer = writer;
            _name = name;
        }

        #region 方法(10) 公共方法(10) 

        /// <summary>
        /// 写入 Debug 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        public void Debug(object message)
        {
            // Debug maps to Verbose and Fatal to Critical. The other levels keep their names.
            Write(message, TraceEventType.Verbose);
        }

        /// <summary>
        /// 写入 Info 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        public void Info(object message)
        {
            Write(message, TraceEventType.Information);
        }

        /// <summary>
        /// 写入 Warn 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        public void Warn(object message)
        {
            Write(message, TraceEventType.Warning);
        }

        /// <summary>
        /// 写入 Error 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        public void Error(object message)
        {
            Write(message, TraceEventType.Error);
        }

        /// <summary>
        /// 写入 Fatal 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        public void Fatal(object message)
        {
            Write(message, TraceEventType.Critical);
        }

        /// <summary>
        /// 写入 Debug 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        /// <param name="ex">当前线程发生的异常。</param>
        public void Debug(object message, Exception ex)
        {
            // Same level mapping as the message-only overloads, with the exception attached.
            Write(message, ex, TraceEventType.Verbose);
        }

        /// <summary>
        /// 写入 Info 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        /// <param name="ex">当前线程发生的异常。</param>
        public void Info(object message, Exception ex)
        {
            Write(message, ex, TraceEventType.Information);
        }

        /// <summary>
        /// 写入 Warn 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        /// <param name="ex">当前线程发生的异常。</param>
        public void Warn(object message, Exception ex)
        {
            Write(message, ex, TraceEventType.Warning);
        }

        /// <summary>
        /// 写入 Error 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        /// <param name="ex">当前线程发生的异常。</param>
        public void Error(object message, Exception ex)
        {
            Write(message, ex, TraceEventType.Error);
        }

        /// <summary>
        /// 写入 Fatal 级别日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        /// <param name="ex">当前线程发生的异常。</param>
        public void Fatal(object message, Exception ex)
        {
            Write(message, ex, TraceEventType.Critical);
        }

        /// <summary>
        /// 获取 Debug 级别是否已经启用。
        /// </summary>
        public bool IsDebugEnabled
        {
            get
            {
                // SourceLevels are cumulative flags: Critical 1, Error 3, Warning 7, Information
                // 15, Verbose 31. A source set to Warning (7) reports Warn, Error and Fatal
                // enabled but not Info or Debug. Off (0) disables them all; All (-1) sets every flag
                // and enables them all.
                return _writer.TraceSources[_name].Level.HasFlag(SourceLevels.Verbose);
            }
        }

        /// <summary>
        /// 获取 Info 级别是否已经启用。
        /// </summary>
        public bool IsInfoEnabled
        {
            get
            {
                return _writer.TraceSources[_name].Level.HasFlag(SourceLevels.Information);
            }
        }

        /// <summary>
        /// 获取 Warn 级别是否已经启用。
        /// </summary>
        public bool IsWarnEnabled
        {
            get
            {
                return _writer.TraceSources[_name].Level.HasFlag(SourceLevels.Warning);
            }
        }

        /// <summary>
        /// 获取 Error 级别是否已经启用。
        /// </summary>
        public bool IsErrorEnabled
        {
            get
            {
                return _writer.TraceSources[_name].Level.HasFlag(SourceLevels.Error);
            }
        }

        /// <summary>
        /// 获取 Fatal 级别是否已经启用。
        /// </summary>
        public bool IsFatalEnabled
        {
            get
            {
                // Every source level from Critical upward, All included, has the Critical (1) flag,
                // so it enables Fatal.
                return _writer.TraceSources[_name].Level.HasFlag(SourceLevels.Critical);
            }
        }

        #endregion 方法(10) 

        #region 方法(3) 私有方法(3) 

        /// <summary>
        /// 写入日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        /// <param name="traceEventType">跟踪的类型。</param>
        private void Write(object message, TraceEventType traceEventType)
        {
            // The logger name is the only category, and every entry carries priority 10 and event
            // id 0. The IsXxxEnabled checks are not consulted here, so filtering is left to the
            // writer.
            _writer.Write(message, _name, CONST_Priority, 0, traceEventType);
        }

        /// <summary>
        /// 写入日志信息。
        /// </summary>
        /// <param name="message">日志信息。</param>
        /// <param name="ex">当前线程发生的异常。</param>
        /// <param name="traceEventType">跟踪的类型。</param>
        private void Write(object message, Exception ex, TraceEventType traceEventType)
        {
            Dictionary<string, object> properties = GetProperties(ex);

            // ex must not be null. Its Message becomes the entry title, and the exception itself
            // goes into the extended properties.
            _writer.Write(message, _name, CONST_Priority, 0, traceEventType, ex.Message, properties);
        }

        /// <summary>
        /// 获取属性，即日志信息的辅助内容。
        /// </summary>
        /// <param name="ex">当前线程发生的异常。</param>
        /// <returns>日志信息的辅助内容。</returns>
        private static Dictionary<string, object> GetProperties(Exception ex)
        {
            Dictionary<string, object> properties = new Dictionary<string, object>();

            // Each call builds a new dictionary holding the exception under the key "异常", so the
            // whole exception travels with the entry, not only its message.
            properties.Add("异常", ex);

            return properties;
        }

        #endregion 方法(3) 
    }
}
