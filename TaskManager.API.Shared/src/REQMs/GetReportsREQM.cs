/*
 * A request for reports: id lists to filter by project, module, fixer, customer, pricing method,
 * version and state, an optional date range, and a list of changed task ids.
 */
using System;
using System.Collections.Generic;

namespace TaskManager.API.Shared.REQMs
{
    public class GetReportsREQM
    {
        public List<int> Projects { get; set; }
        public List<int> Modules { get; set; }
        public List<int> Fixers { get; set; }
        public List<int> Customers { get; set; }
        public List<int> PricingMethods { get; set; }
        public List<int> Versions { get; set; }
        public List<int> States { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public List<int> ChangedTasks { get; set; }
    }
}
