/*
 * Checks that a user created through the command bus can be read back by name through the query
 * service.
 */
using Happy.Queries;
using Happy.Security.Queries.Users;
using CommonServiceLocator;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Security.IntegrationTest.Users
{
    [TestClass]
    public class QueryUserTest
    {
        [TestInitialize]
        public void Initialize()
        {
            Shares.Helper.Clear();
        }

        [TestMethod]
        public void QueryUser_FindById_Test()
        {
            // Arrange
            Shares.Helper.CreateUser();
            // Resolved from the container set up in AssemblyIniter; the lookup below searches for
            // "demouser", the name Helper.CreateUser sends.
            var query = ServiceLocator.Current.GetInstance<IUserQueryService>();

            // Act
            var user = query.GetFirst(UserQuerySpecification.FindByName("demouser"));

            // Assert
            Assert.IsNotNull(user);
        }
    }
}
