/*
 * Request body carrying a whole SprintTaskDTO together with a StateId.
 */
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.REQMs
{
    public class UpdateTaskStateREQM
    {
        public SprintTaskDTO Task { get; set; }

        public int StateId { get; set; }
    }
}
