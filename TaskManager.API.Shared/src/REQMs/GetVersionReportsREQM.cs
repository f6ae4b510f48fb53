/*
 * A request for version reports: id lists for projects, modules, states, customers, resolutions,
 * ShoInVerContents, versions and changed tasks.
 */
using System.Collections.Generic;

namespace TaskManager.API.Shared.REQMs
{
    public class GetVersionReportsREQM
    {
        public List<int> Projects { get; set; }
        public List<int> Modules { get; set; }
        public List<int> States { get; set; }
        public List<int> Customers { get; set; }
        public List<int> Resolutions { get; set; }
        public List<int> ShoInVerContents { get; set; }
        public List<int> Versions { get; set; }
        public List<int> ChangedTasks { get; set; }
    }
}
