/*
 * Holds only a user id.
 */
namespace TaskManager.API.Shared.DTO
{
    public class UserVM
    {
        public int UserId { get; set; }
    }
}
