/*
 * Flattened task row for a mobile list: priority, state, type, module, submitter and project
 * arrive as display strings, with submitter and project ids kept beside them and IdInProject held
 * apart from the global Id.
 */
using System;

namespace TaskManager.API.Shared.Entities
{
    public class MobileTaskDTO
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }
        public string Title { get; set; }
        public string Priority { get; set; }
        public string State { get; set; }
        public string Type { get; set; }
        public string Module { get; set; }
        public string Submitter { get; set; }
        public int SubmitterId { get; set; }
        public DateTime SubmitTime { get; set; }
        public string ProjectName { get; set; }
        public int ProjectId { get; set; }
    }
}
