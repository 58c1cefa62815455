using System.Reflection;

namespace Happy.Bootstrap
{
    /// <summary>
    /// 引导插件
    /// </summary>
    public interface IBootstrapPlugin{
        /// <summary>
        /// 开始执行
        /// </summary>
        /// <param name="bootstrapService">引导服务</param>
        /// <param name="assembly">扫描的程序集</param>
        void Start(IBootstrapService bootstrapService, Assembly assembly);
    }
}
