/*
 * Convention that registers exported types that TypeExtentions.IsConcreteTypeAndHasSuffix accepts
 * for "QueryService", using as service type the interface looked up by "I" plus the type's name,
 * e.g. OrderQueryService to IOrderQueryService.
 */
namespace Happy.Ioc.Unity.Conventions.Internals
{
    using Happy.ExtensionMethods.Reflection;
    using System;

    internal class RegistQueryServiceByConvention : RegistByConvention
    {
        public RegistQueryServiceByConvention(Action<Type, Type> register) : base(register)
        {
        }

        protected override Type GetFromType(Type toType)
        {
            return TypeExtentions.GetInterfaceWhichEquals(toType, "I" + toType.Name, null);
        }

        protected override bool IsSatisfied(Type toType)
        {
            return TypeExtentions.IsConcreteTypeAndHasSuffix(toType, "QueryService");
        }
    }
}
