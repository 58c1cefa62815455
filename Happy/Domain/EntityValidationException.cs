/*
 * Failed entity validation, keeping the underlying exception as InnerException for its details.
 */
using System;

namespace Happy.Domain
{
    /// <summary>
    /// 实体验证失败。
    /// </summary>
    public class EntityValidationException : Exception
    {
        public EntityValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
