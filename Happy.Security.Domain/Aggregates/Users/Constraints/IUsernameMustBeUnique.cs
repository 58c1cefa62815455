using Happy.Domain.Constraints;

namespace Happy.Security.Domain.Aggregates.Users.Constraints
{
    /// <summary>
    /// 用户名必须唯一。
    /// </summary>
    public interface IUsernameMustBeUnique : IConstraint<User>
    {
    }
}
