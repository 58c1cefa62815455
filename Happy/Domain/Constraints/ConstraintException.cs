/*
 * Domain exception for a failed constraint, taking its message from the validation result that
 * Result keeps; a null result throws NullReferenceException before construction finishes.
 */
namespace Happy.Domain.Constraints
{
    /// <summary>
    /// 违反约束。
    /// </summary>
    public class ConstraintException : DomainException
    {
        public ConstraintException(ConstraintValidationResult result)
            : base(result.Message)
        {
            Result = result;
        }

        public ConstraintValidationResult Result { get; private set; }
    }
}
