/*
 * Typed wrappers over ICustomAttributeProvider that return the attributes of a given type,
 * including its subclasses, either as an array or only the first one.
 */
using System;
using Happy.Infrastructure.ExtentionMethods;
using System.Linq;
using System.Reflection;

namespace Happy.ExtensionMethods.Reflection
{
    /// <summary>
    /// 获取类型、方法、程序集的Attribute信息
    /// </summary>
    public static class CustomAttributeProviderExtensions
    {
        /// <summary>
        /// 获取指定类型指定继承关系下的第一个自定义特性
        /// </summary>
        /// <typeparam name="TAttribute">自定义特性类型</typeparam>
        /// <param name="provider">特性提供者</param>
        /// <param name="@inherit">对方法或类型链的重写进行搜索</param>
        /// <returns></returns>
        public static TAttribute GetAttribute<TAttribute>(this ICustomAttributeProvider provider, bool inherit = true) where TAttribute : Attribute
        {
            Check.MustNotNull(provider, "provider");

            // IsDefined avoids building the array when no attribute exists, and the result is then
            // null. When several exist, only the first element of GetAttributes is returned.
            return provider.IsDefined(typeof(TAttribute), inherit)
                 ? provider.GetAttributes<TAttribute>(inherit)[0]
                 : default(TAttribute);
        }

        /// <summary>
        /// 获取指定类型指定继承关系下的自定义特性集合
        /// </summary>
        /// <typeparam name="TAttribute">自定义特性类型</typeparam>
        /// <param name="provider">特性提供者</param>
        /// <param name="@inherit">对方法或类型链的重写进行搜索</param>
        /// <returns></returns>
        public static TAttribute[] GetAttributes<TAttribute>(this ICustomAttributeProvider provider, bool inherit = true) where TAttribute : Attribute
        {
            Check.MustNotNull(provider, "provider");

            //formword-Cast: http://msdn.microsoft.com/en-us/library/bb341406.aspx
            //how this works: http://stackoverflow.com/questions/1731232/why-linq-uses-the-cast-iencumerablet
            
            return provider.GetCustomAttributes(typeof(TAttribute), inherit).Cast<TAttribute>().ToArray();
        }
    }
}
