/*
 * Describes a task as an editable form model whose validation attributes decide which fields must
 * be set, several of them depending on the task's state or pricing method. Beyond the flat fields
 * copied from TaskDetailed, it holds lists of sub-systems, target sites, fixers, customer
 * departments, files, spent times, customers and comments, each starting empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.EnumModels;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Shared.DTO
{
    public class TaskDetailedViewModel
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }

        /// <summary>
        /// With default settings, Required rejects null, empty and whitespace-only titles.
        /// </summary>
        [Required]
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Not filled by ToTaskDetailedViewModel, so a mapped model leaves it null.
        /// </summary>
        public string DescriptionRaw { get; set; }
        /// <summary>
        /// Required never fails on a non-nullable int, so the Range check does the work: the
        /// default 0 falls below 1 and reports Select Project.
        /// </summary>
        [Required(ErrorMessage = "Select Project")]
        [Range(1, int.MaxValue, ErrorMessage = "Select Project")]
        public int ProjectId { get; set; }
        /// <summary>
        /// On nullable ints, Required fails only for null, so 0 passes here and for Type, State and
        /// Department too.
        /// </summary>
        [Required(ErrorMessage = "The Module field is required")]
        public int? ModuleId { get; set; }
        public int SubmitterId { get; set; }
        /// <summary>
        /// A new model starts at 4; Required fails only if this is set to null, as mapping a task
        /// without a priority does.
        /// </summary>
        [Required(ErrorMessage = "The Priority field is required")]
        public int? PriorityId { get; set; } = 4;
        [Required(ErrorMessage = "The Type field is required")]
        public int? TypeId { get; set; }
        public bool IsApprovalNeeded { get; set; } = false;
        public bool Approved { get; set; } = false;
        [Required(ErrorMessage = "The State field is required")]
        public int? StateId { get; set; }
        public int? FixerId { get; set; }
        public int? TesterId { get; set; }
        public int? FoundInVersionId { get; set; }
        public int? TargetVersionId { get; set; }
        public int? RequestedByCustomerId { get; set; }
        public int? FoundInSiteId { get; set; }
        /// <summary>
        /// RequiredIf ties this check to StateId holding the Closed state value.
        /// </summary>
        [RequiredIf("StateId", (int)TaskStateEnum.State.Closed, ErrorMessage = "The Sprint required if state Closed")]
        public int? SprintId { get; set; }
        public int? ContactId { get; set; }
        /// <summary>
        /// Two attributes, one per state, cover both Fixed and Closed with one shared message.
        /// </summary>
        [RequiredIf("StateId", (int)TaskStateEnum.State.Fixed, ErrorMessage = "Resolution required if state Fixed or Closed")]
        [RequiredIf("StateId", (int)TaskStateEnum.State.Closed, ErrorMessage = "Resolution required if state Fixed or Closed")]
        public int? ResolutionId { get; set; }
        public bool ShowInVerContent { get; set; }
        public DateTime? TargetDate { get; set; }
        [RequiredIf("StateId", (int)TaskStateEnum.State.Closed, ErrorMessage = "Version required if state Closed")]
        public int? VersionId { get; set; }
        [Required(ErrorMessage = "The Department field is required")]
        public int? DepartmentId { get; set; }

        // Billing Information

        public int? PricingMethodId { get; set; }
        public bool? InvoiceIssued { get; set; }
        public decimal? HourlyRate { get; set; }
        /// <summary>
        /// The condition pairs two checks at once: StateId at Fixed and PricingMethodId at
        /// TimeByStaff.
        /// </summary>
        [RequiredIfBothValuesMatch("StateId", (int)TaskStateEnum.State.Fixed, "PricingMethodId", 
            (int)PricingMethodTypeEnum.MethodEnum.TimeByStaff, ErrorMessage = "Please complete the work time report")]
        public bool? HourlyReportCompleted { get; set; }
        /// <summary>
        /// Starts as "?" rather than a number; mapping from TaskDetailed overwrites it, null
        /// included.
        /// </summary>
        public string SpentTime { get; set; } = "?";
        /// <summary>
        /// DateTime.Now is read on each construction, giving the local creation time unless a
        /// mapped task supplies its own.
        /// </summary>
        public DateTime SubmitTime { get; set; } = DateTime.Now;

        public List<IdNameDTO> SubSystems { get; set; } = new List<IdNameDTO>();
        [RequiredIf("StateId", (int)TaskStateEnum.State.Closed,ErrorMessage = "Target Sites required if state Closed")]
        public List<Site> TargetSites { get; set; } = new List<Site>();
        public List<IdNameDTO> SubFixers { get; set; } = new List<IdNameDTO>();

        /// <summary>
        /// The default empty list is what this attribute, per its message, rejects until a customer
        /// department is added.
        /// </summary>
        [ListHasValue(ErrorMessage = "Requires at least one Customer department")]
        public List<IdNameDTO> CustomerDepartments { get; set; } = new List<IdNameDTO>();
        /// <summary>
        /// ToTaskDetailedViewModel fills none of these lists, so they stay empty after mapping.
        /// </summary>
        public List<FileModel> Files { get; set; } = new List<FileModel>();
        public List<SpentTime> SpentTimes { get; set; } = new List<SpentTime>();
        public List<IdNameDTO> ShowToCustomers { get; set; } = new List<IdNameDTO>();
        public List<Comment> Comments { get; set; } = new List<Comment>();
    }
}
