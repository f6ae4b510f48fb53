namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// Carries a user's public identity fields and global admin flag, without passwords or invite
    /// data.
    /// </summary>
    public class UserDTO
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Name { get; set; }

        public string Surname { get; set; }

        public string Email { get; set; }

        public bool IsGlobalAdmin { get; set; }
    }
}
