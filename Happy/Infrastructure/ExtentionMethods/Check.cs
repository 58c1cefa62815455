/*
 * Argument guards that throw ArgumentNullException or ArgumentException carrying the parameter
 * name.
 */
using System;
using System.Collections;

namespace Happy.Infrastructure.ExtentionMethods
{
    /// <summary>
    /// 参数断言。
    /// </summary>
    public static class Check
    {
        public static void MustNotNull(object value, string name)
        {
            if (value == null) throw new ArgumentNullException(name);
        }

        public static void MustNotNullAndNotWhiteSpace(string value, string name)
        {
            if (string.IsNullOrWhiteSpace(value)) throw new ArgumentException(name + " must not be null or white space.", name);
        }

        /// <summary>
        /// Accepts any non-generic IEnumerable, so strings, arrays and lists all work; null gets
        /// ArgumentNullException from MustNotNull first.
        /// </summary>
        public static void MustNotEmpty(IEnumerable value, string name)
        {
            MustNotNull(value, name);
            // Only the first MoveNext is asked for, so at most one element is read even from a
            // long or lazy sequence.
            if (!value.GetEnumerator().MoveNext()) throw new ArgumentException(name + " must not be empty.", name);
        }
    }
}
