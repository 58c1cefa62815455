/*
 * Lets tests replace the static Current getter and the SetLocatorProvider method of ServiceLocator
 * by registering delegates with ShimRuntime. The fallback behaviour for the type is set through
 * the Behavior setter, which BehaveAsCurrent and BehaveAsNotImplemented call. Every member is
 * static, because ServiceLocator is shimmed only at the type level.
 */
namespace Microsoft.Practices.ServiceLocation.Fakes
{
    using System;
    using Microsoft.Practices.ServiceLocation;
    using FCL = System;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;

    /// <summary>
    /// ServiceLocator 的填充码
    ///</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerDisplay("ServiceLocator 的填充码")]
    [ShimClass(typeof(ServiceLocator))]
    public sealed class ShimServiceLocator : ShimBase
    {
        /// <summary>
        /// Private, so the class cannot be instantiated and only its static members are usable.
        /// </summary>
        private ShimServiceLocator() : base(typeof(ServiceLocator))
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

        public static IShimBehavior Behavior
        {
            set
            {
                ShimBehaviors.AttachToType(typeof(ServiceLocator), value);
            }
        }

        /// <summary>
        /// The property getter is registered under its compiled name get_Current, with
        /// IServiceLocator as the return type and an empty parameter list.
        /// </summary>
        public static FakesDelegates.Func<IServiceLocator> CurrentGet
        {
            [ShimMethod("get_Current", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(ServiceLocator), "get_Current", typeof(IServiceLocator), new System.Type[] { });
            }
        }

        public static FakesDelegates.Action<ServiceLocatorProvider> SetLocatorProviderServiceLocatorProvider
        {
            [ShimMethod("SetLocatorProvider", 24)]
            set
            {
                // The Type array names ServiceLocatorProvider so that the detour matches this
                // one-parameter method.
                ShimRuntime.SetShimPublicStatic(value, typeof(ServiceLocator), "SetLocatorProvider", typeof(void), new System.Type[] { typeof(Microsoft.Practices.ServiceLocation.ServiceLocatorProvider) });
            }
        }
    }
}
