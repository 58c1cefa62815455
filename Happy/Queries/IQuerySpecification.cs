/*
 * Gives query sources and loaders the filter behind a query.
 */
using Happy.Specifications;

namespace Happy.Queries
{
    /// <summary>
    /// 查询规格指令。
    /// </summary>
    public interface IQuerySpecification<TView>
    {
        Specification<TView> Specification { get; }
    }
}
