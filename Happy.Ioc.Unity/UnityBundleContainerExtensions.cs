/*
 * Connects a BundleContainer to Unity: UseUnity creates a child of the given container, keeps it
 * in a static that the plug and its convention delegates read, installs a locator over it and
 * attaches a new plug. ResetUnityConfig swaps in a fresh child of the same parent, so UseUnity
 * must have set ChildContainer before any reset.
 */
namespace Happy.Ioc.Unity
{
    using Happy.DesignByContract;
    using Happy.ExtensionMethods;
    using Happy.OSGI;
    using global::Unity;
    using CommonServiceLocator;
    using Happy.Logging;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

    /// <summary>
    /// Unity IOC容器BundleContainer的扩展方法
    /// </summary> 
    public static class UnityBundleContainerExtensions
    {
        /// <summary>
        /// One child container per process; a second UseUnity call replaces it for every reader.
        /// </summary>
        private static IUnityContainer _childContainer;
        internal static IUnityContainer ChildContainer
        {
            get { return _childContainer; }
            private set { _childContainer = value; }
        }

        /// <summary>
        /// 设置BundleContainer使用UnityContainer作为IOC容器
        /// </summary>
        /// <param name="bundleContainer">需要被设置的BundleContainer</param>
        /// <param name="unityContainer">将作为BundleContainer容器的UnityContainer</param>
        /// <returns></returns>
        public static UnityBundleContainerPlug UseUnity(
            this BundleContainer bundleContainer,
            IUnityContainer unityContainer)
        {
            Check.RequireNotNull(bundleContainer, "bundleContainer");
            Check.RequireNotNull(unityContainer, "unityContainer");

            ChildContainer = unityContainer.CreateChildContainer();
            // The locator reads ChildContainer on every call, so it follows the reset after a stop.
            ConfigServiceLocator(bundleContainer);

            var plug = new UnityBundleContainerPlug();
            bundleContainer.UsePlug(plug);
            
            LogHelper.Debug(string.Format("系统使用了“{0}”作为默认的IOC容器。", unityContainer.GetType().Name));

            return plug;
        }

        /// <summary>
        /// 设置BundleContainer使用UnityContainer作为IOC容器（默认的容器从EnterpriseLibraryContainer中提取）
        /// </summary>
        /// <param name="bundleContainer">需要被设置的BundleContainer</param>
        /// <returns></returns>
        public static UnityBundleContainerPlug UseUnity(
            this BundleContainer bundleContainer)
        {
            Check.RequireNotNull(bundleContainer, "bundleContainer");

            // This overload only takes the container from EnterpriseLibraryContainer.Current and
            // delegates to the other overload.
            var unityContainer = EnterpriseLibraryContainer.Current.GetInstance<IUnityContainer>();

            return bundleContainer.UseUnity(unityContainer);
        }

        private static void ConfigServiceLocator(this BundleContainer bundleContainer)
        {
            bundleContainer.ServiceLocator = new UnityServiceLocator(() => ChildContainer);

            // The global CommonServiceLocator provider returns whatever
            // bundleContainer.ServiceLocator holds at the time of each call.
            ServiceLocator.SetLocatorProvider(() => bundleContainer.ServiceLocator);
            // Registering the locator as IServiceLocator lets resolved types receive it as a
            // dependency.
            ChildContainer.RegisterInstance<IServiceLocator>(bundleContainer.ServiceLocator);
        }

        internal static void ResetUnityConfig()
        {
            // Unity cannot remove registrations, so a new child of the same parent replaces the
            // child, and the locator is registered again.
            ChildContainer = ChildContainer.Parent.CreateChildContainer();
            // Through the provider set in ConfigServiceLocator, ServiceLocator.Current yields
            // bundleContainer.ServiceLocator, so the new child gets that same locator instance.
            ChildContainer.RegisterInstance<IServiceLocator>(ServiceLocator.Current);
        }
    }
}
