using FluentData;
using CommonServiceLocator;

namespace Happy.Data.FluentData.Test.Shares
{
    /// <summary>
    /// 测试查询源。
    /// </summary>
    public sealed class TestQuerySource : DbContextQuerySource
    {
        /// <summary>
        /// 构造查询源。
        /// </summary>
        /// <param name="serviceLocator">服务定位器。</param>
        /// <param name="dbContext">数据实体上下文。</param>
        public TestQuerySource(IServiceLocator serviceLocator, IDbContext dbContext)
            : base(serviceLocator, dbContext)
        {
        }
    }
}
