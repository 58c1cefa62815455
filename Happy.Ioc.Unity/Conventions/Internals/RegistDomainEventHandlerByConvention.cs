/*
 * Convention for RegistByConvention.AutoRegist that registers each exported type accepted by
 * TypeExtentions.IsConcreteTypeAndBaseTypeHasPrefix with "DomainEventHandler", using the base type
 * GetBaseTypeWhichHasPrefix finds for that prefix as the service type.
 */
namespace Happy.Ioc.Unity.Conventions.Internals
{
    using Happy.ExtensionMethods.Reflection;
    using System;

    internal class RegistDomainEventHandlerByConvention : RegistByConvention
    {
        public RegistDomainEventHandlerByConvention(Action<Type, Type> register) : base(register)
        {
        }

        protected override Type GetFromType(Type toType)
        {
            return TypeExtentions.GetBaseTypeWhichHasPrefix(toType, "DomainEventHandler", null);
        }

        protected override bool IsSatisfied(Type toType)
        {
            return TypeExtentions.IsConcreteTypeAndBaseTypeHasPrefix(toType, "DomainEventHandler");
        }
    }
}
