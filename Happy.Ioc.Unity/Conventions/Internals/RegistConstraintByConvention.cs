/*
 * Convention that registers exported types that TypeExtentions.IsConcreteTypeAndInterfaceHasPrefix
 * accepts for "IConstraint", using as service type the interface looked up by "I" plus the type's
 * name, e.g. RangeConstraint to IRangeConstraint.
 */
namespace Happy.Ioc.Unity.Conventions.Internals
{
    using Happy.ExtensionMethods.Reflection;
    using System;

    internal class RegistConstraintByConvention : RegistByConvention
    {
        public RegistConstraintByConvention(Action<Type, Type> register) : base(register)
        {
        }

        protected override Type GetFromType(Type toType)
        {
            return TypeExtentions.GetInterfaceWhichEquals(toType, "I" + toType.Name, null);
        }

        protected override bool IsSatisfied(Type toType)
        {
            return TypeExtentions.IsConcreteTypeAndInterfaceHasPrefix(toType, "IConstraint");
        }
    }
}
