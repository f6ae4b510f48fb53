/*
 * Flat report row for a task with pricing, invoicing and hourly-report fields. Each Formatted
 * property is a computed read-only view that turns a nullable raw value into display text, and it
 * is empty when that value is null.
 */
using System;

namespace TaskManager.API.Shared.Entities
{
    public class ReportDTO
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string Title { get; set; }
        public string Module { get; set; }
        public string Type { get; set; }
        public string TargetVersion { get; set; }
        public string Customer { get; set; }
        public string Submitter { get; set; }
        public string Fixer { get; set; }
        public string Resolution { get; set; }
        public int? SpentTime { get; set; }
        public string SpentTimeFormatted => ConvertMinutesToTimeFormat(SpentTime);
        public decimal? Rate { get; set; }
        public decimal? Sum { get; set; }
        public int FixerId { get; set; }
        public string PricingMethod { get; set; }
        public DateTime? ClosingDate { get; set; }
        public bool? InvoiceIssued { get; set; }
        /// <summary>
        /// A set value prints as bool.ToString gives it, True or False.
        /// </summary>
        public string InvoiceIssuedFormatted => InvoiceIssued?.ToString() ?? string.Empty;
        public bool? HourlyReportCompleted { get; set; }
        public string HourlyReportCompletedFormatted => HourlyReportCompleted?.ToString() ?? string.Empty;

        /// <summary>
        /// Splits whole minutes into hours and remainder with integer division and modulo: 135
        /// gives 2h 15m, 59 gives 0h 59m, and null gives an empty string.
        /// </summary>
        private string ConvertMinutesToTimeFormat(int? minutes)
        {
            if (!minutes.HasValue)
                return string.Empty;

            int hours = minutes.Value / 60;
            int minutesRemainder = minutes.Value % 60;

            return $"{hours}h {minutesRemainder}m";
        }
    }
}
