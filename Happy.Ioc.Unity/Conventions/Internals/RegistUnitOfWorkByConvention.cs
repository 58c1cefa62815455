/*
 * Convention that registers exported types that TypeExtentions.IsConcreteTypeAndHasSuffix accepts
 * for "UnitOfWork" as their own service type, since GetFromType returns the type unchanged.
 */
namespace Happy.Ioc.Unity.Conventions.Internals
{
    using Happy.ExtensionMethods.Reflection;
    using System;

    internal class RegistUnitOfWorkByConvention : RegistByConvention
    {
        public RegistUnitOfWorkByConvention(Action<Type, Type> register) : base(register)
        {
        }

        protected override Type GetFromType(Type toType)
        {
            return toType;
        }

        protected override bool IsSatisfied(Type toType)
        {
            return TypeExtentions.IsConcreteTypeAndHasSuffix(toType, "UnitOfWork");
        }
    }
}
