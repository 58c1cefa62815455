/*
 * Test context that adds User to the Entity Framework model, then runs the base model setup.
 */
using System.Data.Entity;

namespace Happy.Data.EntityFramework.Test.Shares
{
    public sealed class TestUnitOfWork:DbContextUnitOfWork
    {
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<User>();
            base.OnModelCreating(modelBuilder);
        }
    }
}
