using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// Flat row pairing a task's display fields with one of its comments. Because the key is
    /// CommentId rather than the task Id, rows are told apart by comment, and the same task can
    /// appear in several rows.
    /// </summary>
    public class WaitListTaskDto
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }

        public string Title { get; set; }
        public string Priority { get; set; }
        public string State { get; set; }
        public string Type { get; set; }
        public string Module { get; set; }
        public string TargetVersion { get; set; }
        public string RequestedByCustomer { get; set; }

        /// <summary>
        /// CommentSubmitter is who wrote the comment, not who submitted the task.
        /// </summary>
        public string CommentSubmitter { get; set; }

        public string ProjectName { get; set; }

        public int ProjectId { get; set; }

        public string Resolution { get; set; }

        [Key]
        public int CommentId { get; set; }

        public string Text { get; set; }

        public bool? IsApprovalNeeded { get; set; }

        public bool? Approved { get; set; }

        /// <summary>
        /// Nullable int like in TaskDTO, not a bool.
        /// </summary>
        public int? IsPricingNeeded { get; set; }
    }
}
