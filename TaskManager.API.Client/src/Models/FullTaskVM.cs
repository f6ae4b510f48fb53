/*
 * Holds one task as flat pairs of an id and a display name for each related item, and also exposes
 * each pair as a single object. That object's getter builds a fresh instance from the two flat
 * properties, and its setter splits an incoming object back into them. The flat pair is the only
 * stored state and the composite properties are views over it, so code may read or write through
 * either side and both stay in step. Most related items are optional, with a nullable id, but the
 * project id is not nullable. The members at the end are plain values with no paired view.
 */
using TaskManager.API.Shared;
using TaskManager.API.Shared.Entities;
using System;

namespace TaskManager.API.Client.Models
{
    /// <summary>
    /// A composite getter returns a new object on every read, so changing that object's Id or Name
    /// does not change this task. To update a pair, assign the whole object back through the
    /// setter.
    /// </summary>
    public class FullTaskVM
    {
        public int Id { get; set; }
        /// <summary>
        /// Id and IdInProject are stored independently, and nothing shown here derives one from the
        /// other.
        /// </summary>
        public int IdInProject { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        /// <summary>
        /// Always returns an object, even when ProjectId is 0 and ProjectName is null, because the
        /// project id is not nullable.
        /// </summary>
        public IdNameDTO Project
        {
            get => new IdNameDTO (ProjectId, ProjectName);
            set
            {
                // The setter reads value without a null-conditional, so assigning null here throws
                // NullReferenceException instead of clearing the project.
                ProjectId = value.Id;
                ProjectName = value.Name;
            }
        }
        public int? PriorityId { get; set; }
        public string PriorityName { get; set; }
        /// <summary>
        /// The id alone decides presence. With PriorityId 3 and PriorityName "High" the getter
        /// returns (3, "High"), but with PriorityId null it returns null even if PriorityName still
        /// holds text. The same rule applies to every nullable pair below.
        /// </summary>
        public IdNameDTO Priority
        {
            get => PriorityId.HasValue ? new IdNameDTO(PriorityId.Value, PriorityName) : null;
            set
            {
                // Assigning null sets both the id and the name to null, so no stale name survives
                // a cleared priority. Every nullable composite setter below behaves the same way.
                PriorityId = value?.Id;
                PriorityName = value?.Name;
            }
        }
        public int? TypeId { get; set; }
        public string TypeName { get; set; }
        public IdNameDTO Type
        {
            get => TypeId.HasValue ? new IdNameDTO(TypeId.Value, TypeName) : null;
            set
            {
                TypeId = value?.Id;
                TypeName = value?.Name;
            }
        }
        public int? SubmitterId { get; set; }
        public string SubmitterName { get; set; }
        public IdNameDTO Submitter
        {
            get => SubmitterId.HasValue ? new IdNameDTO(SubmitterId.Value, SubmitterName) : null;
            set
            {
                SubmitterId = value?.Id;
                SubmitterName = value?.Name;
            }
        }
        public int? StateId { get; set; }
        public string StateName { get; set; }
        public IdNameDTO State
        {
            get => StateId.HasValue ? new IdNameDTO(StateId.Value, StateName) : null;
            set
            {
                StateId = value?.Id;
                StateName = value?.Name;
            }
        }
        public int? FixerId { get; set; }
        public string FixerName { get; set; }
        public IdNameDTO Fixer
        {
            get => FixerId.HasValue ? new IdNameDTO(FixerId.Value, FixerName) : null;
            set
            {
                FixerId = value?.Id;
                FixerName = value?.Name;
            }
        }
        public int? TesterId { get; set; }
        public string TesterName { get; set; }
        public IdNameDTO Tester
        {
            get => TesterId.HasValue ? new IdNameDTO(TesterId.Value, TesterName) : null;
            set
            {
                TesterId = value?.Id;
                TesterName = value?.Name;
            }
        }
        public int? ResolutionId { get; set; }
        public string ResolutionName { get; set; }
        public IdNameDTO Resolution
        {
            get => ResolutionId.HasValue ? new IdNameDTO(ResolutionId.Value, ResolutionName) : null;
            set
            {
                ResolutionId = value?.Id;
                ResolutionName = value?.Name;
            }
        }
        public int? ModuleId { get; set; }
        public string ModuleName { get; set; }
        public IdNameDTO Module
        {
            get => ModuleId.HasValue ? new IdNameDTO(ModuleId.Value, ModuleName) : null;
            set
            {
                ModuleId = value?.Id;
                ModuleName = value?.Name;
            }
        }
        public int? DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public IdNameDTO Department
        {
            get => DepartmentId.HasValue ? new IdNameDTO(DepartmentId.Value, DepartmentName) : null;
            set
            {
                DepartmentId = value?.Id;
                DepartmentName = value?.Name;
            }
        }
        public int? VersionId { get; set; }
        public string VersionName { get; set; }
        public IdNameDTO Version
        {
            get => VersionId.HasValue ? new IdNameDTO(VersionId.Value, VersionName) : null;
            set
            {
                VersionId = value?.Id;
                VersionName = value?.Name;
            }
        }
        public int? FoundInVersionId { get; set; }
        public string FoundInVersionName { get; set; }
        public IdNameDTO FoundInVersion
        {
            get => FoundInVersionId.HasValue ? new IdNameDTO(FoundInVersionId.Value, FoundInVersionName) : null;
            set
            {
                FoundInVersionId = value?.Id;
                FoundInVersionName = value?.Name;
            }
        }
        public int? TargetVersionId { get; set; }
        public string TargetVersionName { get; set; }
        public IdNameDTO TargetVersion
        {
            get => TargetVersionId.HasValue ? new IdNameDTO(TargetVersionId.Value, TargetVersionName) : null;
            set
            {
                TargetVersionId = value?.Id;
                TargetVersionName = value?.Name;
            }
        }
        public int? FoundInSiteId { get; set; }
        public string FoundInSiteName { get; set; }
        /// <summary>
        /// Follows the same id-and-name pattern as the others, but the view type is Site, built
        /// from the id and name through its two-argument constructor instead of IdNameDTO.
        /// </summary>
        public Site FoundInSite
        {
            get => FoundInSiteId.HasValue ? new Site(FoundInSiteId.Value, FoundInSiteName) : null;
            set
            {
                FoundInSiteId = value?.Id;
                FoundInSiteName = value?.Name;
            }
        }
        public int? RequestedByCustomerId { get; set; }
        public string RequestedByCustomerName { get; set; }
        public IdNameDTO RequestedByCustomer
        {
            get => RequestedByCustomerId.HasValue ? new IdNameDTO(RequestedByCustomerId.Value, RequestedByCustomerName) : null;
            set
            {
                RequestedByCustomerId = value?.Id;
                RequestedByCustomerName = value?.Name;
            }
        }
        public int? ContactId { get; set; }
        public string ContactName { get; set; }
        public IdNameDTO Contact
        {
            get => ContactId.HasValue ? new IdNameDTO(ContactId.Value, ContactName) : null;
            set
            {
                ContactId = value?.Id;
                ContactName = value?.Name;
            }
        }
        public int? SprintId { get; set; }
        public string SprintName { get; set; }
        public IdNameDTO Sprint
        {
            get => SprintId.HasValue ? new IdNameDTO(SprintId.Value, SprintName) : null;
            set
            {
                SprintId = value?.Id;
                SprintName = value?.Name;
            }
        }
        public int? PricingMethodId { get; set; }
        public string PricingMethodName { get; set; }
        public IdNameDTO PricingMethod
        {
            get => PricingMethodId.HasValue ? new IdNameDTO(PricingMethodId.Value, PricingMethodName) : null;
            set
            {
                PricingMethodId = value?.Id;
                PricingMethodName = value?.Name;
            }
        }
        /// <summary>
        /// From here on the values are stored directly and have no composite view.
        /// </summary>
        public bool InvoiceIssued { get; set; }
        /// <summary>
        /// Nullable, so a missing rate stays distinct from a rate of zero.
        /// </summary>
        public decimal? HourlyRate { get; set; }
        public bool ShowInVerContent { get; set; }
        public bool HourlyReportCompleted { get; set; }
        /// <summary>
        /// Both times are nullable, so an unset time stays null rather than taking a default date.
        /// </summary>
        public DateTime? SubmitTime { get; set; }
        public DateTime? TargetDate { get; set; }
        public bool IsApprovalNeeded { get; set; }
        public bool Approved { get; set; }
    }
}
