/*
 * A FluentData context for tests that reaches SQL Server through a named connection string.
 */
using FluentData;

namespace Happy.Data.FluentData.Test.Shares
{
    /// <summary>
    /// 测试用数据实体上下文。
    /// </summary>
    public class TestDbContext : DbContext
    {
        /// <summary>
        /// 构造数据实体上下文。
        /// </summary>
        public TestDbContext()
        {
            // FluentData looks the name up in the configuration's connection strings, so a
            // "TestDbContext" entry must exist.
            this.ConnectionStringName("TestDbContext", new SqlServerProvider());
        }
    }
}
