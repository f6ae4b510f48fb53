using System;

namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// Records one span of a user's time, optionally tied to a task, project, module or customer,
    /// with billing and comment info.
    /// </summary>
    public class UserSpentTime
    {
        public int Id { get; set; }

        public int? TaskId { get; set; }

        public int? IdInProject { get; set; }

        public int? ProjectId { get; set; }

        public int? ModuleId { get; set; }

        public int? CustomerId { get; set; }

        /// <summary>
        /// UserId is required as a value type; every other link is nullable.
        /// </summary>
        public int UserId { get; set; }

        public DateTime Start { get; set; }

        /// <summary>
        /// Stop may be null while Start is always set, so an entry can lack an end time.
        /// </summary>
        public DateTime? Stop { get; set; }

        public bool Billable { get; set; }

        public string Comment { get; set; }

        public string Username { get; set; }


    }
}
