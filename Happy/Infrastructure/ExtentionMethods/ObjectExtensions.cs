/*
 * Copies the readable public properties of any object into a name-to-value dictionary, skipping
 * excluded names. For example, new { Id = 1, Name = "a" } with "Name" excluded gives { Id: 1 },
 * and a null object gives an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Happy.Infrastructure.ExtentionMethods
{
    /// <summary>
    /// 将对象属性转换为键值对集合
    /// </summary>
    public static class ObjectExtensions
    {
        public static Dictionary<string, object> ToDictionary(this object that, params string[] excludeProperties)
        {
            if (excludeProperties == null) { excludeProperties = new string[0]; }

            var result = new Dictionary<string, object>();
            if (that == null) { return result; }

            foreach (PropertyInfo pInfo in that.GetType().GetProperties())
            {
                // Exclusion names match exactly and case-sensitively.
                if (pInfo.CanRead && !excludeProperties.Contains(pInfo.Name))
                    result[pInfo.Name] = pInfo.GetValue(that, null);
            }

            return result;
        }
    }
}
