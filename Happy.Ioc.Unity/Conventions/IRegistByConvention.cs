namespace Happy.Ioc.Unity.Conventions
{
    using System.Reflection;

    /// <summary>
    /// 基于“约定”的类型自动注册的接口
    /// </summary>
    public interface IRegistByConvention
    {
        /// <summary>
        /// 按照指定的“约定”自动注册
        /// </summary>
        /// <param name="assembly">需要被自动注册的模块</param>
        void AutoRegist(Assembly assembly);
    }
}
