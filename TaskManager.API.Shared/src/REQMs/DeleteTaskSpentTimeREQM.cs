/*
 * Request body naming a spent-time entry by SpentTimeId, sent with a TaskId and a ProjectId.
 */
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.REQMs
{
    public class DeleteTaskSpentTimeREQM
    {
        public int SpentTimeId { get; set; }
        public int TaskId { get; set; }

        public int ProjectId { get; set; }
    }
}
