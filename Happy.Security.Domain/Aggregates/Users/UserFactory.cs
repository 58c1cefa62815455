/*
 * Builds a user after checks in a fixed order: username length first, then password length, then
 * uniqueness. The password is hashed before the uniqueness check runs. The returned user has not
 * been added to any repository.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Happy.DesignByContract;
using Happy.Domain;
using Happy.Security.Domain.Aggregates.Users.Constraints;

namespace Happy.Security.Domain.Aggregates.Users
{
    /// <summary>
    /// 用户工厂：用户名至少3个字符，密码至少6个字符，用户名必须唯一；密码加密保存。
    /// </summary>
    public class UserFactory
    {
        private const int CONST_MinUsernameLength = 3;
        private const int CONST_MinPasswordLength = 6;
        private readonly IUsernameMustBeUnique _usernameMustBeUnique;

        public UserFactory(IUsernameMustBeUnique usernameMustBeUnique)
        {
            Check.RequireNotNull(usernameMustBeUnique, "usernameMustBeUnique");
            _usernameMustBeUnique = usernameMustBeUnique;
        }

        public User Create(string username, string password)
        {
            // Lengths count UTF-16 characters: "ab" (2) fails, "abc" (3) passes, and null fails in
            // the same way as too short.
            if (username == null || username.Length < CONST_MinUsernameLength)
                throw new DomainException(string.Format("用户名至少需要{0}个字符。", CONST_MinUsernameLength));
            if (password == null || password.Length < CONST_MinPasswordLength)
                throw new DomainException(string.Format("密码至少需要{0}个字符。", CONST_MinPasswordLength));

            var user = new User { Username = username, EncryptedPassword = Encrypt(password) };
            // A name already taken throws the constraint's ConstraintException.
            _usernameMustBeUnique.DoValidate(user);
            return user;
        }

        private static string Encrypt(string password)
        {
            using (var sha = SHA256.Create())
            {
                // SHA-256 of the UTF-8 bytes, Base64-encoded, is always 44 characters long. The
                // same password always gives the same stored value.
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }
    }
}
