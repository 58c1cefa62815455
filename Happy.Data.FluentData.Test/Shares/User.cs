/*
 * Row shape of the Users table for queries; Age is nullable, so a row may have no age.
 */
using System;

namespace Happy.Data.FluentData.Test.Shares
{
    /// <summary>
    /// 测试用用户视图（表Users）。
    /// </summary>
    public class User
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public int? Age { get; set; }
    }
}
