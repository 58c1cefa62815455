/*
 * Wraps one assembly that is marked as a bundle and drives its start and stop lifecycle. Create
 * checks that the assembly carries the bundle attribute and leaves the bundle Installed. Start and
 * Stop each lock on the instance, check the current state, switch it, and then call every plug of
 * the owning container followed by every listener found in the assembly. Plugs and listeners all
 * receive one context object per bundle, made on first use. Equality and hashing go by the
 * assembly alone.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Happy.DesignByContract;
using Happy.ExtensionMethods.Reflection;
using Happy.Logging;

namespace Happy.OSGI
{
    /// <summary>
    /// 模块。
    /// </summary>
    public sealed class Bundle : IEquatable<Bundle>
    {
        /// <summary>
        /// Supplies the plugs; every bundle of the same container runs the same plugs, each time
        /// with its own context.
        /// </summary>
        private readonly BundleContainer _bundleContainer;
        private readonly BundleData _bundleData;
        /// <summary>
        /// Created by Context on first use and then reused, so plugs and listeners see the same
        /// context across every Start and Stop.
        /// </summary>
        private BundleContext _context;
        /// <summary>
        /// Filled on first use and then kept, so Stop calls the same listener instances that Start
        /// created.
        /// </summary>
        private IEnumerable<IBundleListener> _listeners;
        private BundleAttribute _bundleAttribute;

        private Bundle(BundleContainer bundleContainer, BundleData bundleData)
        {
            Check.RequireNotNull(bundleContainer, "bundleContainer");
            Check.RequireNotNull(bundleData, "bundleData");
            // Fails here with an OSGIException, so a Bundle never exists for an assembly without
            // the attribute, and AutoStart can read it later.
            RequireAssemblyHasAnBundleAttribute(bundleData.Assembly);
            
            _bundleContainer = bundleContainer;
            _bundleData = bundleData;
            // Installed is neither Started nor Stopped, so the first call can only be Start; a
            // Stop now would throw.
            State = BundleState.Installed;
        }

        /// <summary>
        /// 模块的状态。
        /// </summary>
        public BundleState State { get; private set; }

        /// <summary>
        /// 模块程序集。
        /// </summary>
        public Assembly Assembly
        {
            get { return _bundleData.Assembly; }
        }

        /// <summary>
        /// 自动启动。 
        /// </summary>
        public bool AutoStart
        {
            get { return BundleAttribute.AutoStart; }
        }

        private BundleContext Context
        {
            get { return _context ?? (_context = new BundleContext(this)); }
        }

        /// <summary>
        /// 监听Bundle的启动与禁用。
        /// </summary>
        private IEnumerable<IBundleListener> Listeners
        {
            // The assembly is scanned for listener types only once, when the bundle first starts.
            get { return _listeners ?? (_listeners = Assembly.CreateConcreteDescendentInstances<IBundleListener>()); }
        }

        private BundleAttribute BundleAttribute
        {
            get { return _bundleAttribute ?? (_bundleAttribute = Assembly.GetAttribute<BundleAttribute>(true)); }
        }

        internal static Bundle Create(BundleContainer bundleContainer, BundleData bundleData)
        {
            return new Bundle(bundleContainer, bundleData);
        }

        /// <summary>
        /// Synchronized locks on this instance, so concurrent Start and Stop calls on one bundle
        /// run one at a time; IsStarted takes the same lock again, which the same thread may do.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Start()
        {
            // Both Installed and Stopped pass, so a stopped bundle can be started again.
            RequireNotInStartedState();

            LogHelper.Debug(string.Format("Bundle（{0}）启动了。", Assembly.FullName));
            
            State = BundleState.Started;
            
            // Plugs run before the assembly's own listeners, and the state already reads Started
            // while they run.
            StartPlugs(Context);
            StartListeners(Context);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Stop()
        {
            RequireInStartedState();

            LogHelper.Debug(string.Format("Bundle（{0}）停止了。", Assembly.FullName));

            // The state reads Stopped before plugs and listeners are told, in the same order as
            // Start.
            State = BundleState.Stopped;

            StopPlugs(Context);
            StopListeners(Context);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool IsStarted()
        {
            return State == BundleState.Started;
        }
        
        private void StartPlugs(BundleContext context)
        {
            foreach (var plug in _bundleContainer.Plugs)
            {
                plug.Start(context);
            }
        }

        private void StopPlugs(BundleContext context)
        {
            foreach (var plug in _bundleContainer.Plugs)
            {
                plug.Stop(context);
            }
        }

        private void StartListeners(BundleContext context)
        {
            foreach (var listener in Listeners)
            {
                listener.Start(context);
            }
        }

        private void StopListeners(BundleContext context)
        {
            foreach (var listener in Listeners)
            {
                listener.Stop(context);
            }
        }

        private void RequireNotInStartedState()
        {
            string message = string.Format(Messages.Error_BundleMustNotInStartedState, Assembly.FullName);
            if (IsStarted()) throw new OSGIException(message);
        }

        private void RequireInStartedState()
        {
            string message = string.Format(Messages.Error_BundleMustInStartedState, Assembly.FullName);
            if (!IsStarted()) throw new OSGIException(message);
        }

        private void RequireAssemblyHasAnBundleAttribute(Assembly assembly)
        {
            string message = string.Format(Messages.Error_AssemblyMustHaveABundleAttribute, assembly.FullName);
            if (!assembly.IsAnBundle())
                throw new OSGIException(message);
        }

        public bool Equals(Bundle other)
        {
            if (other == null)
                return false;
            // Two Bundle objects made for the same assembly compare equal, even from different
            // containers.
            if (Assembly == other.Assembly)
                return true;

            return false;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Bundle;
            // A non-Bundle argument gives a null other, and Equals(Bundle) then returns false.
            if (obj == null)
                return false;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            return Assembly.GetHashCode();
        }

        public static bool operator ==(Bundle left, Bundle right)
        {
            // When either side is null this falls back to object.Equals, so null == null is true
            // and one null side is false.
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return Equals(left, right);
            return left.Equals(right);
        }

        public static bool operator !=(Bundle left, Bundle right)
        {
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return !Equals(left, right);
            return !left.Equals(right);
        }
    }
}
