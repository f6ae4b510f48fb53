/*
 * Request body with a selected project, a criteria string, and lists of module and customer ids.
 */
using System.Collections.Generic;

namespace TaskManager.API.Shared.REQMs
{
    public class GetAttachTasksREQM
    {
        public int SelectedProject { get; set; }
        public string Criteria { get; set; }

        /// <summary>
        /// Both lists start empty rather than null, so readers can iterate them unless null is
        /// assigned.
        /// </summary>
        public List<int> SelectedModules { get; set; } = new List<int>();
        public List<int> SelectedCustomers { get; set; } = new List<int>();
    }
}
