/*
 * Request body carrying a SpentTime entity together with a ProjectId.
 */
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.REQMs
{
    public class AddTaskSpentTimeREQM
    {
        public SpentTime SpentTime { get; set; }

        public int ProjectId { get; set; }
    }
}
