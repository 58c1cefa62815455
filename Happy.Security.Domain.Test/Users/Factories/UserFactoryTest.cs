/*
 * Unit tests for UserFactory.Create: each test builds a factory around a generated stub of the
 * username-uniqueness constraint and then checks either the returned user or the exception type.
 * Inputs come from the shared valid and invalid constants, and one helper swaps in a stub that
 * always fails, so the uniqueness path can be tested without a user store.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Happy.Security.Domain.Aggregates.Users;
using Happy.Security.Domain.Aggregates.Users.Constraints;
using Happy.Security.Domain.Aggregates.Users.Constraints.Fakes;
using Happy.Domain.Constraints;
using Happy.Domain;

namespace Happy.Security.Domain.Test.Users.Factories
{
    [TestClass]
    public class UserFactoryTest
    {
        /// <summary>
        /// The invalid values are shorter than the valid ones (2 against 8 characters for
        /// usernames, 3 against 6 for passwords), and Create is expected to reject them with
        /// DomainException.
        /// </summary>
        private const string CONST_ValidUsername = "testuser";
        private const string CONST_ValidPassword = "123456";
        private const string CONST_InvalidUsername = "wo";
        private const string CONST_InvalidPassword = "123";
        [TestMethod]
        public void UserFactory_Create_Test()
        {
            UserFactory factory = CreateUserFactory();
            User user = factory.Create(CONST_ValidUsername, CONST_ValidPassword);

            Assert.IsNotNull(user);
        }

        [TestMethod]
        public void UserFactory_Create_And_Password_Encrypted_Test()
        {
            UserFactory factory = CreateUserFactory();
            User user = factory.Create(CONST_ValidUsername, CONST_ValidPassword);

            Assert.AreEqual(CONST_ValidUsername, user.Username);
            // The stored password must differ from the plain input, which shows Create changes the
            // password before storing it.
            Assert.AreNotEqual(CONST_ValidPassword, user.EncryptedPassword);
        }

        [TestMethod]
        [ExpectedException(typeof(DomainException))]
        public void UserFactory_Create_With_InvalidUsername_Test()
        {
            UserFactory factory = CreateUserFactory();
            factory.Create(CONST_InvalidUsername, CONST_ValidPassword);
        }

        [TestMethod]
        [ExpectedException(typeof(DomainException))]
        public void UserFactory_Create_With_InvalidPassword_Test()
        {
            UserFactory factory = CreateUserFactory();
            factory.Create(CONST_ValidUsername, CONST_InvalidPassword);
        }

        /// <summary>
        /// A uniqueness failure is expected as ConstraintException, a different type from the
        /// DomainException raised for bad usernames and passwords.
        /// </summary>
        [TestMethod]
        [ExpectedException(typeof(ConstraintException))]
        public void UserFactory_Create_With_Username_Not_Unique_Test()
        {
            UserFactory factory = CreateUserFactoryForUsernameNotUnique();
            factory.Create(CONST_ValidUsername, CONST_ValidPassword);
        }

        private static UserFactory CreateUserFactory()
        {
            // No delegate is set on this stub, so the uniqueness check runs with the stub's
            // default behavior.
            return new UserFactory(new StubIUsernameMustBeUnique());
        }

        private static UserFactory CreateUserFactoryForUsernameNotUnique()
        {
            StubIUsernameMustBeUnique constraint = new StubIUsernameMustBeUnique();
            // Setting DoValidateUser to throw on every call makes any username count as already
            // taken.
            constraint.DoValidateUser = (user) =>
            {
                throw new ConstraintException(ConstraintValidationResult.InValidResult("用户名必须唯一"));
            };
            return new UserFactory(constraint);
        }
    }
}
