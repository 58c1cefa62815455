/*
 * Test aggregate root for the Entity Framework tests; the Range attribute limits Age to 18 through
 * 150 inclusive when data annotations are validated.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Happy.Domain;

namespace Happy.Data.EntityFramework.Test.Shares
{
    /// <summary>
    /// 测试用用户；年龄不得小于18。
    /// </summary>
    public class User : IAggregateRoot<Guid>
    {
        public Guid Id { get; set; }

        public byte[] OptimisticKey { get; set; }

        public string Name { get; set; }

        [Range(18, 150)]
        public int Age { get; set; }
    }
}
