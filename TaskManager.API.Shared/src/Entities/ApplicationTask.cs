/*
 * Task entity in which each relation is a foreign-key id paired with its navigation property, so
 * EF Core's naming convention links SubmitterId to Submitter and so on. Non-nullable ids (project,
 * submitter, priority, type, state) are required relations, while nullable ones are optional and
 * may stay unset.
 */
using System;

namespace TaskManager.API.Shared.Entities
{
    public class ApplicationTask
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        public int ProjectId { get; set; }
        public Project Project { get; set; }

        public int? ModuleId { get; set; }
        public Module Module { get; set; }

        public int SubmitterId { get; set; }
        public User Submitter { get; set; }


        public int PriorityId { get; set; }
        public TaskPriority Priority { get; set; }

        public int TypeId { get; set; }
        public TaskType Type { get; set; }


        public int StateId { get; set; }
        public TaskState State { get; set; }


        /// <summary>
        /// Fixer, Tester, Submitter and Contact all reference User, each through its own id column,
        /// so one user can hold several roles on a task.
        /// </summary>
        public int? FixerId { get; set; }
        public User Fixer { get; set; }

        public int? TesterId { get; set; }
        public User Tester { get; set; }


        public int? FoundInVersionId { get; set; }
        public Version FoundInVersion { get; set; }

        public int? TargetVersionId { get; set; }
        public Version TargetVersion { get; set; }

        public int? RequestedByCustomerId { get; set; }
        public Organization RequestedByCustomer { get; set; }

        /// <summary>
        /// Held as a TimeSpan here, while ReportDTO carries spent time as whole minutes.
        /// </summary>
        public TimeSpan? SpentTime { get; set; }
        public int? FoundInSiteId { get; set; }
        public Site FoundInSite { get; set; }

        public int? TargetSiteId { get; set; }
        public Site TargetSite { get; set; }

        public int? SprintId { get; set; }
        public Sprint Sprint { get; set; }

        public bool ShowInVerContent { get; set; }

        public DateTime SubmitTime { get; set; }

        public int? ContactId { get; set; }
        public User Contact { get; set; }
    }

}
