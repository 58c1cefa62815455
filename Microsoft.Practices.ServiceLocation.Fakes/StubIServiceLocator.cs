/*
 * A test double for IServiceLocator, also usable as an IServiceProvider, in which every interface
 * member is implemented explicitly and runs the same steps. It tells the observer about the call
 * if one is set, runs the test's delegate for that member if present, and otherwise returns what
 * InstanceBehavior gives for the member's interface-qualified name. Non-generic members keep their
 * delegate in a public field. Each generic member keeps a StubDelegateMap filled through a public
 * registration method, so a separate delegate can be registered for each TService. There is no
 * CallBase step.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;

namespace Microsoft.Practices.ServiceLocation.Fakes
{
using System;
using System.Collections.Generic;

    /// <summary>
    ///A stub type implementing an interface.
    /// </summary>
    [DebuggerDisplay("Stub of IServiceLocator")]
    [DebuggerNonUserCode]
    [StubClass(typeof(global::Microsoft.Practices.ServiceLocation.IServiceLocator))]
    public class StubIServiceLocator : Microsoft.QualityTools.Testing.Fakes.Stubs.StubBase<global::Microsoft.Practices.ServiceLocation.IServiceLocator>, global::Microsoft.Practices.ServiceLocation.IServiceLocator, global::System.IServiceProvider
    {
    #region Constructors and Destructors

    /// <summary>
    ///Initializes a new instance of the <see cref="StubIServiceLocator"/> class.
    /// </summary>
    public StubIServiceLocator()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    ///Sets the stub of IServiceLocator.GetAllInstances(Type serviceType)
    /// </summary>
    public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type, global::System.Collections.Generic.IEnumerable<object>> GetAllInstancesType;

    /// <summary>
    ///Sets the stub of IServiceLocator.GetInstance(Type serviceType)
    /// </summary>
    public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type, object> GetInstanceType;

    /// <summary>
    ///Sets the stub of IServiceLocator.GetInstance(Type serviceType, string key)
    /// </summary>
    public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type, string, object> GetInstanceTypeString;

    /// <summary>
    ///Sets the stub of IServiceProvider.GetService(Type serviceType)
    /// </summary>
    public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type, object> GetServiceType;

    /// <summary>
    ///Sets the stub of IServiceLocator.GetAllInstances(Type serviceType)
    /// </summary>
    global::System.Collections.Generic.IEnumerable<object> global::Microsoft.Practices.ServiceLocation.IServiceLocator.GetAllInstances(global::System.Type serviceType)
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            // The hook is built from this explicit implementation through an interface cast, so an
            // observer that invokes it runs this stub method again.
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type, global::System.Collections.Generic.IEnumerable<object>>(((global::Microsoft.Practices.ServiceLocation.IServiceLocator)this).GetAllInstances);
            observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.IServiceLocator), hook, serviceType);
        }

        // A null field means the test set no delegate, and the call goes to the behavior.
        var stub = this.GetAllInstancesType;
        if (stub != null)
        {
            return stub(serviceType);
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        // Both GetAllInstances overloads pass this same name, so the behavior cannot tell them
        // apart by name alone.
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubIServiceLocator, global::System.Collections.Generic.IEnumerable<object>>(this, "Microsoft.Practices.ServiceLocation.IServiceLocator.GetAllInstances");
    }

    /// <summary>
    ///Sets the stub of IServiceLocator.GetAllInstances()
    /// </summary>
    global::System.Collections.Generic.IEnumerable<TService> global::Microsoft.Practices.ServiceLocation.IServiceLocator.GetAllInstances<TService>()
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            // The hook is closed over the current TService, so the observer gets a delegate for
            // this exact instantiation.
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IEnumerable<TService>>(((global::Microsoft.Practices.ServiceLocation.IServiceLocator)this).GetAllInstances<TService>);
            observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.IServiceLocator), hook);
        }

        global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IEnumerable<TService>> stub;
        // Looks up the delegate whose type is Func<IEnumerable<TService>> for the current
        // TService. For example, after GetAllInstancesOf1<IFoo>(f), a call to
        // GetAllInstances<IFoo>() runs f, while GetAllInstances<IBar>() finds nothing and falls
        // through to the behavior.
        if (this.___getAllInstancesOf1s.TryGetValue<global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IEnumerable<TService>>>(out stub))
        {
            return stub();
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubIServiceLocator, global::System.Collections.Generic.IEnumerable<TService>>(this, "Microsoft.Practices.ServiceLocation.IServiceLocator.GetAllInstances");
    }

    /// <summary>
    /// Keyed by delegate type, so each TService gets its own entry; it is filled only by
    /// GetAllInstancesOf1.
    /// </summary>
    private global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubDelegateMap ___getAllInstancesOf1s;

    /// <summary>
    ///Sets the stub of IServiceLocator.GetAllInstances()
    /// </summary>
    public void GetAllInstancesOf1<TService>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IEnumerable<TService>> stub)
    {
        // The new delegate is joined onto the existing map with Concat and the result stored back,
        // so earlier registrations for other TService types stay in place.
        this.___getAllInstancesOf1s = (global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubDelegateMap.Concat(this.___getAllInstancesOf1s, stub));
    }

    /// <summary>
    ///Sets the stub of IServiceLocator.GetInstance(Type serviceType)
    /// </summary>
    object global::Microsoft.Practices.ServiceLocation.IServiceLocator.GetInstance(global::System.Type serviceType)
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type, object>(((global::Microsoft.Practices.ServiceLocation.IServiceLocator)this).GetInstance);
            observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.IServiceLocator), hook, serviceType);
        }

        // This is the field for the Type-only overload; a delegate in GetInstanceTypeString does
        // not answer calls made without a key.
        var stub = this.GetInstanceType;
        if (stub != null)
        {
            return stub(serviceType);
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        // All four GetInstance overloads report this same name to the behavior.
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubIServiceLocator, object>(this, "Microsoft.Practices.ServiceLocation.IServiceLocator.GetInstance");
    }

    /// <summary>
    ///Sets the stub of IServiceLocator.GetInstance(Type serviceType, string key)
    /// </summary>
    object global::Microsoft.Practices.ServiceLocation.IServiceLocator.GetInstance(global::System.Type serviceType, string key)
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type, string, object>(((global::Microsoft.Practices.ServiceLocation.IServiceLocator)this).GetInstance);
            // Both serviceType and key are recorded as the call's arguments.
            observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.IServiceLocator), hook, serviceType, key);
        }

        var stub = this.GetInstanceTypeString;
        if (stub != null)
        {
            // key is passed to the delegate unchanged, including null.
            return stub(serviceType, key);
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubIServiceLocator, object>(this, "Microsoft.Practices.ServiceLocation.IServiceLocator.GetInstance");
    }

    /// <summary>
    ///Sets the stub of IServiceLocator.GetInstance()
    /// </summary>
    TService global::Microsoft.Practices.ServiceLocation.IServiceLocator.GetInstance<TService>()
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TService>(((global::Microsoft.Practices.ServiceLocation.IServiceLocator)this).GetInstance<TService>);
            observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.IServiceLocator), hook);
        }

        global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TService> stub;
        // This uses the same per-type lookup as GetAllInstances<TService>, keyed by
        // Func<TService>. For example, GetInstanceOf1<ILogger>(() => log) makes
        // GetInstance<ILogger>() return log.
        if (this.___getInstanceOf1s.TryGetValue<global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TService>>(out stub))
        {
            return stub();
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubIServiceLocator, TService>(this, "Microsoft.Practices.ServiceLocation.IServiceLocator.GetInstance");
    }

    /// <summary>
    /// This map is separate from the keyed generic overload's map, so the two are registered
    /// independently.
    /// </summary>
    private global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubDelegateMap ___getInstanceOf1s;

    /// <summary>
    ///Sets the stub of IServiceLocator.GetInstance()
    /// </summary>
    public void GetInstanceOf1<TService>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TService> stub)
    {
        // Adds a keyless per-TService delegate; it is looked up only by GetInstance<TService>()
        // with no arguments.
        this.___getInstanceOf1s = (global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubDelegateMap.Concat(this.___getInstanceOf1s, stub));
    }

    /// <summary>
    ///Sets the stub of IServiceLocator.GetInstance(string key)
    /// </summary>
    TService global::Microsoft.Practices.ServiceLocation.IServiceLocator.GetInstance<TService>(string key)
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, TService>(((global::Microsoft.Practices.ServiceLocation.IServiceLocator)this).GetInstance<TService>);
            observer.Enter(typeof(global::Microsoft.Practices.ServiceLocation.IServiceLocator), hook, key);
        }

        global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, TService> stub;
        // Keyed by Func<string, TService> in its own map, so a delegate registered through
        // GetInstanceOf1 does not answer GetInstance<TService>(key) calls.
        if (this.___getInstanceOf1Strings.TryGetValue<global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, TService>>(out stub))
        {
            return stub(key);
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubIServiceLocator, TService>(this, "Microsoft.Practices.ServiceLocation.IServiceLocator.GetInstance");
    }

    private global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubDelegateMap ___getInstanceOf1Strings;

    /// <summary>
    ///Sets the stub of IServiceLocator.GetInstance(string key)
    /// </summary>
    public void GetInstanceOf1String<TService>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, TService> stub)
    {
        // Registers a keyed delegate for one TService; the key each call receives is passed to it
        // unchanged.
        this.___getInstanceOf1Strings = (global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubDelegateMap.Concat(this.___getInstanceOf1Strings, stub));
    }

    /// <summary>
    ///Sets the stub of IServiceProvider.GetService(Type serviceType)
    /// </summary>
    object global::System.IServiceProvider.GetService(global::System.Type serviceType)
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type, object>(((global::System.IServiceProvider)this).GetService);
            // Reported under System.IServiceProvider rather than IServiceLocator, the interface
            // that declares GetService.
            observer.Enter(typeof(global::System.IServiceProvider), hook, serviceType);
        }

        // GetServiceType is independent of GetInstanceType, so setting only GetInstanceType leaves
        // GetService calls to the behavior.
        var stub = this.GetServiceType;
        if (stub != null)
        {
            return stub(serviceType);
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        // The behavior is keyed by System.IServiceProvider.GetService, distinct from every
        // IServiceLocator name used above.
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubIServiceLocator, object>(this, "System.IServiceProvider.GetService");
    }

    #endregion

    }
}
