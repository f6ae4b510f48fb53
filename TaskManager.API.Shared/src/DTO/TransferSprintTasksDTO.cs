/*
 * Holds the source and target sprint ids for a task move, plus an optional project.
 */
namespace TaskManager.API.Shared.DTO
{
    public class TransferSprintTasksDTO
    {
        public int OldSprintId { get; set; }
        public int NewSprintId { get; set; }
        public int? ProjectId { get; set; }
    }
}
