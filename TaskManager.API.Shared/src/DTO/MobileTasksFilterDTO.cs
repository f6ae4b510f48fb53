/*
 * Bundles a text criteria with user, project and state ids for a task filter.
 */
namespace TaskManager.API.Shared.DTO
{
    public class MobileTasksFilterDTO
    {
        public string  Criteria { get; set; }
        public int   UserId { get; set; }
        public int   ProjectId { get; set; }
        public int   StateId { get; set; }
    }
}
