using Happy.Domain.Tree;
using System.Collections.Generic;
using System.Linq;

namespace Happy.Query
{
    /// <summary>
    /// 查询服务的扩展方法即简单操作
    /// </summary>
    public static class IQueryServiceExtentions
    {
        /// <summary>
        /// 通过Id查询，假设Id的字段名是[Id]，等同于QueryParamater.Create("Id = @0", new object[]{id})和query => query.SingleOrDefault("Id = @0", id)
        /// </summary>
        /// <typeparam name="T">返回结果类型</typeparam>
        /// <typeparam name="TId">Id的类型</typeparam>
        /// <param name="that">查询服务</param>
        /// <param name="id">Id的值</param>
        /// <returns></returns>
        public static T GetById<T, TId>(this IQueryService<T> that, TId id)
        {
            // Assumes the key column is named Id. No matching row gives the default value of T.
            var query = QueryParamater.Create("Id = @0", new object[] { id });

            return that.SingleOrDefault(query);
        }

        /// <summary>
        /// 查找全部指定类型的记录
        /// </summary>
        /// <typeparam name="T">返回结果类型</typeparam>
        /// <param name="that">查询服务</param>
        /// <returns>该类型的全部实体类实例</returns>
        public static IEnumerable<T> FindAll<T>(this IQueryService<T> that)
        {
            // All has no columns, where or order clause, so this returns every column of every row
            // in the FROM source.
            return that.Fetch(QueryParamater.All);
        }

        /// <summary>
        /// 通过节点路径查找子节点
        /// </summary>
        /// <typeparam name="T">返回结果类型</typeparam>
        /// <param name="that">查询服务</param>
        /// <param name="path">节点路径</param>
        /// <param name="includeSelf">是否包含path节点本身</param>
        /// <returns></returns>
        public static IEnumerable<T> FindByNodePath<T>(this IQueryService<T> that, string path, bool includeSelf)
        {
            // With includeSelf the pattern is path followed by %, which also matches the node
            // itself. Otherwise the separator is required after path, so only descendants match.
            var nodePath = includeSelf ? path + "%" : path + TreeNodeConstant.NodePathSeparator + "%";
            var query = QueryParamater.Create("NodePath LIKE @0", new object[] { nodePath });

            return that.Fetch(query);
        }
    }
}
