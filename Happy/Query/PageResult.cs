using System.Collections.Generic;

namespace Happy.Query
{
    /// <summary>
    /// 分页查询结果实体类
    /// </summary>
    /// <typeparam name="T">结果集Item的类型</typeparam>
    public class PageResult<T>
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        public long CurrentPage { get; set; }

        /// <summary>
        /// 结果总页数
        /// </summary>
        public long TotalPages { get; set; }

        /// <summary>
        /// 结果总条数
        /// </summary>
        public long TotalItems { get; set; }

        /// <summary>
        /// 每页显示条数
        /// </summary>
        public long ItemsPerPage { get; set; }

        /// <summary>
        /// 结果集
        /// </summary>
        public IEnumerable<T> Items { get; set; }
    }
}
