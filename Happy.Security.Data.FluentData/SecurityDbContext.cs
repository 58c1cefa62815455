/*
 * FluentData context for the security queries, using the SecurityDbContext connection string from
 * configuration and the SQL Server provider.
 */
using FluentData;

namespace Happy.Security.Data.FluentData
{
    /// <summary>
    /// 安全模块的查询数据库（连接串SecurityDbContext）。
    /// </summary>
    public class SecurityDbContext : DbContext
    {
        public SecurityDbContext()
        {
            this.ConnectionStringName("SecurityDbContext", new SqlServerProvider());
        }
    }
}
