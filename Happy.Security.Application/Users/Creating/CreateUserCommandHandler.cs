using System.Linq;
using Happy.Application.Creating;
using Happy.Domain;
using Happy.Domain.Constraints;
using Happy.Security.Commands.Users.Creating;
using Happy.Security.Domain.Aggregates.Users;

namespace Happy.Security.Application.Users.Creating
{
    /// <summary>
    /// Refuses a command that repeats a username, then lets the base handler create users through
    /// the given CRUD service and UserCreator.
    /// </summary>
    public class CreateUserCommandHandler : CreateCommandHandler<CreateUserCommand, CreateUserDto, User>
    {        
        public CreateUserCommandHandler(UserCrudService crudService, UserCreator aggregateRootCreator) 
            : base(crudService, aggregateRootCreator)
        {
        }        

        protected override void Handle(CreateUserCommand command)
        {
            if (command.Dtos.GroupBy(x => x.Username).Any(x => x.Count() > 1))
                throw new ConstraintException(ConstraintValidationResult.InValidResult("用户名必须唯一"));
            base.Handle(command);
        }
    }
}
