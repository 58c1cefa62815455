namespace Happy.Ioc.Unity
{
    using global::Unity;

    /// <summary>
    /// Unity的ExtensionConfig扩展类型
    /// </summary>
    public interface IUnityRegister
    {
        /// <summary>
        /// 升级UnityContainer
        /// </summary>
        /// <param name="container">UnityContainer的实例</param>
        void Regist(IUnityContainer container);
    }
}
