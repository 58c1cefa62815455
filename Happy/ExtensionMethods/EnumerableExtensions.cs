/*
 * Flattens a sequence into one delimited string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Happy.ExtensionMethods
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// 把每一项转换成字符串后用分隔符连接。
        /// </summary>
        public static string JoinToString<T>(this IEnumerable<T> items, Func<T, string> selector, string separator)
        {
            // Example: [1, 2, 3] with x => x.ToString() and "," gives "1,2,3"; an empty sequence
            // gives an empty string.
            return string.Join(separator, items.Select(selector));
        }
    }
}
