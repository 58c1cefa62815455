/*
 * Convention that registers exported types that TypeExtentions.IsConcreteTypeAndHasSuffix accepts
 * for "Repository", using as service type the interface looked up by "I" plus the type's name,
 * e.g. OrderRepository to IOrderRepository.
 */
namespace Happy.Ioc.Unity.Conventions.Internals
{
    using Happy.ExtensionMethods.Reflection;
    using System;

    internal class RegistRepositoryByConvention : RegistByConvention
    {
        public RegistRepositoryByConvention(Action<Type, Type> register) : base(register)
        {
        }

        protected override Type GetFromType(Type toType)
        {
            return TypeExtentions.GetInterfaceWhichEquals(toType, "I" + toType.Name, null);
        }

        protected override bool IsSatisfied(Type toType)
        {
            return TypeExtentions.IsConcreteTypeAndHasSuffix(toType, "Repository");
        }
    }
}
