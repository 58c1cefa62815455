/*
 * Builds a query specification matching users whose username equals the given name.
 */
namespace Happy.Security.Queries.Users {
    using Happy.Queries;
    using Happy.Specifications;

    public static class UserQuerySpecification {
        public static QuerySpecification<User> FindByName(string username) {
            return new DirectSpecification<User>(user => user.Username == username);
        }
    }
}
