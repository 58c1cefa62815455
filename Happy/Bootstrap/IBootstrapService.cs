using System;
using System.Reflection;
using CommonServiceLocator;

namespace Happy.Bootstrap
{
    /// <summary>
    /// 引导服务
    /// </summary>
    public interface IBootstrapService{
        /// <summary>
        /// 获取服务定位器
        /// </summary>
        IServiceLocator ServiceLocator { get; }
        /// <summary>
        /// 包含一类程序集
        /// </summary>
        /// <param name="filter">筛选器</param>
        IBootstrapService Include(Predicate<Assembly> filter);
        /// <summary>
        /// 附加自定义引导插件
        /// </summary>
        /// <param name="plugin">自定义引导插件</param>
        IBootstrapService AddPlugin(IBootstrapPlugin plugin);
        /// <summary>
        /// 使用一个指定的服务定位器
        /// </summary>
        /// <param name="serviceLocator">服务定位器</param>
        IBootstrapService UseServiceLocator(IServiceLocator serviceLocator);
        /// <summary>
        /// 开始执行
        /// </summary>
        void Start();
    }
}
