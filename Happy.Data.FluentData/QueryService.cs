using Happy.DesignByContract;
using Happy.Queries;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Happy.Data.FluentData
{
    /// <summary>
    /// 实现通过 FluentData 基础设施完成的查询服务。
    /// </summary>
    /// <typeparam name="TView">视图类型。</typeparam>
    public class QueryService<TView> : IQueryService<TView>
    {
        #region 构造函数

        /// <summary>
        /// 构造一个查询服务实例。
        /// </summary>
        /// <param name="querySource">查询来源。</param>
        public QueryService(DbContextQuerySource querySource)
        {
            // Every query is delegated to this source, so it is required at construction.
            Check.RequireNotNull(querySource, "querySource");
            // This service does not dispose the source; disposing it also disposes the shared
            // context.
            _querySource = querySource;
        }

        #endregion

        #region IQueryService<TView> 成员

        /// <summary>
        /// 获取数量。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>数量。</returns>
        public int GetCount(IQuerySpecification<TView> querySpecification)
        {
            return _querySource.GetCount<TView>(querySpecification);
        }

        /// <summary>
        /// 获取第一项。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>第一项。</returns>
        public TView GetFirst(IQuerySpecification<TView> querySpecification)
        {
            return _querySource.GetFirst<TView>(querySpecification);
        }

        /// <summary>
        /// 获取匹配的所有项。
        /// </summary>
        /// <param name="querySpecification">查询指令对象。</param>
        /// <returns>匹配的项。</returns>
        public IEnumerable<TView> GetMatched(IQuerySpecification<TView> querySpecification)
        {
            return _querySource.GetMatched<TView>(querySpecification);
        }

        /// <summary>
        /// 获取匹配的分页项。
        /// </summary>
        /// <typeparam name="TProperty">排序属性的类型。</typeparam>
        /// <param name="querySpecification">查询规格指令。</param>
        /// <param name="orderBy">指定排序的字段。</param>
        /// <param name="isOrderByAsc">是否升序排列。</param>
        /// <param name="start">指定起始行数（从 0 开始）。</param>
        /// <param name="limit">指定每页大小。</param>
        /// <returns>匹配的分页项。</returns>
        public PageResult<TView> GetPaged<TProperty>(IQuerySpecification<TView> querySpecification, Expression<Func<TView, TProperty>> orderBy, bool isOrderByAsc, int start, int limit)
        {
            // The loaders take a page number, so start becomes start / limit, e.g. start 20 with
            // limit 10 is page 2, which skips 20 rows.
            return _querySource.GetPaged<TView, TProperty>(querySpecification, orderBy, isOrderByAsc, start / limit, limit);
        }

        #endregion

        #region 字段定义

        readonly DbContextQuerySource _querySource;

        #endregion
    }
}
