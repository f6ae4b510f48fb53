/*
 * Request body with a task, its project and a TaskStateId; SprintId alone is nullable and may be
 * left unset.
 */
namespace TaskManager.API.Shared.REQMs
{
    public class UpdateTaskSprintREQM
    {
        public int TaskId { get; set; }

        public int TaskStateId { get; set; }

        public int? SprintId { get; set; }

        public int ProjectId { get; set; }
    }
}
