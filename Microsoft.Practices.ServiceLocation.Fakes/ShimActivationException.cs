/*
 * Lets tests replace the constructors of ActivationException and redirect its ISerializable
 * members through the Fakes runtime. The static members act on the type as a whole. The Behavior
 * setter attaches a fallback behaviour via ShimBehaviors, and BehaveAsCurrent and
 * BehaveAsNotImplemented are shortcuts that set it. Each constructor property registers a delegate
 * with ShimRuntime for exactly one constructor overload. A shim object wrapping an existing
 * exception is needed only for Bind.
 */
#pragma warning disable 1591

namespace Microsoft.Practices.ServiceLocation.Fakes
{
    using System;
    using System.Runtime.Serialization;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    

    /// <summary>
    /// ActivationException 的填充码
    ///</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerDisplay("ActivationException 的填充码")]
    [ShimClass(typeof(ActivationException))]
    public class ShimActivationException : ShimBase<ActivationException>
    {
        public ShimActivationException()
        {
        }

        /// <summary>
        /// Wraps an existing exception so that Bind acts on that particular object.
        /// </summary>
        public ShimActivationException(ActivationException instance) : base(instance)
        {
        }

        /// <summary>
        /// 设置将在测试执行上下文中执行的填充码的行为与其仿制意图相符（下文称之为 BehaveAsCurrent）
        ///</summary>
        public static void BehaveAsCurrent()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// 设置将在测试执行上下文中执行的填充码的行为并不实现它本来模拟的那个对象（下文称之为 BehaveAsNotImplemented）
        ///</summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Write-only, so the behaviour attached here cannot be read back through this class; it is
        /// attached to the ActivationException type, not to a wrapped instance.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                ShimBehaviors.AttachToType(typeof(ActivationException), value);
            }
        }

        /// <summary>
        /// Throws for a null target before ShimRuntime is reached, then binds the wrapped
        /// exception's ISerializable members to target's implementation; it returns this so calls
        /// can be chained.
        /// </summary>
        public ShimActivationException Bind(ISerializable target)
        {
            if (target == null)
            {
                throw new System.ArgumentNullException("target");
            }
            
            ShimRuntime.Bind<ActivationException, ShimActivationException, System.Runtime.Serialization.ISerializable>(this, target);            
            return this;
        }

        public static FakesDelegates.Action<ActivationException> Constructor
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                // Passes null as the instance because a constructor shim runs before any object
                // exists; the empty Type array selects the parameterless overload.
                ShimRuntime.SetShimPublicInstance(value, typeof(ActivationException), null, ".ctor", typeof(void), new System.Type[] { });
            }
        }

        public static FakesDelegates.Action<ActivationException, SerializationInfo, StreamingContext> ConstructorSerializationInfoStreamingContext
        {
            [ShimMethod(".ctor", 36)]
            set
            {
                // Uses the non-public setter because this constructor is not public; the Type
                // array must list SerializationInfo then StreamingContext in that order to pick
                // this overload.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(ActivationException), null, ".ctor", typeof(void), new System.Type[] { typeof(System.Runtime.Serialization.SerializationInfo), typeof(System.Runtime.Serialization.StreamingContext) });
            }
        }

        public static FakesDelegates.Action<ActivationException, string> ConstructorString
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(ActivationException), null, ".ctor", typeof(void), new System.Type[] { typeof(string) });
            }
        }

        public static FakesDelegates.Action<ActivationException, string, Exception> ConstructorStringException
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                // Differs from ConstructorString only in its Type array, which adds Exception
                // after string to select the two-argument overload.
                ShimRuntime.SetShimPublicInstance(value, typeof(ActivationException), null, ".ctor", typeof(void), new System.Type[] { typeof(string), typeof(System.Exception) });
            }
        }
    }
}
