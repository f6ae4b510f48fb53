/*
 * Holds the chosen project and sprint ids alongside the inherited page state.
 */
namespace TaskManager.API.Shared.DTO
{
    using TaskManager.API.Shared.Infrastructure;

    public class AgileBoardState : PageStateBase
    {
        public int ProjectId { get; set; }
        public int SprintId { get; set; }
    }
}
