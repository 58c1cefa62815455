/*
 * Fluent shortcuts that each add one built-in convention to a plug and return the plug for
 * chaining. Each builds the delegate the convention calls with (service, implementation), and
 * every delegate reads UnityBundleContainerExtensions.ChildContainer when invoked, so
 * registrations land in the current child even after a reset. Three policies are used: the handler
 * conventions register under the implementation's full name, constraint, query service and
 * repository register unnamed with the default lifetime, and query source and unit of work use
 * PerResolveLifetimeManager.
 */
namespace Happy.Ioc.Unity
{
    using Happy.DesignByContract;
    using Happy.Ioc.Unity.Conventions;
    using Happy.Ioc.Unity.Conventions.Internals;
    using global::Unity;
    using global::Unity.Lifetime;
    using System;

    /// <summary>
    /// UnityBundleContainerPlug的扩展用法
    /// </summary>
    public static class UnityBundleContainerPlugExtensions
    {
        /// <summary>
        /// 使用“应用事件处理者”的自动注册
        /// </summary>
        /// <param name="plug"></param>
        /// <returns></returns>
        public static UnityBundleContainerPlug RegistApplicationEventHandlerByConvention(
            this UnityBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");

            // Keyed by toType.FullName so several handlers for one base type coexist, e.g.
            // handlers A.H1 and A.H2 get keys "A.H1" and "A.H2"; an unnamed mapping would keep
            // only the last.
            Action<Type, Type> register = (fromType, toType) =>
                UnityBundleContainerExtensions.ChildContainer.RegisterType(
                    fromType, toType, toType.FullName);

            return plug.UseConvention(new RegistApplicationEventHandlerByConvention(register));
        }

        /// <summary>
        /// 使用“命令处理者”的自动注册
        /// </summary>
        /// <param name="plug"></param>
        /// <returns></returns>
        public static UnityBundleContainerPlug RegistCommandHandlerByConvention(this UnityBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");

            // Same full-name key as the other handler conventions, so each command handler stays a
            // separate named registration.
            Action<Type, Type> register = (fromType, toType) =>
                UnityBundleContainerExtensions.ChildContainer.RegisterType(
                    fromType, toType, toType.FullName);

            return plug.UseConvention(new RegistCommandHandlerByConvention(register));
        }

        /// <summary>
        /// 使用“值对象约束”的自动注册
        /// </summary>
        /// <param name="plug"></param>
        /// <returns></returns>
        public static UnityBundleContainerPlug RegistConstraintByConvention(
            this UnityBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");

            // Unnamed with the default lifetime, so a second implementation of the same interface
            // replaces the first.
            Action<Type, Type> register = (fromType, toType) =>
                UnityBundleContainerExtensions.ChildContainer.RegisterType(
                    fromType, toType);

            return plug.UseConvention(new RegistConstraintByConvention(register));
        }

        /// <summary>
        /// 使用“领域事件处理者”的自动注册
        /// </summary>
        /// <param name="plug"></param>
        /// <returns></returns>
        public static UnityBundleContainerPlug RegistDomainEventHandlerByConvention(
            this UnityBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");

            // Full-name key, as for application event handlers, keeps each domain event handler as
            // its own registration.
            Action<Type, Type> register = (fromType, toType) =>
                UnityBundleContainerExtensions.ChildContainer.RegisterType(
                    fromType, toType, toType.FullName);

            return plug.UseConvention(new RegistDomainEventHandlerByConvention(register));
        }

        /// <summary>
        /// 使用“查询服务”的自动注册
        /// </summary>
        /// <param name="plug"></param>
        /// <returns></returns>
        public static UnityBundleContainerPlug RegistQueryServiceByConvention(
            this UnityBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");

            // Unnamed default registration, so resolving the "I"-prefixed interface yields the
            // matched query service.
            Action<Type, Type> register = (fromType, toType) =>
                UnityBundleContainerExtensions.ChildContainer.RegisterType(
                    fromType, toType);

            return plug.UseConvention(new RegistQueryServiceByConvention(register));
        }

        /// <summary>
        /// 使用“查询源”的自动注册
        /// </summary>
        /// <param name="plug"></param>
        /// <returns></returns>
        public static UnityBundleContainerPlug RegistQuerySourceByConvention(
            this UnityBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");

            // PerResolveLifetimeManager shares one instance within a single resolve, so every
            // object built in that resolve gets the same query source.
            Action<Type, Type> registQuerySource = (fromType, toType)
                => UnityBundleContainerExtensions.ChildContainer.RegisterType(
                    fromType, toType, new PerResolveLifetimeManager());

            return plug.UseConvention(new RegistQuerySourceByConvention(registQuerySource));
        }

        /// <summary>
        /// 使用“资料库”的自动注册
        /// </summary>
        /// <param name="plug"></param>
        /// <returns></returns>
        public static UnityBundleContainerPlug RegistRepositoryByConvention(
            this UnityBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");

            // Unnamed with the default lifetime, so each resolve of the interface creates a new
            // repository.
            Action<Type, Type> register = (fromType, toType) =>
                UnityBundleContainerExtensions.ChildContainer.RegisterType(
                    fromType, toType);

            return plug.UseConvention(new RegistRepositoryByConvention(register));
        }

        /// <summary>
        /// 使用“工作单元”的自动注册
        /// </summary>
        /// <param name="plug"></param>
        /// <returns></returns>
        public static UnityBundleContainerPlug RegistUnitOfWorkByConvention(
            this UnityBundleContainerPlug plug)
        {
            Check.RequireNotNull(plug, "plug");

            // As with query sources, one unit of work is shared across a single resolve, e.g. a
            // repository and a service built together receive the same instance.
            Action<Type, Type> register = (fromType, toType)
                => UnityBundleContainerExtensions.ChildContainer.RegisterType(
                    fromType, toType, new PerResolveLifetimeManager());

            return plug.UseConvention(new RegistUnitOfWorkByConvention(register));
        }
    }
}
