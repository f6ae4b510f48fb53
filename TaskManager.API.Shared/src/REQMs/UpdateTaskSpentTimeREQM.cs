/*
 * Request body carrying a SpentTime entity and a project id held in the property ProjecId.
 */
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.REQMs
{
    public class UpdateTaskSpentTimeREQM
    {
        public SpentTime SpentTime { get; set; }

        public int ProjecId { get; set; }
    }
}
