/*
 * Rule over items of type T that reports a breach by throwing, not by returning a value.
 */
namespace Happy.Domain.Constraints
{
    /// <summary>
    /// 业务约束（按约定注册：类名前加I的接口）；不满足时DoValidate抛出ConstraintException。
    /// </summary>
    public interface IConstraint<T>
    {
        void DoValidate(T item);
    }
}
