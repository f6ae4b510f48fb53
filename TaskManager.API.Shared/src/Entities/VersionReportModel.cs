using System;

namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// Flat row for a version report: a task's identity, its labels as strings, its subsystems, and
    /// a non-nullable last change time.
    /// </summary>
    public class VersionReportModel
    {
        public int Id { get; set; }

        public int ProjectId { get; set; }

        public int IdInProject { get; set; }

        public string Title { get; set; }

        public string ProjectName { get; set; }

        public string Priority { get; set; }

        public string State { get; set; }

        public string Module { get; set; }

        public string Resolution { get; set; }

        public string Tester { get; set; }

        public string Version { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Subsystems is one string, not a list.
        /// </summary>
        public string Subsystems { get; set; }

        /// <summary>
        /// LastChange is not nullable, so each row carries a time.
        /// </summary>
        public DateTime LastChange { get; set; }
    }
}
