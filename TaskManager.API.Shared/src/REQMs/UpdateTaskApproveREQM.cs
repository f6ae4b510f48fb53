/*
 * Request body setting an IsApproved flag on the task named by TaskId and ProjectId.
 */
namespace TaskManager.API.Shared.REQMs
{
    public class UpdateTaskApproveREQM
    {
        public int TaskId { get; set; }

        public bool IsApproved { get; set; }

        public int ProjectId { get; set; }
    }
}
