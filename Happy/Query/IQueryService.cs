using System.Collections.Generic;

namespace Happy.Query
{
    /// <summary>
    /// 查询服务
    /// </summary>
    /// <typeparam name="T">查询的实体类型</typeparam>
    public interface IQueryService<T>
    {
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="query">构造查询参数器</param>
        /// <param name="page">第几页</param>
        /// <param name="itemsPerPage">每页多少数据</param>
        /// <returns>分页查询结果</returns>
        PageResult<T> Page(QueryParamater query, long page, long itemsPerPage);
        /// <summary>
        /// 不分页查询
        /// </summary>
        /// <param name="query">构造查询参数器</param>
        /// <returns>不分页查询结果</returns>
        IEnumerable<T> Fetch(QueryParamater query);
        /// <summary>
        /// 获取第一个匹配的记录或不存在
        /// </summary>
        /// <param name="query">构造查询参数器</param>
        /// <returns>如果没有匹配的记录则返回null，多条匹配也不会抛出异常，会返回第一个匹配的记录
        /// </returns>
        T SingleOrDefault(QueryParamater query);
    }
}
