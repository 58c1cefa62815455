/*
 * Convention for RegistByConvention.AutoRegist that registers each exported type accepted by
 * TypeExtentions.IsConcreteTypeAndBaseTypeHasPrefix with "ApplicationEventHandler", using the base
 * type that GetBaseTypeWhichHasPrefix finds for the same prefix as the service type.
 */
namespace Happy.Ioc.Unity.Conventions.Internals
{
    using Happy.ExtensionMethods.Reflection;
    using System;

    internal class RegistApplicationEventHandlerByConvention : RegistByConvention
    {
        public RegistApplicationEventHandlerByConvention(Action<Type, Type> register) : base(register)
        {
        }

        protected override Type GetFromType(Type toType)
        {
            return TypeExtentions.GetBaseTypeWhichHasPrefix(toType, "ApplicationEventHandler", null);
        }

        protected override bool IsSatisfied(Type toType)
        {
            return TypeExtentions.IsConcreteTypeAndBaseTypeHasPrefix(toType, "ApplicationEventHandler");
        }
    }
}
