/*
 * Lets tests replace members of ServiceLocatorImplBase, either on one wrapped object or on the
 * type as a whole. The outer class holds a specific instance. Its properties and generic methods
 * take delegates without a receiver parameter, use Uncurrify to turn each into one whose first
 * parameter is the ServiceLocatorImplBase, and register it with ShimRuntime together with
 * this.Instance. The nested AllInstances class takes delegates that already include the receiver
 * and registers them with a null instance. Behavior and its two shortcuts attach a fallback
 * behaviour to the type, and Bind redirects interface members to another object.
 */
namespace Microsoft.Practices.ServiceLocation.Fakes
{
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Instances;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// ServiceLocatorImplBase 的填充码
    ///</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerDisplay("ServiceLocatorImplBase 的填充码")]
    [ShimClass(typeof(ServiceLocatorImplBase))]
    public class ShimServiceLocatorImplBase : ShimBase<ServiceLocatorImplBase>
    {
        /// <summary>
        /// This is the only constructor, so every shim of this type wraps an existing
        /// ServiceLocatorImplBase; the per-instance setters below pass that object on as
        /// this.Instance.
        /// </summary>
        public ShimServiceLocatorImplBase(ServiceLocatorImplBase instance) : base(instance)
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
        /// Write-only. The value is attached to the ServiceLocatorImplBase type as a whole rather
        /// than to this.Instance.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                ShimBehaviors.AttachToType(typeof(ServiceLocatorImplBase), value);
            }
        }

        /// <summary>
        /// 设置将在测试执行上下文中执行的填充码的行为并不实现它本来模拟的那个对象（下文称之为 BehaveAsNotImplemented）
        ///</summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Binds the wrapped object's IServiceLocator members to target. A null target throws
        /// ArgumentNullException before ShimRuntime is reached, and returning this allows further
        /// calls to be chained.
        /// </summary>
        public ShimServiceLocatorImplBase Bind(IServiceLocator target)
        {
            if (target == null)
            {
                throw new System.ArgumentNullException("target");
            }
            
            ShimRuntime.Bind<ServiceLocatorImplBase, ShimServiceLocatorImplBase, IServiceLocator>(this, target);            
            return this;
        }

        /// <summary>
        /// Does the same for System.IServiceProvider: its GetService member on the wrapped object
        /// is then served by target.
        /// </summary>
        public ShimServiceLocatorImplBase Bind(IServiceProvider target)
        {
            if (target == null)
            {
                throw new System.ArgumentNullException("target");
            }
            
            ShimRuntime.Bind<ServiceLocatorImplBase, ShimServiceLocatorImplBase, System.IServiceProvider>(this, target);            
            return this;
        }

        public static FakesDelegates.Action<ServiceLocatorImplBase> Constructor
        {
            [ShimMethod(".ctor", 36)]
            set
            {
                // Constructor shims are type-wide. Null is passed as the instance because the
                // object being built does not exist yet, and the non-public setter is used because
                // this parameterless constructor is not public.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(ServiceLocatorImplBase), null, ".ctor", typeof(void), new System.Type[] { });
            }
        }

        public FakesDelegates.Func<Exception, Type, string> FormatActivateAllExceptionMessageExceptionType
        {
            [ShimMethod("FormatActivateAllExceptionMessage", 36)]
            set
            {
                // Uncurrify adds the ServiceLocatorImplBase receiver in front of the delegate's
                // parameters, giving the instance, Exception, Type to string shape that
                // ShimRuntime expects. Passing this.Instance limits the detour to the wrapped
                // object, and the non-public setter matches the method's access.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<ServiceLocatorImplBase, System.Exception, System.Type, string>(), typeof(ServiceLocatorImplBase), this.Instance, "FormatActivateAllExceptionMessage", typeof(string), new System.Type[] { typeof(System.Exception), typeof(System.Type) });
            }
        }

        public FakesDelegates.Func<Exception, Type, string, string> FormatActivationExceptionMessageExceptionTypeString
        {
            [ShimMethod("FormatActivationExceptionMessage", 36)]
            set
            {
                // Follows the same pattern as FormatActivateAllExceptionMessage. The extra string
                // parameter appears both in Uncurrify's type arguments and in the Type array, and
                // that is how this overload is selected.
                ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<ServiceLocatorImplBase, System.Exception, System.Type, string, string>(), typeof(ServiceLocatorImplBase), this.Instance, "FormatActivationExceptionMessage", typeof(string), new System.Type[] { typeof(System.Exception), typeof(System.Type), typeof(string) });
            }
        }

        /// <summary>
        /// &lt;para&gt;GetAllInstances
        ///&lt;/para&gt;
        ///</summary>
        /// <param name="shim">GetAllInstances 的填充码实现类型为: System.Collections.Generic.IEnumerable`1[TService] GetAllInstances(ServiceLocatorImplBase, ) </param>
        [ShimMethod("GetAllInstances", 20)]
        public void GetAllInstancesOf1<TService>(FakesDelegates.Func<IEnumerable<TService>> shim)
        {
            // This is a method because properties cannot be generic. typeof(TService) is passed as
            // the generic argument, so only that closed method is replaced. For example,
            // GetAllInstancesOf1<IFoo>(...) affects GetAllInstances<IFoo>() on the wrapped object
            // and leaves GetAllInstances<IBar>() unchanged.
            ShimRuntime.SetGenericShimPublicInstance(shim.Uncurrify<ServiceLocatorImplBase, System.Collections.Generic.IEnumerable<TService>>(), typeof(ServiceLocatorImplBase), this.Instance, "GetAllInstances", new System.Type[] { typeof (TService)}, typeof(System.Collections.Generic.IEnumerable<TService>), new System.Type[] { });
        }

        public FakesDelegates.Func<Type, IEnumerable<object>> GetAllInstancesType
        {
            [ShimMethod("GetAllInstances", 20)]
            set
            {
                // Replaces the non-generic GetAllInstances(Type). It is kept apart from the
                // generic overload by using SetShimPublicInstance with a Type parameter and no
                // generic arguments.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<ServiceLocatorImplBase, System.Type, System.Collections.Generic.IEnumerable<object>>(), typeof(ServiceLocatorImplBase), this.Instance, "GetAllInstances", typeof(System.Collections.Generic.IEnumerable<object>), new System.Type[] { typeof(System.Type) });
            }
        }

        /// <summary>
        /// &lt;para&gt;GetInstance
        ///&lt;/para&gt;
        ///</summary>
        /// <param name="shim">GetInstance 的填充码实现类型为: TService GetInstance(ServiceLocatorImplBase, ) </param>
        [ShimMethod("GetInstance", 20)]
        public void GetInstanceOf1<TService>(FakesDelegates.Func<TService> shim)
        {
            // Replaces the parameterless GetInstance<TService>(). The empty parameter array
            // distinguishes it from the keyed overload registered by GetInstanceOf1String.
            ShimRuntime.SetGenericShimPublicInstance(shim.Uncurrify<ServiceLocatorImplBase, TService>(), typeof(ServiceLocatorImplBase), this.Instance, "GetInstance", new System.Type[] { typeof (TService)}, typeof(TService), new System.Type[] { });
        }

        /// <summary>
        /// &lt;para&gt;GetInstance
        ///&lt;/para&gt;
        ///</summary>
        /// <param name="shim">GetInstance 的填充码实现类型为: TService GetInstance(ServiceLocatorImplBase, String) </param>
        [ShimMethod("GetInstance", 20)]
        public void GetInstanceOf1String<TService>(FakesDelegates.Func<string, TService> shim)
        {
            // Replaces the keyed overload. string appears in Uncurrify's type arguments and in the
            // parameter array, while TService remains the single generic argument and the return
            // type.
            ShimRuntime.SetGenericShimPublicInstance(shim.Uncurrify<ServiceLocatorImplBase, System.String, TService>(), typeof(ServiceLocatorImplBase), this.Instance, "GetInstance", new System.Type[] { typeof (TService)}, typeof(TService), new System.Type[] { typeof(string) });
        }

        public FakesDelegates.Func<Type, object> GetInstanceType
        {
            [ShimMethod("GetInstance", 20)]
            set
            {
                // GetInstanceType and GetServiceType share the Func<Type, object> shape but name
                // different methods, GetInstance and GetService, so each has to be set separately.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<ServiceLocatorImplBase, System.Type, System.Object>(), typeof(ServiceLocatorImplBase), this.Instance, "GetInstance", typeof(object), new System.Type[] { typeof(System.Type) });
            }
        }

        public FakesDelegates.Func<Type, string, object> GetInstanceTypeString
        {
            [ShimMethod("GetInstance", 20)]
            set
            {
                // Replaces the two-argument non-generic GetInstance. The order Type then string in
                // the array must match the delegate's parameter order.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<ServiceLocatorImplBase, System.Type, System.String, System.Object>(), typeof(ServiceLocatorImplBase), this.Instance, "GetInstance", typeof(object), new System.Type[] { typeof(System.Type), typeof(string) });
            }
        }

        public FakesDelegates.Func<Type, object> GetServiceType
        {
            [ShimMethod("GetService", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<ServiceLocatorImplBase, System.Type, System.Object>(), typeof(ServiceLocatorImplBase), this.Instance, "GetService", typeof(object), new System.Type[] { typeof(System.Type) });
            }
        }

        /// <summary>
        /// These are the type-wide counterparts of the per-instance members. Their delegates
        /// already take the ServiceLocatorImplBase receiver as the first parameter, so no Uncurrify
        /// is needed, and null is passed where the outer class passes this.Instance. Being static,
        /// they need no wrapped object.
        /// </summary>
        public static class AllInstances
        {
            public static FakesDelegates.Func<ServiceLocatorImplBase, Exception, Type, string> FormatActivateAllExceptionMessageExceptionType
            {
                [ShimMethod("FormatActivateAllExceptionMessage", 36)]
                set
                {
                    // The delegate receives the actual instance as its first argument, so one
                    // delegate serves every object while still being able to tell them apart.
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(ServiceLocatorImplBase), null, "FormatActivateAllExceptionMessage", typeof(string), new System.Type[] { typeof(System.Exception), typeof(System.Type) });
                }
            }

            public static FakesDelegates.Func<ServiceLocatorImplBase, Exception, Type, string, string> FormatActivationExceptionMessageExceptionTypeString
            {
                [ShimMethod("FormatActivationExceptionMessage", 36)]
                set
                {
                    ShimRuntime.SetShimNonPublicInstance(value, typeof(ServiceLocatorImplBase), null, "FormatActivationExceptionMessage", typeof(string), new System.Type[] { typeof(System.Exception), typeof(System.Type), typeof(string) });
                }
            }

            /// <summary>
            /// &lt;para&gt;GetAllInstances
            ///&lt;/para&gt;
            ///</summary>
            /// <param name="shim">GetAllInstances 的填充码实现类型为: System.Collections.Generic.IEnumerable`1[TService] GetAllInstances(ServiceLocatorImplBase, ) </param>
            [ShimMethod("GetAllInstances", 20)]
            public static void GetAllInstancesOf1<TService>(FakesDelegates.Func<ServiceLocatorImplBase, IEnumerable<TService>> shim)
            {
                // The same per-TService rule as the outer generic methods applies here: each
                // closed GetAllInstances<TService> needs its own call.
                ShimRuntime.SetGenericShimPublicInstance(shim, typeof(ServiceLocatorImplBase), null, "GetAllInstances", new System.Type[] { typeof (TService)}, typeof(System.Collections.Generic.IEnumerable<TService>), new System.Type[] { });
            }

            public static FakesDelegates.Func<ServiceLocatorImplBase, Type, IEnumerable<object>> GetAllInstancesType
            {
                [ShimMethod("GetAllInstances", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(ServiceLocatorImplBase), null, "GetAllInstances", typeof(System.Collections.Generic.IEnumerable<object>), new System.Type[] { typeof(System.Type) });
                }
            }

            /// <summary>
            /// &lt;para&gt;GetInstance
            ///&lt;/para&gt;
            ///</summary>
            /// <param name="shim">GetInstance 的填充码实现类型为: TService GetInstance(ServiceLocatorImplBase, ) </param>
            [ShimMethod("GetInstance", 20)]
            public static void GetInstanceOf1<TService>(FakesDelegates.Func<ServiceLocatorImplBase, TService> shim)
            {
                ShimRuntime.SetGenericShimPublicInstance(shim, typeof(ServiceLocatorImplBase), null, "GetInstance", new System.Type[] { typeof (TService)}, typeof(TService), new System.Type[] { });
            }

            /// <summary>
            /// &lt;para&gt;GetInstance
            ///&lt;/para&gt;
            ///</summary>
            /// <param name="shim">GetInstance 的填充码实现类型为: TService GetInstance(ServiceLocatorImplBase, String) </param>
            [ShimMethod("GetInstance", 20)]
            public static void GetInstanceOf1String<TService>(FakesDelegates.Func<ServiceLocatorImplBase, string, TService> shim)
            {
                // Registers the keyed generic GetInstance<TService>(string) for the whole type,
                // with null in place of an instance.
                ShimRuntime.SetGenericShimPublicInstance(shim, typeof(ServiceLocatorImplBase), null, "GetInstance", new System.Type[] { typeof (TService)}, typeof(TService), new System.Type[] { typeof(string) });
            }

            public static FakesDelegates.Func<ServiceLocatorImplBase, Type, object> GetInstanceType
            {
                [ShimMethod("GetInstance", 20)]
                set
                {
                    // Registered with a null instance, unlike the outer GetInstanceType, which
                    // passes this.Instance.
                    ShimRuntime.SetShimPublicInstance(value, typeof(ServiceLocatorImplBase), null, "GetInstance", typeof(object), new System.Type[] { typeof(System.Type) });
                }
            }

            public static FakesDelegates.Func<ServiceLocatorImplBase, Type, string, object> GetInstanceTypeString
            {
                [ShimMethod("GetInstance", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(ServiceLocatorImplBase), null, "GetInstance", typeof(object), new System.Type[] { typeof(System.Type), typeof(string) });
                }
            }

            public static FakesDelegates.Func<ServiceLocatorImplBase, Type, object> GetServiceType
            {
                [ShimMethod("GetService", 20)]
                set
                {
                    // Provides a type-wide replacement for GetService(Type), registered apart from
                    // the GetInstance(Type) detour even though the delegate shapes are identical.
                    ShimRuntime.SetShimPublicInstance(value, typeof(ServiceLocatorImplBase), null, "GetService", typeof(object), new System.Type[] { typeof(System.Type) });
                }
            }
        }
    }
}
