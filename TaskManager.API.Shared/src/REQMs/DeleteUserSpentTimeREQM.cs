/*
 * Request body that identifies one spent-time entry only by its SpentTimeId.
 */
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.REQMs
{
    public class DeleteUserSpentTimeREQM
    {
        public int SpentTimeId { get; set; }
    }
}
