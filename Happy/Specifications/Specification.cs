/*
 * Root of specifications: a subclass returns its predicate as an expression tree rather than a
 * delegate, so query code can translate it.
 */
using System;
using System.Linq.Expressions;

namespace Happy.Specifications
{
    /// <summary>
    /// 规格：以表达式描述满足条件的对象。
    /// </summary>
    public abstract class Specification<T>
    {
        public abstract Expression<Func<T, bool>> SatisfiedBy();
    }
}
