/*
 * Holds one task as flat data, naming each related record by integer id rather than by object.
 * Project and submitter are plain ints, while most other links are nullable, so a task can lack a
 * module, fixer, version and so on. ToTaskDetailedViewModel copies these fields into the validated
 * view model.
 */
using System;

namespace TaskManager.API.Shared.DTO
{
    public class TaskDetailed
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int ProjectId { get; set; }
        public int? ModuleId { get; set; }
        public int SubmitterId { get; set; }
        public int? PriorityId { get; set; }
        public int? TypeId { get; set; }
        public int? StateId { get; set; }
        public int? FixerId { get; set; }
        public int? TesterId { get; set; }
        public int? FoundInVersionId { get; set; }
        public int? TargetVersionId { get; set; }
        public int? RequestedByCustomerId { get; set; }
        public string SpentTime { get; set; }
        public int? FoundInSiteId { get; set; }
        public int? SprintId { get; set; }
        public int? ResolutionId { get; set; }
        public int? DepartmentId { get; set; }
        public bool ShowInVerContent { get; set; }
        public DateTime? TargetDate { get; set; }
        public int? VersionId { get; set; }

        /// <summary>
        /// Nullable here; ToTaskDetailedViewModel turns a null in either flag into false.
        /// </summary>
        public bool? IsApprovalNeeded { get; set; }
        public bool? Approved { get; set; }

        public int? PricingMethodId { get; set; }
        public bool? InvoiceIssued { get; set; }
        public decimal? HourlyRate { get; set; }
        public bool? HourlyReportCompleted { get; set; }
        /// <summary>
        /// Not nullable, so an unset value is DateTime.MinValue, and the mapped view model receives
        /// that value instead of its own DateTime.Now default.
        /// </summary>
        public DateTime SubmitTime { get; set; }
    }
}
