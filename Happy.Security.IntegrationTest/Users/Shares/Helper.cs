/*
 * Shared test helpers: Clear removes all users through the CRUD service, and CreateUser sends one
 * create command for "demouser" through the command bus, so calling it twice without Clear repeats
 * the username.
 */
using System.Collections.Generic;
using Happy.Commands;
using Happy.Domain;
using Happy.Security.Commands.Users.Creating;
using Happy.Security.Domain.Aggregates.Users;
using CommonServiceLocator;

namespace Happy.Security.IntegrationTest.Users.Shares
{
    static class Helper
    {
        public static void Clear()
        {
            var crudService = ServiceLocator.Current.GetInstance<UserCrudService>();

            var all = crudService.GetAll();
            // Deletes everything GetAll returned in one call.
            crudService.Delete(all);
        }

        public static void CreateUser()
        {
            var commandBus = ServiceLocator.Current.GetInstance<CommandBus>();

            // CreateUserCommand takes a list; here it holds a single user.
            var dtos = new List<CreateUserDto>
            {
                new CreateUserDto
                {
                    Username = "demouser",
                    Password = "123456"
                }
            };
            commandBus.Send(new CreateUserCommand(dtos));
        }
    }
}
