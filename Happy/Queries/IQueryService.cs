/*
 * Read side over views of type TView, each call driven by a query specification: a count, the
 * first match, all matches, or one page.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Happy.Queries
{
    /// <summary>
    /// 查询服务。
    /// </summary>
    public interface IQueryService<TView>
    {
        int GetCount(IQuerySpecification<TView> querySpecification);

        TView GetFirst(IQuerySpecification<TView> querySpecification);

        IEnumerable<TView> GetMatched(IQuerySpecification<TView> querySpecification);

        /// <summary>
        /// GetPaged also takes the sort key expression and its direction, plus the page number and
        /// page size that PageResult has fields for.
        /// </summary>
        PageResult<TView> GetPaged<TProperty>(IQuerySpecification<TView> querySpecification,
            Expression<Func<TView, TProperty>> orderBy, bool isOrderByAsc, int page, int limit);
    }
}
