/*
 * Response body holding one task with each reference given both as an id and as a display name,
 * such as ModuleId with ModuleName. It covers the fields of UpdateTaskREQM and adds ones the
 * request lacks, such as Id, IdInProject, SubmitterId, Approved and SubmitTime. The request's
 * TargetSites list appears here only as a single TargetSiteId and name, and the request's other id
 * lists have no counterpart.
 */
using System;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.RESMs.Tasks
{
    public class FullTaskRESM
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }
		public string Title { get; set; }
        public string Description { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        /// <summary>
        /// Unlike the request, reference ids here are non-nullable ints, so a reference that was
        /// never set reads as 0 rather than null; check for 0 before treating one as a real id.
        /// </summary>
        public int ModuleId { get; set; }
        public string ModuleName { get; set; }
        public int SubmitterId { get; set; }
        public string SubmitterName { get; set; }
        public int PriorityId { get; set; }
        public string PriorityName { get; set; }
        public int TypeId { get; set; }
        public string TypeName { get; set; }
        public bool IsApprovalNeeded { get; set; }
        public bool Approved { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
        public int FixerId { get; set; }
        public string FixerName { get; set; }
        public int TesterId { get; set; }
        public string TesterName { get; set; }
        public int FoundInVersionId { get; set; }
        public string FoundInVersionName { get; set; }
        public int TargetVersionId { get; set; }
        public string TargetVersionName { get; set; }
        public int RequestedByCustomerId { get; set; }
        public string RequestedByCustomerName { get; set; }
        public int FoundInSiteId { get; set; }
        public string FoundInSiteName { get; set; }
        public int TargetSiteId { get; set; }
        public string TargetSiteName { get; set; }
        public int SprintId { get; set; }
        public string SprintName { get; set; }
        public bool ShowInVerContent { get; set; }
        /// <summary>
        /// SubmitTime and TargetDate are the only dates in this type, and both are nullable.
        /// </summary>
        public DateTime? SubmitTime { get; set; }
        public int ResolutionId { get; set; }
        public string ResolutionName { get; set; }
        public int DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public DateTime? TargetDate { get; set; }
        public int VersionId { get; set; }
        public string VersionName { get; set; }
        public int PricingMethodId { get; set; }
        public string PricingMethodName { get; set; }
        public int ContactId { get; set; }
        public string ContactName { get; set; }
        public bool InvoiceIssued { get; set; }
        /// <summary>
        /// HourlyRate stays a nullable decimal, unlike the ids, so an absent rate is null rather
        /// than 0.
        /// </summary>
        public decimal? HourlyRate { get; set; }
        public bool HourlyReportCompleted { get; set; }
    }
}
