/*
 * Rejects a user whose username exactly matches that of any user the repository returns, by
 * throwing ConstraintException. Otherwise DoValidate returns normally. A user already stored is
 * matched against itself as well.
 */
using System.Linq;
using Happy.DesignByContract;
using Happy.Domain.Constraints;

namespace Happy.Security.Domain.Aggregates.Users.Constraints
{
    public class UsernameMustBeUnique : IUsernameMustBeUnique
    {
        private readonly IUserRepository _repository;

        public UsernameMustBeUnique(IUserRepository repository)
        {
            Check.RequireNotNull(repository, "repository");
            _repository = repository;
        }

        public void DoValidate(User item)
        {
            if (_repository.GetAll().Any(x => x.Username == item.Username))
                throw new ConstraintException(ConstraintValidationResult.InValidResult("用户名必须唯一"));
        }
    }
}
