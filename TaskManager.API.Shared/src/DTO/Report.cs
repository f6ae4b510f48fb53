/*
 * Flattens one task into a report row, so project, module, type, version, customer, submitter,
 * fixer and resolution appear as display strings, and only the fixer also keeps a numeric id.
 */
using System;

namespace TaskManager.API.Shared.DTO
{
    public class Report
    {
        public int    Id { get; set; }
        public int    IdInProject { get; set; }
        public int    ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string Title { get; set; }
        public string Module { get; set; }
        public string Type { get; set; }
        public string TargetVersion { get; set; }
        public string Customer { get; set; }
        public string Submitter { get; set; }
        public string Fixer { get; set; }
        public string Resolution { get; set; }
        /// <summary>
        /// Spent time is text here, not a number.
        /// </summary>
        public string SpentTime { get; set; }
        /// <summary>
        /// Billing values are nullable, so a missing rate, sum or flag stays distinct from zero or
        /// false.
        /// </summary>
        public decimal? Rate { get; set; }
        public decimal? Sum { get; set; }
        public int FixerId { get; set; }
        public string PricingMethod { get; set; }
        public bool? InvoiceIssued { get; set; }
        public bool? HourlyReportCompleted { get; set; }
    }
}
