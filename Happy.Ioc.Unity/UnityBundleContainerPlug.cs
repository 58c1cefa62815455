/*
 * Plug that feeds bundles into the shared Unity child container: on each bundle start it runs
 * every added convention on the bundle's assembly, then lets each concrete IUnityRegister in that
 * assembly register directly, and logs the result. On stop it rebuilds the child container and
 * replays those steps for every bundle still started. A convention added after a bundle starts
 * reaches that bundle only when a stop replays it.
 */
namespace Happy.Ioc.Unity
{
    using Happy.Logging;
    using Happy.OSGI;
    using Happy.Ioc.Unity.Conventions;
    using Happy.DesignByContract;
    using Happy.ExtensionMethods;
    using System.Collections.Generic;
    using System.Linq;
    using global::Unity;
    using Happy.ExtensionMethods.Reflection;

    /// <summary>
    /// 将UnityContainer作为BundleContainer的插件
    /// </summary>
    public sealed class UnityBundleContainerPlug : IBundleContainerPlug
    {
        /// <summary>
        /// Conventions run in insertion order, and nothing filters duplicates, so adding one
        /// convention twice runs its registration twice.
        /// </summary>
        private readonly List<IRegistByConvention> _conventions = new List<IRegistByConvention>();

        internal UnityBundleContainerPlug()
        {
        }

        void IBundleContainerPlug.Start(BundleContext context)
        {
            RegistBundleToUnity(context.Bundle);
        }

        void IBundleContainerPlug.Stop(BundleContext context)
        {
            UnityBundleContainerExtensions.ResetUnityConfig();
            // The fresh child from ResetUnityConfig holds only the locator, so each started
            // bundle's types must be registered again.
            foreach (var bundle in BundleContainer.Current.Bundles.Where(x => x.IsStarted()))
            {
                this.RegistBundleToUnity(bundle);
            }
        }

        /// <summary>
        /// 使用给定约定进行类型的自动注册
        /// </summary>
        /// <param name="convention"></param>
        /// <returns></returns>
        public UnityBundleContainerPlug UseConvention(IRegistByConvention convention)
        {
            Check.RequireNotNull(convention, "convention");

            LogHelper.Debug(string.Format("“{0}”使用了约定“{1}”。", this.GetType().Name, convention.GetType().Name));
            this._conventions.Add(convention);

            return this;
        }

        /// <summary>
        /// 返回BundleContainer
        /// </summary>
        /// <returns>BundleContainer实例</returns>
        public BundleContainer And()
        {
            // Both And and Start use BundleContainer.Current rather than a stored instance, so
            // they assume the container given to UseUnity is the current one.
            return BundleContainer.Current;
        }

        /// <summary>
        /// 启动所有的模块
        /// </summary>
        public void Start()
        {
            BundleContainer.Current.Start();
        }

        private void RegistBundleToUnity(Bundle bundle)
        {
            foreach (var convention in _conventions)
            {
                convention.AutoRegist(bundle.Assembly);
            }

            // Conventions run first, so a register's own mapping for the same type and name is
            // applied after the convention's.
            var registers = bundle.Assembly.CreateConcreteDescendentInstances<IUnityRegister>();
            foreach (var register in registers)
            {
                register.Regist(UnityBundleContainerExtensions.ChildContainer);
            }

            this.LogChildContainer();
        }

        private void LogChildContainer()
        {
            // Logs the whole child container, not only this bundle's additions, as entries of the
            // form service->implementation (lifetime manager name).
            string registrationInfo = UnityBundleContainerExtensions.ChildContainer.Registrations
                .JoinToString(x => string.Format("{0}->{1}（{2}）", x.RegisteredType.FullName,
                    x.MappedToType.FullName, x.LifetimeManager.GetType().Name), ",\r\n\t");
            LogHelper.Debug(string.Format("“{0}”中的注册的类型信息：\r\n\t{1}。",
                UnityBundleContainerExtensions.ChildContainer.GetType().Name,
                registrationInfo));
        }
    }
}
