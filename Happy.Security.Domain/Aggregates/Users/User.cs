/*
 * User aggregate holding the username, the password in encrypted form only, and the assigned
 * roles. The constructor starts AssignedRoles empty, and because the collection is virtual, Entity
 * Framework can load it lazily.
 */
using System;
using System.Collections.Generic;
using Happy.Domain;
using Happy.Security.Domain.Aggregates.Roles;

namespace Happy.Security.Domain.Aggregates.Users
{
    /// <summary>
    /// 用户；由UserFactory创建。
    /// </summary>
    public class User : IAggregateRoot<Guid>
    {
        public User()
        {
            AssignedRoles = new List<Role>();
        }

        public Guid Id { get; set; }

        public byte[] OptimisticKey { get; set; }

        public string Username { get; set; }

        public string EncryptedPassword { get; set; }

        /// <summary>
        /// 用户拥有的角色。
        /// </summary>
        public virtual ICollection<Role> AssignedRoles { get; set; }
    }
}
