using System;
using Unity;

namespace Happy.Infrastructure.Unity{
	/// <summary>
	/// 依照约定注册服务到容器
	/// </summary>
	public interface IConventionRegister{
		/// <summary>
		/// 注册
		/// </summary>
		/// <param name="container">Unity容器</param>
		/// <param name="serviceType">服务类型</param>
		/// <returns>如果没有注册则返回false，否则为true</returns>
		bool Register(IUnityContainer container, Type serviceType);
	}
}
