/*
 * Request body naming one task by TaskId together with a ProjectId.
 */
namespace TaskManager.API.Shared.REQMs
{
    public class RemoveTaskREQM
    {
        public int TaskId { get; set; }

        public int ProjectId { get; set; }
    }
}
