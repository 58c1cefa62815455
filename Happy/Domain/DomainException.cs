/*
 * Base for broken domain rules; ConstraintException derives from it.
 */
using System;

namespace Happy.Domain
{
    /// <summary>
    /// 违反领域规则。
    /// </summary>
    public class DomainException : Exception
    {
        public DomainException(string message)
            : base(message)
        {
        }
    }
}
