/*
 * Response body returning both a task's Id and its IdInProject.
 */
namespace TaskManager.API.Shared.RESMs.Tasks
{
    public class UpdateTaskRESM
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }
    }
}
