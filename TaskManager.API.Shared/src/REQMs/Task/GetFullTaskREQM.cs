/*
 * Request body that names a task by its IdInProject together with the ProjectId.
 */
namespace TaskManager.API.Shared.REQMs.Task
{
    public class GetFullTaskREQM
	{
        public int IdInProject { get; set; }

        public int ProjectId { get; set; }
    }
}
