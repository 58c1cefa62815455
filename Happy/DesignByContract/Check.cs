/*
 * Precondition guards throwing argument exceptions that carry the parameter name: the first
 * rejects null, the second null, empty or whitespace-only strings.
 */
using System;

namespace Happy.DesignByContract
{
    /// <summary>
    /// 契约式设计的前置条件断言。
    /// </summary>
    public static class Check
    {
        public static void RequireNotNull(object value, string name)
        {
            if (value == null) throw new ArgumentNullException(name);
        }

        public static void RequireNotNullOrWhiteSpace(string value, string name)
        {
            if (string.IsNullOrWhiteSpace(value)) throw new ArgumentException(name + " must not be null or white space.", name);
        }
    }
}
