/*
 * One page of views with the page number and size used, plus the full match count; e.g. Total 45
 * and Limit 20 mean 3 pages.
 */
using System.Collections.Generic;

namespace Happy.Queries
{
    /// <summary>
    /// 分页查询结果。
    /// </summary>
    public class PageResult<TView>
    {
        public IEnumerable<TView> Views { get; set; }

        public int Page { get; set; }

        public int Limit { get; set; }

        /// <summary>
        /// 匹配的总数（不只是本页）。
        /// </summary>
        public int Total { get; set; }
    }
}
