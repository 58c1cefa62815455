/*
 * Template for convention registration: AutoRegist walks an assembly's exported types, asks the
 * subclass's IsSatisfied whether each qualifies, then asks GetFromType for its service type and
 * hands the pair to the register delegate given at construction.
 */
namespace Happy.Ioc.Unity.Conventions
{
    using Happy.DesignByContract;
    using System;
    using System.Reflection;

    public abstract class RegistByConvention : IRegistByConvention
    {
        private readonly Action<Type, Type> _register;

        protected RegistByConvention(Action<Type, Type> register)
        {
            Check.RequireNotNull(register, "register");
            this._register = register;
        }

        public void AutoRegist(Assembly assembly)
        {
            Check.RequireNotNull(assembly, "assembly");
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (this.IsSatisfied(type))
                {
                    Type fromType = this.GetFromType(type);
                    // Arguments go as (service, implementation), and GetFromType's result is
                    // passed on as returned.
                    this._register(fromType, type);
                }
            }
        }

        protected abstract Type GetFromType(Type toType);
        protected abstract bool IsSatisfied(Type toType);
    }
}
