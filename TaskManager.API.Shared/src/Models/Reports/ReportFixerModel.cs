/*
 * Groups report tasks under one fixer and totals them from Tasks on every read.
 */
using System.Collections.Generic;
using System.Linq;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.Models.Reports
{
    public class ReportFixerModel
    {
        public bool IsExpended;
        public IdNameDTO Fixer { get; set; }
        /// <summary>
        /// Sum skips null task times, and an empty Tasks list gives 0.
        /// </summary>
        public int SpentTime => Tasks.Sum(s => s.SpentTime) ?? 0;
        public decimal Sum => Tasks.Sum(s => s.Sum) ?? 0;
        /// <summary>
        /// Only tasks whose Billable equals true count.
        /// </summary>
        public bool Billable => Tasks.Any(t => t.Billable == true);
        public List<ReportTaskModel> Tasks { get; set; } = new List<ReportTaskModel>();
    }
}
