/*
 * Builds the Entity Framework model for the security data: users, roles, operation permissions,
 * data range permissions and menus. OnModelCreating registers each entity and hands relationship
 * mapping to static helpers before the base configuration runs. Users link to roles, and roles to
 * both permission kinds, through join tables, while menus own their permissions through required
 * foreign keys.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Configuration;
using Happy.Data.EntityFramework;
using Happy.Security.Domain.Aggregates.DataRangePermissions;
using Happy.Security.Domain.Aggregates.Menus;
using Happy.Security.Domain.Aggregates.OperationPermissions;
using Happy.Security.Domain.Aggregates.Roles;
using Happy.Security.Domain.Aggregates.Users;

namespace Happy.Security.Data.EntityFramework
{
    /// <summary>
    /// 安全持久化环境类型
    /// </summary>
    public class SecurityUnitOfWork : DbContextUnitOfWork
    {
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            ConfigUser(modelBuilder);
            ConfigRole(modelBuilder);
            // These two entities need no extra mapping here, so registering them is enough to put
            // them in the model with default conventions.
            modelBuilder.Entity<OperationPermission>();
            modelBuilder.Entity<DataRangePermission>();

            ConfigMenu(modelBuilder);

            base.OnModelCreating(modelBuilder);
        }

        /// <summary>
        /// WithMany() without an argument makes this one-way: Role has no collection back to its
        /// users, and the pairs live only in UserRoleRelations.
        /// </summary>
        private static void ConfigUser(DbModelBuilder modelBuilder)
        {
            //用户拥有的角色
            modelBuilder.Entity<User>().HasMany(user => user.AssignedRoles)
                        .WithMany()
                        .Map(map => map.ToTable("UserRoleRelations").MapLeftKey("UserId").MapRightKey("RoleId"));
        }

        /// <summary>
        /// Both join tables use RoleId as the left key, so a role's operation and data range
        /// permissions are stored separately.
        /// </summary>
        private static void ConfigRole(DbModelBuilder modelBuilder)
        {
            //角色拥有的操作权限
            modelBuilder.Entity<Role>().HasMany(role => role.AssignedOperationPermissions)
                        .WithMany()
                        .Map(map => map.ToTable("RoleOperationPermissionRelations")
                                       .MapLeftKey("RoleId")
                                       .MapRightKey("OperationPermissionId"));
            //角色拥有的数据权限
            modelBuilder.Entity<Role>().HasMany(role => role.AssignedDataRangePermissions)
                .WithMany()
                .Map(map => map.ToTable("RoleDataRangePermissionRelations")
                    .MapLeftKey("RoleId")
                    .MapRightKey("DataRangePermissionId"));

        }

        private static void ConfigMenu(DbModelBuilder modelBuilder)
        {
            // WithRequired makes every permission belong to one menu, linked by its MenuId
            // property, so a permission cannot be saved without a menu.
            modelBuilder.Entity<Menu>().HasMany(menu => menu.AssignedOperationPermissions)
                .WithRequired().HasForeignKey(x => x.MenuId);
            modelBuilder.Entity<Menu>().HasMany(menu => menu.AssignedDataRangePermissions)
                .WithRequired().HasForeignKey(x => x.MenuId);
        }
    }
}
