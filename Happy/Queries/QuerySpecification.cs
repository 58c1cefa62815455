/*
 * Base for query specifications that combine: & and | merge two expression trees under one shared
 * parameter, and ! negates one, each returning a new DirectSpecification that can be combined
 * again or passed straight to a query source.
 */
using System;
using System.Linq.Expressions;
using Happy.Specifications;

namespace Happy.Queries
{
    /// <summary>
    /// 查询规格指令；&amp;、| 与 ! 组合出新的规格。未重写SatisfiedBy时满足所有视图。
    /// </summary>
    public abstract class QuerySpecification<TView> : Specification<TView>, IQuerySpecification<TView>
    {
        /// <summary>
        /// Returns itself, because the object is both the query and its specification.
        /// </summary>
        public Specification<TView> Specification
        {
            get { return this; }
        }

        /// <summary>
        /// The default x =&gt; true keeps every view and is neutral under &amp;, e.g. x =&gt; true
        /// &amp;&amp; x.Age &gt; 18 filters by age alone.
        /// </summary>
        public override Expression<Func<TView, bool>> SatisfiedBy()
        {
            return x => true;
        }

        public static QuerySpecification<TView> operator &(QuerySpecification<TView> left, QuerySpecification<TView> right)
        {
            // AndAlso builds the && node: (x => x.A > 1) & (y => y.B < 5) gives x => x.A > 1 &&
            // x.B < 5 with x as the only parameter.
            return Combine(left, right, Expression.AndAlso);
        }

        public static QuerySpecification<TView> operator |(QuerySpecification<TView> left, QuerySpecification<TView> right)
        {
            // OrElse builds the || node, so a loader translating the tree sees short-circuit
            // logic, not a bitwise Or.
            return Combine(left, right, Expression.OrElse);
        }

        public static QuerySpecification<TView> operator !(QuerySpecification<TView> specification)
        {
            // The operand's own parameters are reused, so no rewriting is needed.
            var expression = specification.SatisfiedBy();
            return new DirectSpecification<TView>(
                Expression.Lambda<Func<TView, bool>>(Expression.Not(expression.Body), expression.Parameters));
        }

        /// <summary>
        /// Both operands are evaluated once, at combine time; a null operand throws
        /// NullReferenceException on its SatisfiedBy call.
        /// </summary>
        private static QuerySpecification<TView> Combine(QuerySpecification<TView> left, QuerySpecification<TView> right,
            Func<Expression, Expression, BinaryExpression> merge)
        {
            var leftExpression = left.SatisfiedBy();
            var rightExpression = right.SatisfiedBy();
            var parameter = leftExpression.Parameters[0];
            // The right body is rewritten onto the left parameter, so the result has one parameter.
            var rightBody = new ParameterReplacer(rightExpression.Parameters[0], parameter).Visit(rightExpression.Body);
            return new DirectSpecification<TView>(
                Expression.Lambda<Func<TView, bool>>(merge(leftExpression.Body, rightBody), parameter));
        }

        /// <summary>
        /// Rewrites references by node identity; a parameter with the same name but a different
        /// object, such as one of a nested lambda, is left alone.
        /// </summary>
        private sealed class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression _from;
            private readonly ParameterExpression _to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                _from = from;
                _to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                // Reference equality, so only the right lambda's own parameter is swapped.
                return node == _from ? _to : node;
            }
        }
    }
}
