/*
 * Base MVC controller that resolves services from the common service locator and caches them per
 * controller instance, keyed by type.
 */
using CommonServiceLocator;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Happy.Web.Mvc
{
    /// <summary>
    /// 基础控制器
    /// </summary>
    public abstract class HappyController : Controller
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        /// <summary>
        /// 获取指定的服务
        /// </summary>
        /// <typeparam name="TService">服务的类型</typeparam>
        /// <returns>服务</returns>
        protected TService Service<TService>()
        {
            // The locator is asked only on the first request for a type; later calls return the
            // same cached instance.
            if (!_services.ContainsKey(typeof(TService)))
            {
                _services[typeof(TService)] = ServiceLocator.Current.GetInstance<TService>();
            }

            return (TService)_services[typeof(TService)];
        }
    }
}
