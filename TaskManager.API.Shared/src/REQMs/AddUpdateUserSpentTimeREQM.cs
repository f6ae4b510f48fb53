/*
 * Request body for adding or changing a user's spent-time entry. Every id and both times are
 * nullable, so a client can leave any of them unset.
 */
using System;

namespace TaskManager.API.Shared.REQMs
{
    public class AddUpdateUserSpentTimeREQM
    {
        public int? SpentTimeId { get; set; }
        public int? TaskId { get; set; }
        public int? CustomerId { get; set; }
        public int? ModuleId { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public bool Billable { get; set; }
        public string Comment { get; set; }
    }
}
