/*
 * Builds the JSON error response for an exception. It always creates a default dictionary holding
 * success false, the exception's type name and its message. If a provider is registered for the
 * exception's exact runtime type, that provider's information is merged on top and replaces any
 * default with the same key. Registrations live in a static dictionary shared by the whole
 * process.
 */
using Happy.Infrastructure.ExtentionMethods;
using Happy.Infrastructure.Newtonsoft;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Happy.Web.Mvc.ExceptionHanding
{
    /// <summary>
    /// 错误信息提供程序的注册机制
    /// </summary>
    public static class ExceptionInformationProviderRegistry
    {
        /// <summary>
        /// Keyed by exact exception type. A provider registered for a base type is not used for its
        /// subclasses.
        /// </summary>
        static readonly Dictionary<Type, IExceptionInformationProvider> _providers
             = new Dictionary<Type, IExceptionInformationProvider>();

        /// <summary>
        /// 注册一个错误信息提供程序
        /// </summary>
        /// <typeparam name="TException">类型范型参数，一个错误类型</typeparam>
        /// <param name="provider">错误信息提供程序，不能为Null</param>
        public static void Register<TException>(IExceptionInformationProvider provider)
            where TException : Exception
        {
            Register(typeof(TException), provider);
        }

        /// <summary>
        /// 注册一个错误信息提供程序
        /// </summary>
        /// <param name="exceptionType">错误类型</param>
        /// <param name="provider">错误信息提供程序，不能为Null</param>
        public static void Register(Type exceptionType, IExceptionInformationProvider provider)
        {
            Check.MustNotNull(exceptionType, "exceptionType");
            Check.MustNotNull(provider, "provider");

            // Indexer assignment, so registering the same type again replaces the earlier provider
            // instead of throwing.
            _providers[exceptionType] = provider;
        }

        /// <summary>
        /// 通过错误类型获取合适的错误信息提供程序，并构建ActionResult
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        internal static ActionResult CreateErrorResult(Exception exception)
        {
            Check.MustNotNull(exception, "exception");

            var exceptionType = exception.GetType();

            var defaultInformation = CreateDefaultInformation(exception);

            // The key comes from GetType(), so only an exact type match counts.
            if (_providers.ContainsKey(exceptionType))
            {
                var customInformation = _providers[exceptionType].CreateInformation(exception);

                // Example: defaults {success:false, exception:"X", message:"m"} merged with a
                // provider result holding message "friendly" and code 5 give {success:false,
                // exception:"X", message:"friendly", code:5}.
                foreach(var each in customInformation.ToDictionary())
                {
                    defaultInformation[each.Key] = each.Value;
                }
            }

            return new NewtonsoftJsonResult { Data = defaultInformation };
        }

        /// <summary>
        /// 创建默认的Json
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        static Dictionary<string, object> CreateDefaultInformation(Exception exception)
        {
            return new Dictionary<string, object>
            {
                {"success", false },
                {"exception", exception.GetType().Name },
                {"message", exception.Message }
            };
        }
    }
}
