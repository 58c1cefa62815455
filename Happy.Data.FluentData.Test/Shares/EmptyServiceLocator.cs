/*
 * Service locator with nothing registered, for tests that need an IServiceLocator but no services.
 * A single lookup throws NotSupportedException naming the requested type, and a lookup for all
 * instances returns an empty array.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Happy.Data.FluentData.Test.Shares
{
    /// <summary>
    /// A service locator with nothing registered.
    /// </summary>
    public sealed class EmptyServiceLocator : ServiceLocatorImplBase
    {
        protected override object DoGetInstance(Type serviceType, string key)
        {
            throw new NotSupportedException(serviceType.FullName);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return new object[0];
        }
    }
}
