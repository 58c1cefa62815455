/*
 * Specification over a ready-made expression that SatisfiedBy returns as is; a null expression is
 * rejected at construction, and being a QuerySpecification it can be combined again.
 */
using System;
using System.Linq.Expressions;
using Happy.DesignByContract;
using Happy.Queries;

namespace Happy.Specifications
{
    /// <summary>
    /// 直接由表达式构造的规格。
    /// </summary>
    public sealed class DirectSpecification<T> : QuerySpecification<T>
    {
        private readonly Expression<Func<T, bool>> _expression;

        public DirectSpecification(Expression<Func<T, bool>> expression)
        {
            Check.RequireNotNull(expression, "expression");
            _expression = expression;
        }

        public override Expression<Func<T, bool>> SatisfiedBy()
        {
            return _expression;
        }
    }
}
