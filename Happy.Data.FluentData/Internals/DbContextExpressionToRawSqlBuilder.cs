/*
 * Translates a predicate expression over TView into a SQL WHERE fragment with positional
 * parameters. The base ExpressionToRawSqlBuilder walks the tree and calls these overrides; each
 * override appends text through Write or values through AppendParameter. Members of TView become
 * bare column names, while constants and captured values become @0, @1 and so on, in the order
 * they are met. Comparisons and null checks become SQL operators, and Contains becomes like or in.
 * Results are read from WhereClause and Parameters after processing, and BeforeProcess resets
 * both, so one instance serves one expression at a time.
 */
using Happy.Queries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace Happy.Data.FluentData.Internals
{
    /// <summary>
    /// FluentData 的表达式到 Sql 的构建器。
    /// </summary>
    internal class DbContextExpressionToRawSqlBuilder<TView> : ExpressionToRawSqlBuilder
    {
        #region 构造函数

        /// <summary>
        /// 构造一个表达式转换器。
        /// </summary>
        public DbContextExpressionToRawSqlBuilder()
        {
        }

        #endregion

        #region 属性定义

        /// <summary>
        /// 用来存储查询条件的片断。
        /// </summary>
        public string WhereClause
        {
            // Holds only the text of the most recent expression processed, for example ( Age > @0
            // and Name = @1 ).
            get { return _whereClause.ToString(); }
        }

        /// <summary>
        /// Sql 的参数数组。
        /// </summary>
        public object[] Parameters
        {
            // Returns a fresh array each time; index n holds the value for placeholder @n.
            get { return _parameters.ToArray(); }
        }

        #endregion

        #region 方法定义

        /// <summary>
        /// 处理表达式钱的准备工作。
        /// </summary>
        /// <typeparam name="T">委托的类型。</typeparam>
        /// <param name="expression">要处理的表达式。</param>
        protected override void BeforeProcess<T>(Expression<T> expression)
        {
            // Both buffers are cleared together so that placeholder numbers restart at @0 and stay
            // aligned with the Parameters array.
            _whereClause.Clear();
            _parameters.Clear();
        }

        /// <summary>
        /// 处理函数调用节点。
        /// </summary>
        /// <param name="expression">表达式实例。</param>
        protected override void ProcessCall(MethodCallExpression expression)
        {
            // A method call outside a Not is translated without negation; only Contains is
            // accepted further down.
            ProcessMethodCallExpression(expression, false);
        }

        /// <summary>
        /// 调用相应的处理逻辑处理转换表达式。Convert 表达式用来表示一元类型转换的节点。
        /// </summary>
        /// <param name="expression">转换表达式。</param>
        protected override void ProcessConvert(UnaryExpression expression)
        {
            // The cast is dropped and only its operand is translated. For example, in x.Age == 5
            // with Age an int?, the constant is wrapped in a conversion, and it still comes out as
            // @0 with the value 5.
            ProcessNode(expression.Operand);
        }

        /// <summary>
        /// 处理常量。
        /// </summary>
        /// <param name="expression">常量表达式。</param>
        protected override void ProcessConstant(ConstantExpression expression)
        {
            // Every constant, including strings and numbers, is sent as a parameter rather than
            // inlined into the SQL text.
            AppendParameter(expression.Value);
        }

        /// <summary>
        /// 处理成员的访问表达式。
        /// </summary>
        /// <param name="expression">成员访问表达式。</param>
        protected override void ProcessMemberAccess(MemberExpression expression)
        {
            // Members of the view type become bare column names; Value on a nullable member is read
            // through to that member. Other members, such as captured locals and their properties,
            // are evaluated and sent as parameters.
            if (expression.Member.ReflectedType == typeof(TView))
            {
                // Only the member name is written, with no table prefix or quoting, so the
                // property name must match the column name.
                Write(expression.Member.Name);
            }
            else if (Nullable.GetUnderlyingType(expression.Member.ReflectedType) != null && expression.Expression is MemberExpression)
            {
                // Handles x.Age.Value: Value belongs to Nullable<int> and its inner expression is
                // x.Age, so the recursion writes Age.
                ProcessMemberAccess(expression.Expression as MemberExpression);
            }
            else
            {
                // For a captured local such as minAge, the value is read now, at translation time,
                // and stored as a parameter.
                AppendParameter(GetValue(expression));
            }
        }

        /// <summary>
        /// 处理不相等的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessNotEqual(BinaryExpression expression)
        {
            // Only a null constant on the right side becomes is not null; for example, x.Name !=
            // null gives Name is not null.
            if (IsExpressionEqualsNull(expression.Right))
            {
                ProcessNode(expression.Left);
                Write(" is not null");
            }
            else
            {
                ProcessBinaryCompareExpression(expression, " != ");
            }
        }

        /// <summary>
        /// 处理相等的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessEqual(BinaryExpression expression)
        {
            // x.Name == null gives Name is null, because SQL equality with NULL would not match
            // any rows.
            if (IsExpressionEqualsNull(expression.Right))
            {
                ProcessNode(expression.Left);
                Write(" is null");
            }
            else
            {
                ProcessBinaryCompareExpression(expression, " = ");
            }
        }

        /// <summary>
        /// 处理小于或者等于的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessLessThanOrEqual(BinaryExpression expression)
        {
            ProcessBinaryCompareExpression(expression, " <= ");
        }

        /// <summary>
        /// 处理小于的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessLessThan(BinaryExpression expression)
        {
            ProcessBinaryCompareExpression(expression, " < ");
        }

        /// <summary>
        /// 处理大于或者等于的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessGreaterThanOrEqual(BinaryExpression expression)
        {
            ProcessBinaryCompareExpression(expression, " >= ");
        }

        /// <summary>
        /// 处理大于的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessGreaterThan(BinaryExpression expression)
        {
            ProcessBinaryCompareExpression(expression, " > ");
        }

        /// <summary>
        /// 处理一元 Not 
        /// </summary>
        /// <param name="expression">一元表达式。</param>
        protected override void ProcessNot(UnaryExpression expression)
        {
            // A negated Contains puts the not inside the operator, as in Name not like @0 or Id
            // not in(@0), instead of wrapping the whole call.
            if (expression.Operand is MethodCallExpression)
            {
                ProcessMethodCallExpression(expression.Operand as MethodCallExpression, true);
            }
            else
            {
                // Any other negated operand is wrapped whole, for example not ( Age > @0 ).
                Write("not ( ");
                ProcessNode(expression.Operand);
                Write(" )");
            }
        }

        /// <summary>
        /// 处理逻辑或的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessOrElse(BinaryExpression expression)
        {
            ProcessBinaryLogicalExpression(expression, " or ");
        }

        /// <summary>
        /// 处理逻辑或的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessOr(BinaryExpression expression)
        {
            ProcessBinaryLogicalExpression(expression, " or ");
        }

        /// <summary>
        /// 处理逻辑与的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessAndAlso(BinaryExpression expression)
        {
            ProcessBinaryLogicalExpression(expression, " and ");
        }

        /// <summary>
        /// 处理逻辑与的二元表达式。
        /// </summary>
        /// <param name="expression">二元表达式。</param>
        protected override void ProcessAnd(BinaryExpression expression)
        {
            ProcessBinaryLogicalExpression(expression, " and ");
        }


        /// <summary>
        /// 处理二元比较表达式。
        /// </summary>
        /// <param name="expression">二元比较表达式。</param>
        /// <param name="compareOperator">比较运算符。</param>
        private void ProcessBinaryCompareExpression(BinaryExpression expression, string compareOperator)
        {
            // Operands are written left to right, so parameter numbers follow the order in which
            // values appear in the expression.
            ProcessNode(expression.Left);
            Write(compareOperator);
            ProcessNode(expression.Right);
        }

        /// <summary>
        /// 处理二元逻辑表达式。
        /// </summary>
        /// <param name="expression">二元逻辑表达式。</param>
        /// <param name="logicalOperator">比较运算符。</param>
        private void ProcessBinaryLogicalExpression(BinaryExpression expression, string logicalOperator)
        {
            // Every and/or is wrapped in parentheses, so nesting in the expression tree keeps its
            // grouping, for example ( ( A = @0 or B = @1 ) and C = @2 ).
            Write("( ");
            ProcessNode(expression.Left);
            Write(logicalOperator);
            ProcessNode(expression.Right);
            Write(" )");
        }

        /// <summary>
        /// 处理函数调用表达式。
        /// </summary>
        /// <param name="expression">函数调用表达式。</param>
        /// <param name="isInNot">是否存在 Not 调用。</param>
        private void ProcessMethodCallExpression(MethodCallExpression expression, bool isInNot)
        {
            // Contains is the only method translated; any other call, such as StartsWith, throws.
            if (expression.Method.Name != "Contains")
            {
                throw new NotSupportedException(string.Format(Messages.Error_MethodNotSupported, expression.Method.Name));
            }
            // string.Contains: the instance is the column and the argument is the pattern, so
            // x.Name.Contains(v) gives Name like @0. The value is sent as is, so any wildcards
            // must be in v itself.
            if (expression.Method.ReflectedType == typeof(string))
            {
                ProcessNode(expression.Object);
                if (isInNot) { Write(" not"); }
                Write(" like ");
                ProcessNode(expression.Arguments.First());
            }
            else if (expression.Object != null)
            {
                // Instance Contains on a collection, such as ids.Contains(x.Id): the argument is
                // the column, and the whole collection becomes one parameter, giving Id in(@0).
                ProcessNode(expression.Arguments.First());
                if (isInNot) { Write(" not"); }
                Write(" in(");
                AppendParameter(GetValue(expression.Object));
                Write(")");
            }
            else
            {
                // Static Contains, such as Enumerable.Contains(ids, x.Id): the last argument is
                // the column and the first is the collection that gets evaluated.
                ProcessNode(expression.Arguments.Last());
                if (isInNot) { Write(" not"); }
                Write(" in(");
                AppendParameter(GetValue(expression.Arguments.First()));
                Write(")");
            }
        }

        /// <summary>
        /// 获取表达式的值。
        /// </summary>
        /// <param name="expression">值表达式。</param>
        /// <returns>返回表达式的值。</returns>
        private object GetValue(Expression expression)
        {
            // Only constants and field or property chains are evaluated; calls, arithmetic and the
            // like reach the throw at the end.
            if (expression is ConstantExpression)
            {
                return (expression as ConstantExpression).Value;
            }
            if (expression is MemberExpression)
            {
                MemberExpression memberExpression = expression as MemberExpression;
                // For a captured local, the member is a field on the closure object held by a
                // constant, so two levels of recursion yield its value.
                object target = null;
                // The target is evaluated first: a closure constant or a member of one, such as a
                // captured local object. For a static member it is null.
                if (memberExpression.Expression != null)
                {
                    target = GetValue(memberExpression.Expression);
                }
                if (memberExpression.Member is PropertyInfo)
                {
                    return ((PropertyInfo)memberExpression.Member).GetValue(target);
                }
                if (memberExpression.Member is FieldInfo)
                {
                    return ((FieldInfo)memberExpression.Member).GetValue(target);
                }
            }
            // The message carries the node type that could not be evaluated, for example Call.
            throw new NotSupportedException(string.Format(Messages.Error_ExpressionTypeNotSupported, expression.NodeType));
        }

        /// <summary>
        /// 判断表达式是否等于空（null）。
        /// </summary>
        /// <param name="expression">表达式。</param>
        /// <returns>表达式是否为值为空的常量。</returns>
        private bool IsExpressionEqualsNull(Expression expression)
        {
            ConstantExpression constExpression = expression as ConstantExpression;
            // Only a literal null constant counts; a captured variable that happens to be null is
            // a member access and is not detected here.
            return (constExpression != null && constExpression.Value == null);
        }

        /// <summary>
        /// 写入子句。
        /// </summary>
        /// <param name="clause">子句。</param>
        private void Write(object clause)
        {
            _whereClause.Append(clause);
        }

        /// <summary>
        /// 添加参数化的子句。
        /// </summary>
        /// <param name="parameter">参数值。</param>
        private void AppendParameter(object parameter)
        {
            // The placeholder number is the count before adding, so the first value is @0, the
            // second @1, and so on.
            Write("@");
            Write(_parameters.Count);
            _parameters.Add(parameter);
        }

        #endregion

        #region 字段定义

        private readonly StringBuilder _whereClause = new StringBuilder();
        private readonly List<object> _parameters = new List<object>();

        #endregion
    }
}
