/*
 * Marks specifications run as stored procedures and reads their parameters through reflection,
 * split by OutParameterAttribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Happy.Queries
{
    /// <summary>
    /// 由存储过程执行的查询规格指令：存储过程与类同名，类自己声明的公共属性是它的参数，
    /// 标记了OutParameterAttribute的为输出参数，其余为输入参数。
    /// </summary>
    public abstract class StoredProcedureQuerySpecification<TView> : QuerySpecification<TView>
    {
    }

    /// <summary>
    /// Only properties may carry it, at most once each, since AttributeUsage leaves AllowMultiple
    /// false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class OutParameterAttribute : Attribute
    {
    }

    public static class QuerySpecificationExtensions
    {
        public static IDictionary<PropertyInfo, object> GetInParameters<TView>(this IQuerySpecification<TView> querySpecification)
        {
            // Input values are read from the specification at call time; output parameters come
            // back as PropertyInfo only, with no values.
            return GetParameters(querySpecification, false).ToDictionary(x => x, x => x.GetValue(querySpecification));
        }

        public static IEnumerable<PropertyInfo> GetOutParameters<TView>(this IQuerySpecification<TView> querySpecification)
        {
            return GetParameters(querySpecification, true);
        }

        private static IEnumerable<PropertyInfo> GetParameters(object querySpecification, bool isOut)
        {
            // DeclaredOnly on the runtime type drops Specification and anything inherited, so a
            // parameter property declared on an intermediate base class is not picked up.
            return querySpecification.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(x => x.IsDefined(typeof(OutParameterAttribute), true) == isOut)
                .ToList();
        }
    }
}
