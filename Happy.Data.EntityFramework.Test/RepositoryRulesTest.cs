/*
 * Integration tests of the Entity Framework repository against a real database. Each using block
 * opens its own TestUnitOfWork, so a read in a later block sees only what an earlier block
 * committed, not entities still tracked in memory.
 */
using System;
using System.Linq;
using Happy.Data.EntityFramework.Test.Shares;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Data.EntityFramework.Test
{
    [TestClass]
    public class RepositoryRulesTest
    {
        [TestMethod]
        public void Get_UnknownId_IsNull()
        {
            using (var unitOfWork = new TestUnitOfWork())
            {
                Assert.IsNull(new UserRepository(unitOfWork).Get(Guid.NewGuid()));
            }
        }

        [TestMethod]
        public void RemoveThenGet_InANewUnitOfWork_IsNull_AndACommitWithoutChangesKeepsRows()
        {
            var entity = new User { Name = "李四", Age = 30 };
            using (var unitOfWork = new TestUnitOfWork())
            {
                new UserRepository(unitOfWork).Add(entity);
                unitOfWork.Commit();
            }
            using (var unitOfWork = new TestUnitOfWork())
            {
                var repository = new UserRepository(unitOfWork);
                Assert.AreEqual("李四", repository.Get(entity.Id).Name);
                // A commit with nothing changed must leave the stored row alone, as the GetAll
                // check right after it shows.
                unitOfWork.Commit();
                Assert.IsNotNull(repository.GetAll().SingleOrDefault(x => x.Id == entity.Id));
                repository.Remove(new[] { repository.Get(entity.Id) });
                unitOfWork.Commit();
            }
            using (var unitOfWork = new TestUnitOfWork())
            {
                // This unit of work is new and tracks nothing, so Get has to go to the database,
                // where the removal committed above must already be visible.
                Assert.IsNull(new UserRepository(unitOfWork).Get(entity.Id));
            }
        }
    }
}
