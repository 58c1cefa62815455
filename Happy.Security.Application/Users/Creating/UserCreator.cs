/*
 * Adapts UserFactory to the IAggregateRootCreator contract, building each User from only the
 * Username and Password of a CreateUserDto; CreateUserCommandHandler takes a UserCreator and
 * passes it to its base handler.
 */
using Happy.Application.Creating;
using Happy.DesignByContract;
using Happy.Security.Commands.Users.Creating;
using Happy.Security.Domain.Aggregates.Users;

namespace Happy.Security.Application.Users.Creating
{
    public sealed class UserCreator : IAggregateRootCreator<CreateUserDto, User>
    {
        private readonly UserFactory _userFactory;

        public UserCreator(UserFactory userFactory)
        {
            Check.RequireNotNull(userFactory, nameof(userFactory));

            _userFactory = userFactory;
        }

        public User Create(CreateUserDto viewModel)
        {
            return _userFactory.Create(viewModel.Username, viewModel.Password);
        }
    }
}
