/*
 * Checks user creation through the command bus, including rejection of a duplicate username.
 */
using Happy.Domain.Constraints;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Happy.Security.IntegrationTest.Users
{
    [TestClass]
    public class CreateUserTest
    {
        [TestInitialize]
        public void Initialize()
        {
            // Empties the user store so that an earlier test cannot leave a "demouser" behind.
            Shares.Helper.Clear();
        }

        [TestMethod]
        public void CreateUserTest_Create_Test()
        {
            Shares.Helper.CreateUser();
        }

        [TestMethod]
        [ExpectedException(typeof(ConstraintException))]
        public void CreateUserTest_Create_Two_User_With_Simple_Username_Test()
        {
            Shares.Helper.CreateUser();
            // Same username again; the test passes only if this call throws ConstraintException.
            Shares.Helper.CreateUser();
        }
    }
}
