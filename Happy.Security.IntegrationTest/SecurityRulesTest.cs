/*
 * Integration tests of the security module, resolved through the service locator. They create
 * users through the command bus, delete them through the CRUD service, and read a role written by
 * the repository back through the query service. The two user tests call Helper.Clear first so
 * that their counts start from zero.
 */
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Happy.Commands;
using Happy.Domain.Constraints;
using Happy.Security.Commands.Users.Creating;
using Happy.Security.Domain.Aggregates.Roles;
using Happy.Security.Domain.Aggregates.Users;
using IRoleQueryService = Happy.Security.Queries.Roles.IRoleQueryService;
using Happy.Specifications;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RoleView = Happy.Security.Queries.Roles.Role;

namespace Happy.Security.IntegrationTest
{
    [TestClass]
    public class SecurityRulesTest
    {
        [TestMethod]
        public void OneCommandWithTwoDtos_CreatesTwoUsers_AndDeletingLeavesNone()
        {
            Users.Shares.Helper.Clear();
            ServiceLocator.Current.GetInstance<CommandBus>().Send(new CreateUserCommand(new List<CreateUserDto>
            {
                new CreateUserDto { Username = "zhangsan", Password = "123456" },
                new CreateUserDto { Username = "lisi", Password = "654321" }
            }));

            var crudService = ServiceLocator.Current.GetInstance<UserCrudService>();
            var users = crudService.GetAll().ToList();
            CollectionAssert.AreEquivalent(new[] { "zhangsan", "lisi" }, users.Select(x => x.Username).ToArray());

            crudService.Delete(users);
            Assert.AreEqual(0, ServiceLocator.Current.GetInstance<UserCrudService>().GetAll().Count());
        }

        [TestMethod]
        public void OneCommandRepeatingAUsername_FailsAndStoresNone()
        {
            Users.Shares.Helper.Clear();
            var command = new CreateUserCommand(new List<CreateUserDto>
            {
                new CreateUserDto { Username = "erin", Password = "password1" },
                new CreateUserDto { Username = "erin", Password = "password2" }
            });

            // The second DTO repeats the first username, so the uniqueness constraint throws. The
            // count check that follows shows the first user was not kept either.
            Assert.ThrowsException<ConstraintException>(() => ServiceLocator.Current.GetInstance<CommandBus>().Send(command));
            Assert.AreEqual(0, ServiceLocator.Current.GetInstance<UserCrudService>().GetAll().Count());
        }

        [TestMethod]
        public void RoleQueryService_ReadsARoleTheRepositoryWrote()
        {
            var repository = ServiceLocator.Current.GetInstance<IRoleRepository>();
            var role = new Role { Name = "管理员" };
            repository.Add(role);
            // The role has to reach the database before the query service, which reads by a
            // separate path, can find it; Flush is called for that.
            repository.UnitOfWork.Flush();

            var view = ServiceLocator.Current.GetInstance<IRoleQueryService>().GetFirst(new DirectSpecification<RoleView>(x => x.Name == "管理员"));

            // The role is removed before the assertion, so a failing check does not leave the role
            // in the database.
            repository.Remove(new[] { role });
            repository.UnitOfWork.Flush();
            Assert.AreEqual(role.Id, view.Id);
        }
    }
}
