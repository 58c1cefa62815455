/*
 * User repository that can be built only over a TestUnitOfWork.
 */
namespace Happy.Data.EntityFramework.Test.Shares
{
    public sealed class UserRepository : Repository<User>
    {
        public UserRepository(TestUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }
    }
}
