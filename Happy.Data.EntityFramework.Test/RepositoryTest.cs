/*
 * Tests UserRepository through a real TestUnitOfWork. Before each test all stored users are
 * removed and committed, so each test starts with no users. One test adds a user aged 23 and reads
 * it back by Id; the other adds a user aged 16 and expects an EntityValidationException.
 */
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Happy.Data.EntityFramework.Test.Shares;
using Happy.Domain;

namespace Happy.Data.EntityFramework.Test
{
    /// <summary>
    ///     仓储相关测试
    /// </summary>
    [TestClass]
    public class RepositoryTest
    {
        /// <summary>
        ///     测试前初始化
        /// </summary>
        [TestInitialize]
        public void Initialize()
        {
            using (var unitOfWork = new TestUnitOfWork())
            {
                var repository = new UserRepository(unitOfWork);
                // ToList loads every user into memory first, so Remove gets a finished list rather
                // than the still-open query.
                var entities = repository.GetAll().ToList();
                repository.Remove(entities);
                unitOfWork.Commit();
            }
        }

        /// <summary>
        ///     仓储添加测试
        /// </summary>
        [TestMethod]
        public void Repository_Add_Test()
        {
            using (var unitOfWork = new TestUnitOfWork())
            {
                var entity = new User {Name = "张三", Age = 23};
                var repository = new UserRepository(unitOfWork);
                repository.Add(entity);
                unitOfWork.Commit();
                // Get runs only after Commit, so the check reads back the committed user by its
                // Id.
                Assert.IsNotNull(repository.Get(entity.Id));
            }
        }

        /// <summary>
        ///     仓储添加失败测试
        /// </summary>
        [TestMethod]
        [ExpectedException(typeof (EntityValidationException))]
        public void Repository_Add_InValid_Entity_Test()
        {
            using (var unitOfWork = new TestUnitOfWork())
            {
                var entity = new User {Name = "张三", Age = 16};
                var repository = new UserRepository(unitOfWork);
                repository.Add(entity);
                // The test passes only if an EntityValidationException is thrown by this or an
                // earlier call; in that case the Assert below never runs.
                unitOfWork.Commit();
                Assert.IsNotNull(repository.Get(entity.Id));
            }
        }
    }
}
