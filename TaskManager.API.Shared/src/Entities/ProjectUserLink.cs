/*
 * Join row linking a project to an optional user, with navigations to both.
 */
namespace TaskManager.API.Shared.Entities
{
    public class ProjectUserLink
    {
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public Project Project { get; set; }
        public int? UserId { get; set; }
        public User User { get; set; }
    }
}
