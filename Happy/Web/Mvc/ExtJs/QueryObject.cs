/*
 * Turns an ExtJS query request into a QueryParamater. A where clause and parameters supplied by
 * the caller are kept, client filters are appended as equality tests with continued parameter
 * numbering, and groupers then sorters form the order clause. Each filter and sort property, and
 * each sort direction, is matched against a regex before it is spliced into SQL text; filter
 * values always travel as parameters.
 */
using Happy.Query;
using Happy.Web.Mvc.ExceptionHanding;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;

namespace Happy.Web.Mvc.ExtJs
{
    public sealed class QueryObject
    {
        /// <summary>
        /// Accepts only word characters, dots and square brackets, such as Name, t.Name or
        /// [Order].Id. Spaces, quotes and operators fail.
        /// </summary>
        static readonly Regex _identifierPattern = new Regex(@"^[\w\.\[\]]+$");
        static readonly Regex _directionPattern = new Regex(@"^(ASC|DESC)$", RegexOptions.IgnoreCase);

        public List<string> Columns { get; set; }
        public string WhereClause { get; set; }
        public object[] WhereClauseParams { get; set; }

        /// <summary>
        /// 将WhereClause和WhereClauseParams，与查询面板等组件传来的参数
        /// 合并成完整的Where条件并创建QueryParamater
        /// </summary>
        /// <param name="filters"></param>
        /// <param name="sorters"></param>
        /// <param name="groupers"></param>
        /// <returns></returns>
        public QueryParamater CreateQueryParamater(List<Filter> filters = null,
            List<Sorter> sorters = null, List<Sorter> groupers = null)
        {
            // 首先构建WhereClause
            var whereClause = new StringBuilder(WhereClause ?? string.Empty);
            // The existing parameters are copied first, so new filter placeholders are numbered
            // after them.
            var whereClauseParams = new List<dynamic>(WhereClauseParams ?? Enumerable.Empty<dynamic>());

            BuildWhereClause(whereClause, whereClauseParams, filters);

            return new QueryParamater
            {
                Columns = Columns,
                WhereClause = whereClause.ToString(),
                WhereClauseParams = whereClauseParams.ToArray(),
                OrderClause = BuildOrderClause(sorters, groupers).ToString()
            };
        }

        /// <summary>
        /// 没有使用类WhereClauseParameterAnalysis的原因是为了提高WhereClauseParams的效率
        /// HappyClient所传的查询参数是不安全的，存在SQL注入的危险，如果需要的话应在XXQueryService里自行解析
        /// </summary>
        void BuildWhereClause(StringBuilder whereClause, List<dynamic> whereClauseParams, List<Filter> filters)
        {
            if (filters == null || filters.Count == 0)
            {
                return;
            }

            // Example: WhereClause "Age > @0" with [18] and a filter Name = "x" become "(Age > @0)
            // AND (Name = @1)" with [18, "x"]. With no WhereClause the result is just "(Name =
            // @0)". The parentheses stop an OR in the original clause from escaping the added AND.
            if (whereClause.Length == 0)
            {
                whereClause.Append("(");
            }
            else
            {
                whereClause.Insert(0, "(");
                whereClause.Append(") AND (");
            }

            for (var index = 0; index < filters.Count; index++)
            {
                var filter = filters[index];
                if (index != 0)
                {
                    whereClause.Append(" AND ");
                }

                EnsureSafe(filter.property, _identifierPattern, "property");

                // Numbering from whereClauseParams.Count keeps each placeholder aligned with the
                // value added on the next line.
                whereClause.AppendFormat("{0} = @{1}", filter.property, whereClauseParams.Count);
                whereClauseParams.Add(filter.value);
            }

            whereClause.Append(")");
        }

        StringBuilder BuildOrderClause(List<Sorter> sorters, List<Sorter> groupers)
        {
            var orderClause = new StringBuilder();

            // Groupers come first, so rows are ordered by group before the sort keys. Example:
            // grouper Dept ASC and sorter Age DESC give "Dept ASC,Age DESC". With neither, the
            // clause is empty and the query service leaves out ORDER BY.
            var sorts = new List<Sorter>(groupers ?? Enumerable.Empty<Sorter>());
            sorts.AddRange(sorters ?? Enumerable.Empty<Sorter>());

            for(var index = 0; index < sorts.Count; index ++)
            {
                var sorter = sorts[index];

                if (index != 0)
                {
                    orderClause.Append(",");
                }

                EnsureSafe(sorter.property, _identifierPattern, "property");
                EnsureSafe(sorter.direction, _directionPattern, "direction");

                orderClause.AppendFormat("{0} {1}", sorter.property, sorter.direction);
            }
            
            return orderClause;
        }

        /// <summary>
        /// 校验拼接进SQL语句的字段名或排序方向，防止SQL注入
        /// </summary>
        static void EnsureSafe(object value, Regex pattern, string name)
        {
            var text = Convert.ToString(value);

            // Null or empty values skip the check. A sorter with no direction therefore yields
            // only its property name, which SQL orders ascending.
            if (!string.IsNullOrEmpty(text) && !pattern.IsMatch(text))
            {
                throw new ArgumentException("Invalid value.", name);
            }
        }
    }

    public sealed class Filter
    {
        public string property { get; set; }
        public dynamic value { get; set; }
    }

    public sealed class Sorter
    {
        public string property { get; set; }
        public string direction { get; set; }
    }
}
