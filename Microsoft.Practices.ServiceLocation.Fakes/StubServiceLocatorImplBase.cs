/*
 * Provides a configurable test double for the service-locator base class, in which each overridden
 * member answers a call through a fixed chain. First the instance observer, if any, is told about
 * the call; then a delegate assigned to the matching public field answers it. Most members then
 * fall back to the base implementation when CallBase is set. Otherwise the instance behavior
 * supplies the result. Tests set the delegate fields, CallBase, InstanceBehavior or
 * InstanceObserver after construction and before the code under test calls the locator. Delegates
 * for the generic overloads are collected separately, through methods that store them in
 * StubDelegateMap fields.
 */
namespace Microsoft.Practices.ServiceLocation.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>Stub type of Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase</summary>
    [System.Diagnostics.DebuggerDisplayAttribute("Stub of ServiceLocatorImplBase")]
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase))]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public class StubServiceLocatorImplBase : global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase>, IStubObservable, IPartialStub, IStub
    {
        /// <summary>Gets or sets a value that indicates if the base method should be called instead of the fallback behavior</summary>
        public bool CallBase
        {
            // Returns the flag that six of the eight overrides check after their delegate field.
            // DoGetAllInstances and DoGetInstance never read it.
            get
            {
                return this.___callBase;
            }
            // Takes effect on the next call, because every override reads the backing field at
            // call time rather than caching it.
            set
            {
                this.___callBase = value;
            }
        }
        
        /// <summary>
        /// Starts as false, the bool default, so a new stub with no delegates set skips the base
        /// implementations and goes straight to InstanceBehavior.
        /// </summary>
        private bool ___callBase;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.DoGetAllInstances(Type serviceType)</summary>
        public FakesDelegates.Func<global::System.Type, global::System.Collections.Generic.IEnumerable<object>> DoGetAllInstancesType;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.DoGetInstance(Type serviceType, string key)</summary>
        public FakesDelegates.Func<global::System.Type, string, object> DoGetInstanceTypeString;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.FormatActivateAllExceptionMessage(Exception actualException, Type serviceType)</summary>
        public FakesDelegates.Func<global::System.Exception, global::System.Type, string> FormatActivateAllExceptionMessageExceptionType;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.FormatActivationExceptionMessage(Exception actualException, Type serviceType, string key)</summary>
        public FakesDelegates.Func<global::System.Exception, global::System.Type, string, string> FormatActivationExceptionMessageExceptionTypeString;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.GetAllInstances(Type serviceType)</summary>
        public FakesDelegates.Func<global::System.Type, global::System.Collections.Generic.IEnumerable<object>> GetAllInstancesType;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.GetInstance(Type serviceType)</summary>
        public FakesDelegates.Func<global::System.Type, object> GetInstanceType;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.GetInstance(Type serviceType, string key)</summary>
        public FakesDelegates.Func<global::System.Type, string, object> GetInstanceTypeString;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.GetService(Type serviceType)</summary>
        public FakesDelegates.Func<global::System.Type, object> GetServiceType;
        
        /// <summary>Initializes a new instance</summary>
        public StubServiceLocatorImplBase()
        {
            // InitializeStub has an empty body, so construction leaves every delegate field null,
            // CallBase false and both behavior and observer unset.
            this.InitializeStub();
        }
        
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this body, and EditorBrowsable Never
        /// hides the override from member lists; the two SuppressMessage attributes silence the
        /// CA2000 and CA1062 analysis warnings for it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected override global::System.Collections.Generic.IEnumerable<object> DoGetAllInstances(global::System.Type serviceType)
        {
            // The observer is read once into a local through the explicit interface, so the null
            // check and the Enter call use the same instance; InstanceObserver falls back to
            // StubObservers' current observer when none was set on this stub.
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if ((object)observer != null)
            {
                FakesDelegates.Func<global::System.Type, global::System.Collections.Generic.IEnumerable<object>> inValue;
                // Converting the method group to a delegate gives the observer a handle
                // identifying which member was entered, alongside the base type and the argument
                // values.
                inValue = this.DoGetAllInstances;
                // The observer is notified before the stub delegate runs, so the call is recorded
                // even if the delegate then throws.
                observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase), inValue, serviceType);
            }
            // Copying the field to a local before the null check means a concurrent assignment of
            // null between the check and the call cannot cause a NullReferenceException.
            FakesDelegates.Func<global::System.Type, global::System.Collections.Generic.IEnumerable<object>> temp1 = this.DoGetAllInstancesType;
            if ((object)temp1 != null)
            {
                return temp1(serviceType);
            }
            // Unlike most overrides here, this one has no CallBase branch, so an unset
            // DoGetAllInstancesType always falls through to the behavior even when CallBase is
            // true.
            IStubBehavior behavior = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // The behavior receives this stub and the member name and decides the returned
            // sequence; the name string identifies the member, because this call passes no
            // arguments.
            return behavior.Result<StubServiceLocatorImplBase, global::System.Collections.Generic.IEnumerable<object>>(this, "DoGetAllInstances");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected override object DoGetInstance(global::System.Type serviceType, string key)
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if ((object)observer != null)
            {
                FakesDelegates.Func<global::System.Type, string, object> inValue;
                // The target delegate type takes a Type and a string, which matches the only
                // DoGetInstance signature shown here.
                inValue = this.DoGetInstance;
                observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase), inValue, serviceType, key);
            }
            FakesDelegates.Func<global::System.Type, string, object> temp2 = this.DoGetInstanceTypeString;
            if ((object)temp2 != null)
            {
                return temp2(serviceType, key);
            }
            // As in DoGetAllInstances, CallBase is never consulted, so without
            // DoGetInstanceTypeString the behavior always decides the returned object.
            IStubBehavior behavior = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            return behavior.Result<StubServiceLocatorImplBase, object>(this, "DoGetInstance");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected override string FormatActivateAllExceptionMessage(global::System.Exception actualException, global::System.Type serviceType)
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if ((object)observer != null)
            {
                FakesDelegates.Func<global::System.Exception, global::System.Type, string> inValue;
                inValue = this.FormatActivateAllExceptionMessage;
                observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase), inValue, actualException, serviceType);
            }
            // When this delegate is set, it wins even if CallBase is true; for example, with both
            // set, the delegate's string is returned and the base formatter never runs.
            FakesDelegates.Func<global::System.Exception, global::System.Type, string> temp3 = this.FormatActivateAllExceptionMessageExceptionType;
            if ((object)temp3 != null)
            {
                return temp3(actualException, serviceType);
            }
            // Reached only when no delegate is assigned; the base formatter then builds the
            // message from the same exception and type that were passed in.
            if (this.___callBase)
            {
                return base.FormatActivateAllExceptionMessage(actualException, serviceType);
            }
            IStubBehavior behavior = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // Reached only when both the delegate is null and CallBase is false, which is the
            // default state of a freshly constructed stub.
            return behavior.Result<StubServiceLocatorImplBase, string>(this, "FormatActivateAllExceptionMessage");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected override string FormatActivationExceptionMessage(global::System.Exception actualException, global::System.Type serviceType, string key)
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if ((object)observer != null)
            {
                FakesDelegates.Func<global::System.Exception, global::System.Type, string, string> inValue;
                inValue = this.FormatActivationExceptionMessage;
                observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase), inValue, actualException, serviceType, key);
            }
            FakesDelegates.Func<global::System.Exception, global::System.Type, string, string> temp4 = this.FormatActivationExceptionMessageExceptionTypeString;
            if ((object)temp4 != null)
            {
                // All three arguments, including a possibly null key, are forwarded unchanged, so
                // the delegate sees exactly what the caller passed.
                return temp4(actualException, serviceType, key);
            }
            if (this.___callBase)
            {
                // The key is forwarded as given, so any null handling is left to the base
                // implementation.
                return base.FormatActivationExceptionMessage(actualException, serviceType, key);
            }
            IStubBehavior behavior = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // The member name passed here is the same for every overload named
            // FormatActivationExceptionMessage, so the behavior cannot tell overloads apart by
            // name alone.
            return behavior.Result<StubServiceLocatorImplBase, string>(this, "FormatActivationExceptionMessage");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override global::System.Collections.Generic.IEnumerable<object> GetAllInstances(global::System.Type serviceType)
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if ((object)observer != null)
            {
                FakesDelegates.Func<global::System.Type, global::System.Collections.Generic.IEnumerable<object>> inValue;
                inValue = this.GetAllInstances;
                observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase), inValue, serviceType);
            }
            // GetAllInstancesType answers only this non-generic overload; delegates registered
            // through GetAllInstancesOf1 are kept in a separate map field and are not read on this
            // path.
            FakesDelegates.Func<global::System.Type, global::System.Collections.Generic.IEnumerable<object>> temp5 = this.GetAllInstancesType;
            if ((object)temp5 != null)
            {
                return temp5(serviceType);
            }
            if (this.___callBase)
            {
                // With CallBase true and no delegate, the base class's own lookup logic runs,
                // which may in turn call the overridden DoGetAllInstances and so go back through
                // this stub's chain.
                return base.GetAllInstances(serviceType);
            }
            IStubBehavior behavior = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            return behavior.Result<StubServiceLocatorImplBase, global::System.Collections.Generic.IEnumerable<object>>(this, "GetAllInstances");
        }
        
        /// <summary>
        /// Holds the delegates registered through GetAllInstancesOf1; it starts as null, and each
        /// registration replaces it with the combined map.
        /// </summary>
        private StubDelegateMap ___getAllInstancesOf1s;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.GetAllInstances&lt;TService&gt;()</summary>
        public void GetAllInstancesOf1<TService>(FakesDelegates.Func<global::System.Collections.Generic.IEnumerable<TService>> stub)
        {
            // Each call combines the new delegate with any already held, through
            // StubDelegateMap.Concat, and stores the result back. Registering for two different
            // TService types therefore keeps both, rather than the second overwriting the first.
            ___getAllInstancesOf1s = StubDelegateMap.Concat(___getAllInstancesOf1s, stub);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override object GetInstance(global::System.Type serviceType, string key)
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if ((object)observer != null)
            {
                FakesDelegates.Func<global::System.Type, string, object> inValue;
                // GetInstance is overloaded, and the Func of Type and string target type selects
                // the two-argument overload, so the observer is handed this method rather than the
                // one-argument one.
                inValue = this.GetInstance;
                observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase), inValue, serviceType, key);
            }
            FakesDelegates.Func<global::System.Type, string, object> temp6 = this.GetInstanceTypeString;
            if ((object)temp6 != null)
            {
                return temp6(serviceType, key);
            }
            if (this.___callBase)
            {
                // With CallBase true and GetInstanceTypeString null, a call such as
                // GetInstance(typeof(X), "k") returns whatever base.GetInstance(typeof(X), "k")
                // returns. That may reach the overridden DoGetInstance through this stub.
                return base.GetInstance(serviceType, key);
            }
            IStubBehavior behavior = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // Both GetInstance overloads pass the same name, "GetInstance", to the behavior.
            return behavior.Result<StubServiceLocatorImplBase, object>(this, "GetInstance");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override object GetInstance(global::System.Type serviceType)
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if ((object)observer != null)
            {
                FakesDelegates.Func<global::System.Type, object> inValue;
                // Here the Func of Type target type selects the one-argument GetInstance overload
                // for the observer, in contrast to the two-argument case above.
                inValue = this.GetInstance;
                observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase), inValue, serviceType);
            }
            // This field is independent of GetInstanceTypeString, so setting one overload's
            // delegate leaves calls to the other overload on their own fallback path.
            FakesDelegates.Func<global::System.Type, object> temp7 = this.GetInstanceType;
            if ((object)temp7 != null)
            {
                return temp7(serviceType);
            }
            if (this.___callBase)
            {
                return base.GetInstance(serviceType);
            }
            IStubBehavior behavior = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            return behavior.Result<StubServiceLocatorImplBase, object>(this, "GetInstance");
        }
        
        /// <summary>
        /// Collects delegates for the parameterless generic GetInstance, kept apart from the keyed
        /// variant in the next field so the two registration methods never mix their entries.
        /// </summary>
        private StubDelegateMap ___getInstanceOf1s;
        
        private StubDelegateMap ___getInstanceOf1Strings;
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.GetInstance&lt;TService&gt;()</summary>
        public void GetInstanceOf1<TService>(FakesDelegates.Func<TService> stub)
        {
            // Like GetAllInstancesOf1, this accumulates rather than replaces, so a delegate for
            // one TService does not displace one registered for another type.
            ___getInstanceOf1s = StubDelegateMap.Concat(___getInstanceOf1s, stub);
        }
        
        /// <summary>Sets the stub of ServiceLocatorImplBase.GetInstance&lt;TService&gt;(String key)</summary>
        public void GetInstanceOf1String<TService>(FakesDelegates.Func<string, TService> stub)
        {
            // The registered delegate takes the key string as its only argument and returns a
            // TService.
            ___getInstanceOf1Strings = StubDelegateMap.Concat(___getInstanceOf1Strings, stub);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override object GetService(global::System.Type serviceType)
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if ((object)observer != null)
            {
                FakesDelegates.Func<global::System.Type, object> inValue;
                inValue = this.GetService;
                observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.ServiceLocatorImplBase), inValue, serviceType);
            }
            // GetServiceType is separate from GetInstanceType, so stubbing one leaves the other
            // member on its own CallBase or behavior fallback.
            FakesDelegates.Func<global::System.Type, object> temp8 = this.GetServiceType;
            if ((object)temp8 != null)
            {
                return temp8(serviceType);
            }
            if (this.___callBase)
            {
                return base.GetService(serviceType);
            }
            IStubBehavior behavior = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // The behavior is fetched at call time, so changing InstanceBehavior between calls
            // changes what later unconfigured calls return.
            return behavior.Result<StubServiceLocatorImplBase, object>(this, "GetService");
        }
        
        /// <summary>Initializes the stub</summary>
        private void InitializeStub()
        {
        }
        
        /// <summary>
        /// Null until a test assigns a behavior, in which case the getter substitutes the current
        /// behavior from StubBehaviors.
        /// </summary>
        private IStubBehavior ___instanceBehavior;
        
        /// <summary>Gets or sets the stub behavior</summary>
        public IStubBehavior InstanceBehavior
        {
            get
            {
                // GetValueOrCurrent returns the field when it is set and otherwise StubBehaviors'
                // current behavior. Assigning null later therefore restores the ambient default
                // instead of leaving the stub with no behavior.
                return StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set
            {
                ___instanceBehavior = value;
            }
        }
        
        /// <summary>
        /// Null until a test assigns an observer; the getter then substitutes the current one from
        /// StubObservers.
        /// </summary>
        private IStubObserver ___instanceObserver;
        
        /// <summary>Gets or sets the stub observer</summary>
        public IStubObserver InstanceObserver
        {
            get
            {
                // When no observer is set here and StubObservers has none current either, the
                // overrides' null checks skip notification entirely.
                return StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set
            {
                ___instanceObserver = value;
            }
        }
    }
}
