/*
 * Read-side user row with Id and Username and no password field.
 */
using System;

namespace Happy.Security.Queries.Users
{
    /// <summary>
    /// 用户视图（表Users）。
    /// </summary>
    public class User
    {
        public Guid Id { get; set; }

        public string Username { get; set; }
    }
}
