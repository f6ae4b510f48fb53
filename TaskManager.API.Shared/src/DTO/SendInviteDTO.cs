/*
 * An invitation's data: the invitee's email and names, an optional organization id, owner and
 * project ids, and a temporary password.
 */
namespace TaskManager.API.Shared.DTO
{
    public class SendInviteDTO
    {
        public string Email { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public int? OrganizationId { get; set; }
        public int OwnerId { get; set; }
        public int ProjectId { get; set; }
        public string TempPass { get; set; }
    }
}
