/*
 * Extension methods on Type that create instances by reflection and classify types. They test
 * whether a type is concrete, which generic interfaces it implements, and whether its base-type,
 * interface or own names match a prefix or suffix. All name checks are ordinal and case-sensitive.
 * Name excludes the namespace and, for generic types, carries a backtick arity.
 */
using System;
using Happy.Infrastructure.ExtentionMethods;
using System.Linq;
using System.Reflection;

namespace Happy.ExtensionMethods.Reflection
{
    /// <summary>
    /// 关于类型的扩展方法
    /// </summary>
    public static class TypeExtentions
    {
        /// <summary>
        /// 通过反射创建实例
        /// </summary>
        /// <typeparam name="T">返回类型否则类型转换异常</typeparam>
        /// <param name="type">类型</param>
        /// <param name="args">构造函数参数</param>
        /// <returns>类型实例对象</returns>
        public static T CreateInstance<T>(this Type type, params Object[] args)
        {
            Check.MustNotNull(type, "type");

            // Throws InvalidCastException when the created object isn't a T.
            return (T)CreateInstance(type, args);
        }

        /// <summary>
        /// 通过反射创建实例
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="args">构造函数参数</param>
        /// <returns>类型实例对象</returns>
        public static Object CreateInstance(this Type type, params Object[] args)
        {
            Check.MustNotNull(type, "type");

            // Activator picks the constructor that matches the argument types; with no args, the
            // type needs a public parameterless constructor.
            return Activator.CreateInstance(type, args);
        }

        /// <summary>
        /// 判断当前类型是否为非抽象可实例化类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsConcreteType(this Type type)
        {
            Check.MustNotNull(type, "type");

            // Static classes are abstract in metadata and so don't count as concrete, while closed
            // generic types such as List<int> do.
            return !type.IsGenericTypeDefinition && !type.IsAbstract && !type.IsInterface;
        }

        /// <summary>
        /// 指定的类型是否实现了泛型接口定义
        /// </summary>
        /// <param name="type"></param>
        /// <param name="genericInterfaceTypeDefinition"></param>
        /// <returns></returns>
        public static bool HasGenericInterfaceTypeDefinition(this Type type, Type genericInterfaceTypeDefinition)
        {
            Check.MustNotNull(type, "type");

            foreach (var item in type.GetInterfaces())
            {
                // Compares open definitions: a class implementing
                // IOfflineEventSubscriber<OrderPlaced> matches typeof(IOfflineEventSubscriber<>).
                // GetInterfaces also returns interfaces inherited from base types.
                if (item.IsGenericType && item.GetGenericTypeDefinition() == genericInterfaceTypeDefinition)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取名称以指定前缀开头的第一个基类，没有则返回defaultType。
        /// </summary>
        public static Type GetBaseTypeWhichHasPrefix(this Type type, string prefix, Type defaultType)
        {
            Check.MustNotNull(type, "type");

            // Starts at the immediate base, so the type's own name is never tested. For a generic
            // base, Name looks like "Repository`2", which still matches the prefix "Repository".
            for (var baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
            {
                if (baseType.Name.StartsWith(prefix, StringComparison.Ordinal)) return baseType;
            }

            return defaultType;
        }

        public static bool IsConcreteTypeAndBaseTypeHasPrefix(this Type type, string prefix)
        {
            // Passing null as the default turns the lookup into a yes-or-no test.
            return type.IsConcreteType() && type.GetBaseTypeWhichHasPrefix(prefix, null) != null;
        }

        /// <summary>
        /// 获取名称等于指定名称的接口，没有则返回defaultType。
        /// </summary>
        public static Type GetInterfaceWhichEquals(this Type type, string name, Type defaultType)
        {
            Check.MustNotNull(type, "type");

            // Matches Name exactly, so a generic interface must be named with its arity, for
            // example "IRepository`2".
            return type.GetInterfaces().FirstOrDefault(x => x.Name == name) ?? defaultType;
        }

        public static bool IsConcreteTypeAndInterfaceHasPrefix(this Type type, string prefix)
        {
            return type.IsConcreteType() && type.GetInterfaces().Any(x => x.Name.StartsWith(prefix, StringComparison.Ordinal));
        }

        public static bool IsConcreteTypeAndHasSuffix(this Type type, string suffix)
        {
            return type.IsConcreteType() && type.Name.EndsWith(suffix, StringComparison.Ordinal);
        }
    }
}
