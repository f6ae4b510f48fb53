using System;

namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// Presents a task with related records as text labels instead of the ids TaskDetailedDTO
    /// holds, plus recipient fields. IdInProject and ProjectId are nullable here, unlike in
    /// TaskDetailedDTO, so a view can exist before the task has them.
    /// </summary>
    public class TaskViewModel
    {
        public int Id { get; set; }

        /// <summary>
        /// SendTo and SendToIds are both plain strings; the code sets no format for either.
        /// </summary>
        public string SendTo { get; set; }

        public string SendToIds { get; set; }

        public int? IdInProject { get; set; }

        public int? ProjectId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public TimeSpan? SpentTime { get; set; }

        public string Priority { get; set; }

        public string State { get; set; }

        public string Module { get; set; }

        public string TargetVersion { get; set; }

        public string FoundInVersion { get; set; }

        public string RequestedByCustomer { get; set; }

        public string Submitter { get; set; }

        public string Fixer { get; set; }

        public string Tester { get; set; }

        public string ProjectName { get; set; }

        public string TaskType { get; set; }

        /// <summary>
        /// TargetSite and FoundInSite are text labels, like the other related values here.
        /// </summary>
        public string TargetSite { get; set; }
        public string FoundInSite { get; set; }
    }

}
