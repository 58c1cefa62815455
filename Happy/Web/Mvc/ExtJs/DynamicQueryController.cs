/*
 * Generic ExtJS read endpoints over a dynamic query service taken from the controller's service
 * cache. Page and Fetch combine the client's filters, sorters and groupers with an optional
 * QueryObject into one QueryParamater. Single uses the QueryObject alone, and Load looks up a row
 * by id. All four wrap their result in the ExtJsController JSON envelopes.
 */
using Happy.Infrastructure.ExtentionMethods;
using Happy.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Happy.Web.Mvc.ExtJs
{
    /// <summary>
    /// 通用的查询控制器
    /// </summary>
    /// <typeparam name="TDynamicQueryService"></typeparam>
    /// <typeparam name="TId"></typeparam>
    public abstract class DynamicQueryController<TDynamicQueryService, TId> : ExtJsController
        where TDynamicQueryService : IDynamicQueryService
        where TId : struct
    {
        protected TDynamicQueryService QueryService
        {
            get
            {
                return Service<TDynamicQueryService>();
            }
        }

        /// <summary>
        /// page and limit pass straight through as page number and page size, widened from int to
        /// long. The response carries only the items and the total count.
        /// </summary>
        public ActionResult Page(List<Filter> filters, List<Sorter> sorters, List<Sorter> groupers,
            int page, int limit, QueryObject query)
        {
            // A missing query object is replaced by an empty one, so filters and sorters alone
            // still build a complete parameter.
            query = query ?? new QueryObject();

            // 获取查询参数
            var queryParamater = query.CreateQueryParamater(filters, sorters, groupers);

            // 执行查询
            var result = QueryService.Page(queryParamater, page, limit);

            // 返回结果
            return PageResult(result.Items, result.TotalItems);
        }

        public ActionResult Fetch(List<Filter> filters, List<Sorter> sorters, List<Sorter> groupers, QueryObject query)
        {
            query = query ?? new QueryObject();

            // 获取查询参数
            var queryParamater = query.CreateQueryParamater(filters, sorters, groupers);

            // 执行查询
            var result = QueryService.Fetch(queryParamater);

            // 返回结果
            return FetchResult(result);
        }

        public ActionResult Single(QueryObject query)
        {
            query = query ?? new QueryObject();

            // 获取查询参数
            var queryParamater = query.CreateQueryParamater();

            // 执行查询
            var result = QueryService.SingleOrDefault(queryParamater);

            // 返回结果
            return SingleResult(result);
        }

        public ActionResult Load(TId id)
        {
            // Uses the query service's id overload of SingleOrDefault instead of a QueryParamater.
            var result = QueryService.SingleOrDefault(id);

            return SingleResult(result);
        }
    }
}
