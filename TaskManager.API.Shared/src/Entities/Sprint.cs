/*
 * Sprint of one project, bounded by start and end dates; tasks reference it by SprintId.
 */
using System;

namespace TaskManager.API.Shared.Entities
{
    public class Sprint
    {
        public int Id { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int ProjectId { get; set; }
        public string Name { get; set; }
    }
}
