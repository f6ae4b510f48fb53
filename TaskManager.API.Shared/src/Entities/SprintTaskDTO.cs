/*
 * Flattened task row for sprint views. Priority, state, type, module, fixer, site, project and
 * submitter names arrive as strings beside ids for state, project, submitter, versions and pricing
 * method, together with flags for approval, awaited reply and pricing.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace TaskManager.API.Shared.Entities
{
    public class SprintTaskDTO
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }
        public string Title { get; set; }
        public string Priority { get; set; }
        public int StateId { get; set; }
        public string Module { get; set; }
        public string Fixer { get; set; }
        public string SiteName { get; set; }
        public string ProjectName { get; set; }
        public string StateName { get; set; }
        public string TypeName { get; set; }
        public int ProjectId { get; set; }
        /// <summary>
        /// EF Core skips this property when mapping, so query results leave it false until code
        /// sets it.
        /// </summary>
        [NotMapped]
        public bool IsBacklog { get; set; }
        public int SubmitterId { get; set; }
        public int? TargetVersionId { get; set; }
        public int? VersionId { get; set; }
        public bool TargetSiteContains { get; set; }
        public string Submitter { get; set; }
        public string RequestedByCustomer { get; set; }
        public int? PricingMethodId { get; set; }
        public bool? HourlyReportCompleted { get; set; }
        public bool ReplyAwaited { get; set; }
        public bool? IsApprovalNeeded { get; set; }
        public bool? Approved { get; set; }
        public int? IsPricingNeeded { get; set; }
    }
}
