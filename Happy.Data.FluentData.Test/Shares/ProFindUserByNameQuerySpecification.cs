/*
 * Stored procedure query: Name is passed in as the search pattern, and AverageAge, marked
 * OutParameter, is read back from the procedure.
 */
using Happy.Queries;

namespace Happy.Data.FluentData.Test.Shares
{
    /// <summary>
    /// 存储过程ProFindUserByNameQuerySpecification：按名称（LIKE）查找用户，并输出他们的平均年龄。
    /// </summary>
    public sealed class ProFindUserByNameQuerySpecification : StoredProcedureQuerySpecification<User>
    {
        public string Name { get; set; }

        [OutParameter]
        public int AverageAge { get; set; }
    }
}
