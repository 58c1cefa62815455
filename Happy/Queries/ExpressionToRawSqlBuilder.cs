/*
 * Base visitor that walks a lambda's body and dispatches each node by NodeType to a virtual
 * Process method. A subclass produces SQL by overriding the methods for the nodes it supports and
 * recursing into child nodes through ProcessNode, so the output order follows the subclass's own
 * visiting order. Build calls BeforeProcess with the whole lambda first, so a subclass can note
 * its parameter before the body is walked.
 */
using System;
using System.Linq.Expressions;

namespace Happy.Queries
{
    /// <summary>
    /// 把表达式转换成原始Sql的访问者：Build按节点类型调用相应的Process方法，
    /// 子类重写它支持的节点，其余节点抛出NotSupportedException。
    /// </summary>
    public abstract class ExpressionToRawSqlBuilder
    {
        public void Build<T>(Expression<T> expression)
        {
            // BeforeProcess sees the full lambda, parameters included, while ProcessNode only ever
            // gets the body and its descendants.
            BeforeProcess(expression);
            ProcessNode(expression.Body);
        }

        protected virtual void BeforeProcess<T>(Expression<T> expression)
        {
        }

        /// <summary>
        /// Protected so overrides can recurse: for x =&gt; x.Age &gt; 18 &amp;&amp; x.Name != null,
        /// ProcessAndAlso would pass each side back here, reaching ProcessGreaterThan and
        /// ProcessNotEqual, which in turn pass their MemberAccess and Constant operands back.
        /// </summary>
        protected void ProcessNode(Expression expression)
        {
            switch (expression.NodeType)
            {
                // Call covers method calls in the body, e.g. x.Name.StartsWith("A"), with the
                // target in Object and the arguments in Arguments.
                case ExpressionType.Call: ProcessCall((MethodCallExpression)expression); break;
                // The compiler inserts Convert where a value is widened, e.g. an int member
                // compared with a long or a nullable int, so comparisons often reach
                // ProcessConvert too.
                case ExpressionType.Convert: ProcessConvert((UnaryExpression)expression); break;
                case ExpressionType.Constant: ProcessConstant((ConstantExpression)expression); break;
                // MemberAccess covers both x.Name and a captured local variable, which appears as
                // a field read on a closure constant.
                case ExpressionType.MemberAccess: ProcessMemberAccess((MemberExpression)expression); break;
                case ExpressionType.NotEqual: ProcessNotEqual((BinaryExpression)expression); break;
                case ExpressionType.Equal: ProcessEqual((BinaryExpression)expression); break;
                case ExpressionType.LessThanOrEqual: ProcessLessThanOrEqual((BinaryExpression)expression); break;
                case ExpressionType.LessThan: ProcessLessThan((BinaryExpression)expression); break;
                case ExpressionType.GreaterThanOrEqual: ProcessGreaterThanOrEqual((BinaryExpression)expression); break;
                case ExpressionType.GreaterThan: ProcessGreaterThan((BinaryExpression)expression); break;
                case ExpressionType.Not: ProcessNot((UnaryExpression)expression); break;
                // OrElse and AndAlso come from || and &&; Or and And come from | and & on bool
                // operands.
                case ExpressionType.OrElse: ProcessOrElse((BinaryExpression)expression); break;
                case ExpressionType.Or: ProcessOr((BinaryExpression)expression); break;
                case ExpressionType.AndAlso: ProcessAndAlso((BinaryExpression)expression); break;
                case ExpressionType.And: ProcessAnd((BinaryExpression)expression); break;
                // Any other type, such as Add, Parameter, Conditional or a nested Lambda, throws
                // NotSupportedException naming the node type; a bare bool member used alone is
                // MemberAccess and so reaches ProcessMemberAccess.
                default: throw NotSupported(expression);
            }
        }

        /// <summary>
        /// Each default throws, so a subclass meeting a node it did not override fails at that node
        /// with the node type in the message.
        /// </summary>
        protected virtual void ProcessCall(MethodCallExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessConvert(UnaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessConstant(ConstantExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessMemberAccess(MemberExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessNotEqual(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessEqual(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessLessThanOrEqual(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessLessThan(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessGreaterThanOrEqual(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessGreaterThan(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessNot(UnaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessOrElse(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessOr(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessAndAlso(BinaryExpression expression) { throw NotSupported(expression); }
        protected virtual void ProcessAnd(BinaryExpression expression) { throw NotSupported(expression); }

        /// <summary>
        /// Returning instead of throwing lets callers write throw NotSupported(...), which the
        /// compiler sees as ending the path, as in the switch's default.
        /// </summary>
        private static NotSupportedException NotSupported(Expression expression)
        {
            return new NotSupportedException(string.Format("不支持的表达式类型（{0}）。", expression.NodeType));
        }
    }
}
