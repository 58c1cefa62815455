/*
 * Immutable outcome of a constraint check, a validity flag plus a message.
 */
namespace Happy.Domain.Constraints
{
    /// <summary>
    /// 约束的验证结果。
    /// </summary>
    public sealed class ConstraintValidationResult
    {
        private ConstraintValidationResult(bool isValid, string message)
        {
            IsValid = isValid;
            Message = message;
        }

        public bool IsValid { get; private set; }

        public string Message { get; private set; }

        /// <summary>
        /// The class offers only this factory, so every result it creates has IsValid false and
        /// carries the given message.
        /// </summary>
        public static ConstraintValidationResult InValidResult(string message)
        {
            return new ConstraintValidationResult(false, message);
        }
    }
}
