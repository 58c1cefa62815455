/*
 * Adapter from the common service locator API to a Unity container. The container function is
 * called again on every lookup, so each lookup uses whichever container the function returns at
 * that moment. Nothing is cached here.
 */
namespace Happy.Ioc.Unity
{
    using System;
    using System.Collections.Generic;
    using CommonServiceLocator;
    using global::Unity;

    /// <summary>
    /// IServiceLocator over the Unity container that the given function returns at each call.
    /// </summary>
    internal sealed class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly Func<IUnityContainer> _container;

        public UnityServiceLocator(Func<IUnityContainer> container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _container().Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container().ResolveAll(serviceType);
        }
    }
}
