/*
 * Flat report row for spent time on a task: project, task title, module, type, customer, fixer and
 * resolution names, with time, rate, sum, date range and billing flags.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TaskManager.API.Shared.RawDTOs
{
    public class ReportRawDTO
    {
        public int Id { get; set; }

        public int IdInProject { get; set; }

        public int ProjectId { get; set; }
        public string ProjectName { get; set; }

        public string Title { get; set; }

        public string Module { get; set; }

        public string Type { get; set; }

        public string Customer { get; set; }

        /// <summary>
        /// Fixer and FixerId are read from columns User and UserId, and StartTime and EndTime from
        /// Start and End. Apart from Id, IdInProject and ProjectId, every non-string value is
        /// nullable.
        /// </summary>
        [Column("User")]
        public string Fixer { get; set; }

        public string Resolution { get; set; }

        public int? SpentTime { get; set; }

        public decimal? Rate { get; set; }

        public decimal? Sum { get; set; }

        [Column("UserId")]
        public int? FixerId { get; set; }

        public DateTime ? Date { get; set; }

        [Column("Start")]
        public DateTime? StartTime { get; set; }

        [Column("End")]
        public DateTime? EndTime { get; set; }

        public bool? InvoiceIssued { get; set; }
        public bool? HourlyReportCompleted { get; set; }
        public bool? Billable { get; set; }
    }
}
