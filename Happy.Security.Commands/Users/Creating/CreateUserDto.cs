/*
 * Plain username and password for one user to create.
 */
namespace Happy.Security.Commands.Users.Creating
{
    public class CreateUserDto
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
