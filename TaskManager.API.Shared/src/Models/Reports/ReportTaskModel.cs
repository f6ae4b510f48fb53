/*
 * One row of a task report: the task's ids, project, module, type, fixer and resolution, plus the
 * time, rate, sum and billing flags of its work. The time, money and flag fields are nullable, so
 * a row may lack timing or billing data.
 */
using System;

namespace TaskManager.API.Shared.Models.Reports
{
    public class ReportTaskModel
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string Title { get; set; }
        public string Module { get; set; }
        public string Type { get; set; }
        public int? FixerId { get; set; }
        public string FixerName { get; set; }
        public string Resolution { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public int? SpentTime { get; set; }
        public decimal? Rate { get; set; }
        public decimal? Sum { get; set; }
        public bool? Billable { get; set; }
        public bool? InvoiceIssued { get; set; }
        public bool? HourlyReportCompleted { get; set; }
    }
}
