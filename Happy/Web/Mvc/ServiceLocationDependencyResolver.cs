/*
 * Adapts the CommonServiceLocator's current locator to MVC's dependency resolver. Any resolution
 * exception is turned into null or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Happy.Infrastructure.ExtentionMethods;
using CommonServiceLocator;

namespace Happy.Web.Mvc{
	/// <summary>
	/// 服务定位器依赖解析器
	/// </summary>
	public sealed class ServiceLocationDependencyResolver : IDependencyResolver{

		public object GetService(Type serviceType){
			Check.MustNotNull(serviceType, "serviceType");
			try{
				return ServiceLocator.Current.GetInstance(serviceType);
			}
			catch{
				return null;
			}
		}

		public IEnumerable<object> GetServices(Type serviceType){
			Check.MustNotNull(serviceType, "serviceType");
			try{
				return ServiceLocator.Current.GetAllInstances(serviceType);
			}
			catch{
				return new List<object>();
			}
		}
	}
}
