/*
 * Carries the project, name and date range of a sprint to add, plus a flag about unresolved work.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.DTO
{
    public class AddSprintDTO
    {
        public int ProjectId { get; set; }
        /// <summary>
        /// Start and End default to today and one week after when each instance is created, giving
        /// a seven-day sprint unless set.
        /// </summary>
        [Required]
        public DateTime Start { get; set; } = DateTime.Today;
        [Required]
        public DateTime End { get; set; } = DateTime.Today.AddDays(7);
        public string SprintName { get; set; }
        public bool AddUnresolved { get; set; }
        public int SprintId { get; set; }
    }
}
