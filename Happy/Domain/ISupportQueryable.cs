using System.Linq;

namespace Happy.Domain{
    /// <summary>
    /// 支持Queryable查询
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public interface ISupportQueryable<T>{
        /// <summary>
        /// 获取所有记录
        /// </summary>
        IQueryable<T> All();
    }
}
