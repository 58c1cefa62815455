/*
 * Keeps a process-wide set of exception types flagged as friendly, stored as a static dictionary
 * whose values are always true, so only the keys matter. Registering is idempotent. Contains
 * matches by exact type, so a subclass of a registered type is not included unless it is
 * registered itself.
 */
using Happy.Infrastructure.ExtentionMethods;
using System;
using System.Collections.Generic;

namespace Happy.Web.Mvc.ExceptionHanding
{
    /// <summary>
    /// 友好错误类异常相关设置的注册机制，FriendlyException类型的异常会直接返回异常消息回客户端
    /// </summary>
    public static class FriendlyExceptionRegistry
    {
        static readonly Dictionary<Type, bool> _exceptionTypes = new Dictionary<Type, bool>();

        /// <summary>
        /// 注册一个错误类为友好错误类，
        /// 这样的异常将返回异常消息回客户端
        /// </summary>
        /// <typeparam name="TException">类型范型参数，一个友好错误类型</typeparam>
        public static void Register<TException>() where TException : Exception
        {
            Register(typeof(TException));
        }

        /// <summary>
        /// 注册一个错误类为友好错误类，
        /// 这样的异常将返回异常消息回客户端
        /// </summary>
        /// <param name="exceptionType">友好错误类型</param>
        public static void Register(Type exceptionType)
        {
            Check.MustNotNull(exceptionType, "exceptionType");

            // Registering the same type again just rewrites true for that key.
            _exceptionTypes[exceptionType] = true;
        }

        /// <summary>
        /// 检查一个错误类是否是友好错误类
        /// </summary>
        /// <param name="exceptionType">错误类型</param>
        /// <returns></returns>
        internal static bool Contains(Type exceptionType)
        {
            Check.MustNotNull(exceptionType, "exceptionType");

            // A null type throws before the lookup; any unregistered type gives false.
            return _exceptionTypes.ContainsKey(exceptionType);
        }
    }
}
