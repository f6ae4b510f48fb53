/*
 * Carries the email, password and Firebase token sent at login.
 */
namespace TaskManager.API.Shared.DTO
{
    public class LoginDTO
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string FirebaseToken { get; set; }
    }
}
