using System.Collections.Generic;

namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// A named version within one project, linked to tasks in two separate roles.
    /// </summary>
    public class Version
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int ProjectId { get; set; }

        public Project Project { get; set; }

        /// <summary>
        /// Tasks found in this version and tasks targeting it are kept as separate lists.
        /// </summary>
        public List<ApplicationTask> FoundInVersionTasks { get; set; }

        public List<ApplicationTask> TargetVersionTasks { get; set; }
    }
}
