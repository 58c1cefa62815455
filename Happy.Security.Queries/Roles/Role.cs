/*
 * Read-side role row with only Id and Name.
 */
using System;

namespace Happy.Security.Queries.Roles
{
    /// <summary>
    /// 角色视图（表Roles）。
    /// </summary>
    public class Role
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
