/*
 * Turns a specification into the pieces of a raw SQL query. Create runs the builder once over the
 * specification's expression, then copies the builder's clause and parameters along with a table
 * name derived from the view type. Instances can only be made through Create, because the
 * constructor is private.
 */
using Happy.Infrastructure.ExtentionMethods;
using Happy.Specifications;

namespace Happy.Data.FluentData.Internals
{
    /// <summary>
    /// 规格对应的表名、Where子句与参数。表名与Entity Framework给实体的表名相同：类名的复数（User为Users）。
    /// </summary>
    internal sealed class WhereClauseInfo
    {
        private WhereClauseInfo()
        {
        }

        public string TableName { get; private set; }

        public string WhereClause { get; private set; }

        public object[] Parameters { get; private set; }

        public static WhereClauseInfo Create<TView>(Specification<TView> specification)
        {
            var builder = new DbContextExpressionToRawSqlBuilder<TView>();
            builder.Build(specification.SatisfiedBy());
            return new WhereClauseInfo
            {
                TableName = typeof(TView).Name.ToPluralize(),
                WhereClause = builder.WhereClause,
                Parameters = builder.Parameters
            };
        }
    }
}
