using Happy.Application.Creating;
using Happy.Domain;
using Happy.Security.Commands.Users.Creating;
using Happy.Security.Domain.Aggregates.Users;

namespace Happy.Security.Application.Users.Creating
{
    /// <summary>
    /// Adds no logic of its own; the base handler creates users through the given CRUD service and
    /// UserCreator.
    /// </summary>
    public class CreateUserCommandHandler : CreateCommandHandler<CreateUserCommand, CreateUserDto, User>
    {        
        public CreateUserCommandHandler(UserCrudService crudService, UserCreator aggregateRootCreator) 
            : base(crudService, aggregateRootCreator)
        {
        }        
    }
}
