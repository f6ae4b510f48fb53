/*
 * Groups report tasks under a customer name and recomputes time, sum and billable flag from Tasks
 * on every read; an empty list gives zeros and false.
 */
using System.Collections.Generic;
using System.Linq;

namespace TaskManager.API.Shared.Models.Reports
{
    public class ReportModel
    {
        public bool IsExpended;
        public string Customer { get; set; }
        public int SpentTime => Tasks.Sum(static x => x.SpentTime) ?? 0;
        public decimal Sum => Tasks.Sum(static x => x.Sum) ?? 0;
        public bool Billable => Tasks.Any(t => t.Billable == true);
        public List<ReportTaskModel> Tasks { get; set; } = new List<ReportTaskModel>();
    }
}
