/*
 * Reflection helpers that scan an assembly for concrete types assignable to a base type. They can
 * also create one instance of each such type through its parameterless constructor.
 */
using System;
using Happy.Infrastructure.ExtentionMethods;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Happy.ExtensionMethods.Reflection
{
    public static class AssemblyExtensions
    {
        /// <summary>
        /// 创建当前程序集中指定基类的所有非抽象子类的一个实例
        /// </summary>
        /// <typeparam name="TBaseType">基类</typeparam>
        /// <param name="assembly">当前程序集</param>
        /// <returns></returns>
        public static IEnumerable<TBaseType> CreateConcreteDescendentInstances<TBaseType>(this Assembly assembly)
        {
            Check.MustNotNull(assembly, "assembly");

            // Types with unbound generic parameters are dropped because they can't be
            // instantiated. ToList creates every instance now, and each call yields fresh objects;
            // every remaining type needs a public parameterless constructor or Activator throws.
            return assembly.GetConcreteDescendentTypes<TBaseType>()
                .Where(type => !type.ContainsGenericParameters)
                .Select(type => type.CreateInstance<TBaseType>())
                .ToList();
        }

        /// <summary>
        /// 获取当前程序集中指定基类的所有非抽象子类
        /// </summary>
        /// <typeparam name="TBaseType">基类</typeparam>
        /// <param name="assembly">当前程序集</param>
        /// <returns></returns>
        public static IEnumerable<Type> GetConcreteDescendentTypes<TBaseType>(this Assembly assembly)
        {
            Check.MustNotNull(assembly, "assembly");

            return assembly.GetConcreteDescendentTypes(typeof(TBaseType));
        }

        /// <summary>
        /// 获取当前程序集中指定基类的所有非抽象子类
        /// </summary>
        /// <param name="assembly">当前程序集</param>
        /// <param name="baseType">基类类型</param>
        /// <returns>当前程序集中所有指定基类下的所有非抽象类型</returns>
        public static IEnumerable<Type> GetConcreteDescendentTypes(this Assembly assembly, Type baseType)
        {
            Check.MustNotNull(assembly, "assembly");
            Check.MustNotNull(baseType, "baseType");


            // The filter is lazy and runs when the result is enumerated. The base type itself is
            // included when it is concrete, while interfaces and abstract classes are skipped; for
            // EventInterceptorAttribute, only concrete subclasses such as PersistableAttribute
            // come back.
            return assembly.GetTypes().Where(type => baseType.IsAssignableFrom(type) && type.IsConcreteType());
        }
    }
}
