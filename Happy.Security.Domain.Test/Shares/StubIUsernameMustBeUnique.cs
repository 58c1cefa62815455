using System;

namespace Happy.Security.Domain.Aggregates.Users.Constraints.Fakes
{
    /// <summary>
    /// Hand-written test double of IUsernameMustBeUnique: DoValidate calls DoValidateUser when it is
    /// set, and otherwise accepts every user.
    /// </summary>
    public sealed class StubIUsernameMustBeUnique : IUsernameMustBeUnique
    {
        public Action<User> DoValidateUser { get; set; }

        public void DoValidate(User item)
        {
            if (DoValidateUser != null) DoValidateUser(item);
        }
    }
}
