/*
 * Request body carrying every editable field of a task: nullable ids for single references, plain
 * bools for flags, and id lists for multi-valued links. A nullable reference can be left unset,
 * which is distinct from sending an id.
 */
using System.Collections.Generic;

namespace TaskManager.API.Shared.REQMs.Task
{
    public class UpdateTaskREQM
	{
		public int? Id { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public string DescriptionClearedText { get; set; }

		public int? ProjectId { get; set; }

		public int? ModuleId { get; set; }

		public int? PriorityId { get; set; }

		public int? TypeId { get; set; }

		public int? StateId { get; set; }

		public int? FixerId { get; set; }

		public int? TesterId { get; set; }

		public int? FoundInVersionId { get; set; }

		public int? TargetVersionId { get; set; }

		public int? RequestedByCustomerId { get; set; }

		public int? FoundInSiteId { get; set; }

		public int? SprintId { get; set; }

		/// <summary>
		/// Non-nullable bools default to false when a sender omits them, so an omitted flag cannot
		/// be told apart from an explicit false.
		/// </summary>
		public bool ShowInVerContent { get; set; }

		public int? ContactId { get; set; }

		public int? ResolutionId { get; set; }

		public System.DateTime? TargetDate { get; set; }

		public int? VersionId { get; set; }

		public int? DepartmentId { get; set; }

        /// <summary>
        /// These five id lists start empty, not null, so readers can iterate them without a null
        /// check unless null is assigned.
        /// </summary>
        public List<int> ShowToCustomers { get; set; } = new List<int>();

        public List<int> SubSystems { get; set; } = new List<int>();

        public List<int> CustomerDepartments { get; set; } = new List<int>();

        public List<int> SubFixers { get; set; } = new List<int>();

        public List<int> TargetSites { get; set; } = new List<int>();

        public int? PricingMethodId { get; set; }

        /// <summary>
        /// A nullable decimal lets the rate be absent and holds base-10 values without binary
        /// rounding.
        /// </summary>
        public decimal? HourlyRate { get; set; }

        public bool IsApprovalNeeded { get; set; }

        public bool HourlyReportCompleted { get; set; }

        public bool InvoiceIssued { get; set; }
    }
}
