/*
 * Concurrency failure that reuses the inner exception's message; a null inner exception throws
 * NullReferenceException while the base arguments are evaluated.
 */
using System;

namespace Happy.Infrastructure.EntityFramework
{
    /// <summary>
    /// 乐观并发冲突。
    /// </summary>
    public sealed class OptimisticConcurrencyException : Exception
    {
        public OptimisticConcurrencyException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
