/*
 * Shortcuts over IDynamicQueryService that turn an id, a condition object, a tree path or no
 * filter into a QueryParamater. They then run a single-row or many-row query that returns dynamic
 * results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using Happy.Infrastructure.ExtentionMethods;

namespace Happy.Query
{
    public static class IDynamicQueryServiceExtentions
    {
        public static dynamic SingleOrDefault<TId>(this IDynamicQueryService that, TId id)
            where TId : struct
        {
            // The id is passed as positional parameter @0 instead of being written into the query
            // text.
            QueryParamater queryParamater = QueryParamater.Create("Id = @0", new object[] { id });
            return that.SingleOrDefault(queryParamater);
        }

        public static dynamic SingleOrDefault(this IDynamicQueryService that, object condition)
        {
            // The condition object's properties become the query filter through
            // QueryParamater.Create. An id is a value type, so a condition object (a class) binds
            // here and not to the id overload.
            QueryParamater queryParamater = QueryParamater.Create(condition);
            return that.SingleOrDefault(queryParamater);
        }

        public static IEnumerable<dynamic> FetchAll(this IDynamicQueryService that)
        {
            return that.Fetch(QueryParamater.All);
        }

        public static IEnumerable<dynamic> Fetch(this IDynamicQueryService that, object condition)
        {
            // Unlike SingleOrDefault(object), this overload rejects a null condition.
            Check.MustNotNull(condition, "condition");

            QueryParamater queryParamater = QueryParamater.Create(condition);
            return that.Fetch(queryParamater);
        }

        public static IEnumerable<dynamic> FetchDescendents(this IDynamicQueryService that, string path, bool includeSelf)
        {
            // This is a NodePath prefix match. With includeSelf, the pattern is path followed by
            // "%", so the node's own path also matches. Without it, the separator comes before
            // "%", so only deeper nodes match.
            var queryPath = includeSelf ? path + "%" : path + Domain.Tree.TreeNodeConstant.NodePathSeparator + "%";
            QueryParamater queryParamater = QueryParamater.Create("NodePath LIKE @0", new object[] { queryPath });
            return that.Fetch(queryParamater);
        }
    }
}
