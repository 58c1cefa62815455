/*
 * A test double for ActivationException in which every overridden member follows one dispatch
 * order. First it notifies the instance observer, if one is set. Next it calls the matching public
 * delegate field, if the test assigned one. Failing that, it calls the real Exception member when
 * CallBase is true, and otherwise asks InstanceBehavior for a result keyed by the member's
 * accessor or method name. The delegate fields, CallBase, InstanceBehavior and InstanceObserver
 * are the only state the overrides share, and they are how a test steers the stub. HelpLink and
 * Source also try, before dispatching, to attach a getter and setter pair seeded from the
 * behavior, so they can act as stored properties without hand-written delegates.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;

namespace Microsoft.Practices.ServiceLocation.Fakes
{
using System;
using System.Runtime.Serialization;

    /// <summary>
    ///A stub type wrapping a real instance with an instance behavior and observer.
    /// </summary>
    [DebuggerDisplay("Stub of ActivationException")]
    [DebuggerNonUserCode]
    [StubClass(typeof(global::Microsoft.Practices.ServiceLocation.ActivationException))]
    public class StubActivationException : global::Microsoft.Practices.ServiceLocation.ActivationException, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Microsoft.Practices.ServiceLocation.ActivationException>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
    #region Constructors and Destructors

    /// <summary>
    ///Initializes a new instance of the <see cref="StubActivationException"/> class with an optional call behavior.
    /// </summary>
    public StubActivationException()
    {
        // Each constructor passes its arguments to the matching ActivationException constructor
        // and then calls InitializeStub, whose body is empty, so a new stub starts with every
        // delegate field null, CallBase false and no behavior or observer stored on the instance.
        this.InitializeStub();
    }

    /// <summary>
    ///Initializes a new instance of the <see cref="StubActivationException"/> class with an optional call behavior.
    /// </summary>
    public StubActivationException(string message)
    : base(message)
    {
        // The message goes to the base class, so Message returns it only when CallBase is true or
        // MessageGet returns it; with neither, the behavior answers get_Message instead.
        this.InitializeStub();
    }

    /// <summary>
    ///Initializes a new instance of the <see cref="StubActivationException"/> class with an optional call behavior.
    /// </summary>
    public StubActivationException(string message, global::System.Exception innerException)
    : base(message, (global::System.Exception)innerException)
    {
        // The inner exception is handed to the base constructor unchanged; GetBaseException
        // reaches the real chain only through CallBase or a test delegate.
        this.InitializeStub();
    }

    /// <summary>
    ///Initializes a new instance of the <see cref="StubActivationException"/> class with an optional call behavior.
    /// </summary>
    public StubActivationException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
    : base((global::System.Runtime.Serialization.SerializationInfo)info, context)
    {
        // Base state is restored from info before the stub is set up; nothing here reads the
        // delegate fields or CallBase from info, so they start unset as in the other constructors.
        this.InitializeStub();
    }

    #endregion

    #region Methods

    /// <summary>
    ///Attach backing field to HelpLink property.
    /// </summary>
    public void AttachBackingFieldToHelpLink()
    {
        // Taken from the InstanceBehavior property rather than the raw field, so the behavior
        // asked for a starting value is the one that StubBehaviors.GetValueOrCurrent yields.
        var behavior = this.InstanceBehavior;

        string value;
        // Attaches only when the test has set neither HelpLink delegate, CallBase is off and the
        // behavior supplies a starting value. A delegate set by hand, or CallBase true, leaves the
        // property alone. Once attached, both delegates are non-null, so later calls skip this
        // block and keep the same holder instead of reseeding it.
        if (this.HelpLinkGet == null && this.HelpLinkSetString == null && !this.___callBase && behavior.TryGetValue(this, out value))
        {
            // The getter and setter come from one holder seeded with the behavior's value, so the
            // pair reads and writes the same stored string.
            var backingField = new StubValueHolder<string>(value);
            this.HelpLinkGet = backingField.GetGetter();
            this.HelpLinkSetString = backingField.GetSetter();
        }
    }

    /// <summary>
    ///Attach backing field to Source property.
    /// </summary>
    public void AttachBackingFieldToSource()
    {
        var behavior = this.InstanceBehavior;

        string value;
        // Same rule as for HelpLink: it runs only while both Source delegates are null, CallBase
        // is false and the behavior yields a value.
        if (this.SourceGet == null && this.SourceSetString == null && !this.___callBase && behavior.TryGetValue(this, out value))
        {
            var backingField = new StubValueHolder<string>(value);
            this.SourceGet = backingField.GetGetter();
            this.SourceSetString = backingField.GetSetter();
        }
    }

    /// <summary>
    ///Sets the stub of ActivationException.Data()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.IDictionary> DataGet;

    /// <summary>
    ///Sets the stub of ActivationException.GetBaseException()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Exception> GetBaseException01;

    /// <summary>
    ///Sets the stub of Exception.GetObjectData(SerializationInfo info, StreamingContext context)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Runtime.Serialization.SerializationInfo, global::System.Runtime.Serialization.StreamingContext> GetObjectDataSerializationInfoStreamingContext;

    /// <summary>
    ///Sets the stub of ActivationException.HelpLink()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> HelpLinkGet;

    /// <summary>
    ///Sets the stub of ActivationException.HelpLink()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> HelpLinkSetString;

    /// <summary>
    ///Sets the stub of ActivationException.Message()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> MessageGet;

    /// <summary>
    ///Sets the stub of ActivationException.Source()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> SourceGet;

    /// <summary>
    ///Sets the stub of ActivationException.Source()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> SourceSetString;

    /// <summary>
    ///Sets the stub of ActivationException.StackTrace()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> StackTraceGet;

    /// <summary>
    ///Sets the stub of Exception.ToString()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ToString01;

    /// <summary>
    ///Sets the stub of ActivationException.Data()
    /// </summary>
    public override global::System.Collections.IDictionary Data
    {
        get
        {
            // The observer is read through the IStubObservable interface; when it is null no hook
            // is built and the call goes straight to dispatch.
            var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                // BindProperty produces a delegate for the Data getter (true picks the getter
                // side), giving the observer a handle on the intercepted member. The call is
                // reported under System.Exception, the type that declares Data.
                var hook = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.IDictionary>)global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.IDictionary>), this, typeof(global::System.Exception), "Data", true, typeof(global::System.Collections.IDictionary));
                observer.Enter(typeof(global::System.Exception), hook);
            }

            // A delegate assigned by the test takes priority over both CallBase and the behavior.
            var stub = this.DataGet;
            if (stub != null)
            {
                return stub();
            }
            else if (this.___callBase)
            {
                // Reached only with no delegate set and CallBase true, and returns the real
                // Exception.Data.
                return base.Data;
            }

            // This is the fallback when neither a delegate nor CallBase applies: the behavior
            // decides the result, identified by the accessor name get_Data.
            var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException, global::System.Collections.IDictionary>(this, "get_Data");
        }
    }

    /// <summary>
    ///Sets the stub of ActivationException.GetBaseException()
    /// </summary>
    public override global::System.Exception GetBaseException()
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            // The hook is bound to this same virtual method, so an observer that invokes it
            // re-enters this override and its dispatch.
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Exception>(this.GetBaseException);
            observer.Enter(typeof(global::System.Exception), hook);
        }

        var stub = this.GetBaseException01;
        if (stub != null)
        {
            return stub();
        }
        else if (this.___callBase)
        {
            // With CallBase on and no delegate, the real Exception.GetBaseException runs.
            return base.GetBaseException();
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        // The behavior is asked using the plain method name GetBaseException, not an accessor
        // name.
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException, global::System.Exception>(this, "GetBaseException");
    }

    /// <summary>
    ///Sets the stub of Exception.GetObjectData(SerializationInfo info, StreamingContext context)
    /// </summary>
    public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Runtime.Serialization.SerializationInfo, global::System.Runtime.Serialization.StreamingContext>(this.GetObjectData);
            // info and context are passed to the observer as the recorded arguments of the call.
            observer.Enter(typeof(global::System.Exception), hook, info, context);
        }

        var stub = this.GetObjectDataSerializationInfoStreamingContext;
        if (stub != null)
        {
            stub(info, context);
            // The early return makes the delegate replace the method fully, so neither the base
            // method nor the behavior runs after it.
            return;
        }
        else if (this.___callBase)
        {
            base.GetObjectData(info, context);
            // Returns after the real serialization so the behavior is not also consulted.
            return;
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        // With no delegate and CallBase off, VoidResult hands the call, which has no return value,
        // to the behavior.
        behavior.VoidResult<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException>(this, "GetObjectData");
    }

    /// <summary>
    ///Sets the stub of ActivationException.HelpLink()
    /// </summary>
    public override string HelpLink
    {
        get
        {
            // Attaching comes before the observer and delegate lookup, so a holder installed here
            // already serves this same read through HelpLinkGet.
            this.AttachBackingFieldToHelpLink();

            var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                var hook = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(global::System.Exception), "HelpLink", true, typeof(string));
                observer.Enter(typeof(global::System.Exception), hook);
            }

            var stub = this.HelpLinkGet;
            if (stub != null)
            {
                return stub();
            }
            else if (this.___callBase)
            {
                return base.HelpLink;
            }

            var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException, string>(this, "get_HelpLink");
        }
        set
        {
            // The setter runs the same attach step, so a first write can land in the holder even
            // if the property was never read.
            this.AttachBackingFieldToHelpLink();

            var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                // false picks the setter side of HelpLink, and value is passed to the observer as
                // the recorded argument.
                var hook = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string>)global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string>), this, typeof(global::System.Exception), "HelpLink", false, typeof(string));
                observer.Enter(typeof(global::System.Exception), hook, value);
            }

            var stub = this.HelpLinkSetString;
            if (stub != null)
            {
                stub(value);
                return;
            }
            else if (this.___callBase)
            {
                // Only with CallBase true and no setter delegate does the value reach the real
                // Exception.HelpLink.
                base.HelpLink = value;
                return;
            }

            var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // With no delegate and CallBase off, a write is handed to the behavior as set_HelpLink
            // and is not stored here.
            behavior.VoidResult<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException>(this, "set_HelpLink");
        }
    }

    /// <summary>
    ///Initializes the stub.
    /// </summary>
    private void InitializeStub()
    {
    }

    /// <summary>
    ///Gets or sets a value that indicates if the base method should be called instead of the fallback behavior
    /// </summary>
    public bool CallBase
    {
        get { return this.___callBase; }
        // This is a plain wrapper over ___callBase. Every override and both attach methods read
        // the field directly.
        set { this.___callBase = value; }
    }

    /// <summary>
    /// Defaults to false, so a fresh stub calls the real Exception members only after a test sets
    /// CallBase.
    /// </summary>
    private bool ___callBase;

    /// <summary>
    ///Gets the <see cref="Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior"/> object that controls the stub behavior.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
    {
        // The field is never returned as is; the getter routes it through
        // StubBehaviors.GetValueOrCurrent. Overrides reach this property through an IStub cast at
        // fallback time, so a behavior set later still takes effect.
        get { return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(this.___instanceBehavior); }
        set { this.___instanceBehavior = value; }
    }

    private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;

    /// <summary>
    ///Gets the <see cref="Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver"/> object that is notified of all stub interactions.
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
    {
        // Same pattern for the observer: the stored field passes through
        // StubObservers.GetValueOrCurrent, and each override checks the result for null before
        // building a hook.
        get { return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver); }
        set { this.___instanceObserver = value; }
    }

    private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;

    /// <summary>
    ///Sets the stub of ActivationException.Message()
    /// </summary>
    public override string Message
    {
        get
        {
            var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                // Reported under System.Exception with the getter side selected; Message has no
                // setter here, so no attach step is needed.
                var hook = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(global::System.Exception), "Message", true, typeof(string));
                observer.Enter(typeof(global::System.Exception), hook);
            }

            var stub = this.MessageGet;
            if (stub != null)
            {
                return stub();
            }
            else if (this.___callBase)
            {
                // Returns the message given to the constructor only when CallBase is on and
                // MessageGet is null.
                return base.Message;
            }

            var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException, string>(this, "get_Message");
        }
    }

    /// <summary>
    ///Sets the stub of ActivationException.Source()
    /// </summary>
    public override string Source
    {
        get
        {
            // Tries to attach a seeded holder before anything else, so the first read can already
            // use a stored Source value.
            this.AttachBackingFieldToSource();

            var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                var hook = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(global::System.Exception), "Source", true, typeof(string));
                observer.Enter(typeof(global::System.Exception), hook);
            }

            var stub = this.SourceGet;
            if (stub != null)
            {
                return stub();
            }
            else if (this.___callBase)
            {
                return base.Source;
            }

            var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException, string>(this, "get_Source");
        }
        set
        {
            // The attach step runs before the write as well, so a write made before any read can
            // still fill the holder.
            this.AttachBackingFieldToSource();

            var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                // false selects the Source setter, and the new value is recorded with the call.
                var hook = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string>)global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string>), this, typeof(global::System.Exception), "Source", false, typeof(string));
                observer.Enter(typeof(global::System.Exception), hook, value);
            }

            var stub = this.SourceSetString;
            if (stub != null)
            {
                stub(value);
                return;
            }
            else if (this.___callBase)
            {
                // The real Exception.Source is written only when CallBase is true and
                // SourceSetString is null.
                base.Source = value;
                return;
            }

            var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // Otherwise the write goes to the behavior as set_Source.
            behavior.VoidResult<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException>(this, "set_Source");
        }
    }

    /// <summary>
    ///Sets the stub of ActivationException.StackTrace()
    /// </summary>
    public override string StackTrace
    {
        get
        {
            var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                var hook = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>)global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>), this, typeof(global::System.Exception), "StackTrace", true, typeof(string));
                observer.Enter(typeof(global::System.Exception), hook);
            }

            var stub = this.StackTraceGet;
            if (stub != null)
            {
                return stub();
            }
            else if (this.___callBase)
            {
                // With CallBase on, the real stack trace is returned, which depends on whether
                // this instance was actually thrown.
                return base.StackTrace;
            }

            var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // The behavior answers get_StackTrace when no delegate and no CallBase apply.
            return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException, string>(this, "get_StackTrace");
        }
    }

    /// <summary>
    ///Sets the stub of Exception.ToString()
    /// </summary>
    public override string ToString()
    {
        var observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
        if (observer != null)
        {
            // The hook wraps this virtual ToString, so invoking it from the observer runs this
            // override again.
            var hook = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string>(this.ToString);
            observer.Enter(typeof(global::System.Exception), hook);
        }

        var stub = this.ToString01;
        if (stub != null)
        {
            return stub();
        }
        else if (this.___callBase)
        {
            // base.ToString produces the real Exception text from whatever the base class holds.
            return base.ToString();
        }

        var behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
        // The behavior is keyed by the method name ToString; the delegate field ToString01 takes
        // priority over it.
        return behavior.Result<global::Microsoft.Practices.ServiceLocation.Fakes.StubActivationException, string>(this, "ToString");
    }

    #endregion

    }
}
