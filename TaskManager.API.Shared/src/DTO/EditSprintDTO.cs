/*
 * Carries a sprint's name, id and start and end dates for an edit.
 */
namespace TaskManager.API.Shared.DTO
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class EditSprintDTO
    {
        public string SprintName { get; set; }
        public int SprintId { get; set; }

        [Required]
        public DateTime Start { get; set; } = DateTime.Today;

        /// <summary>
        /// Both defaults use the day each instance is built, so a new instance spans seven days.
        /// </summary>
        [Required]
        public DateTime End { get; set; } = DateTime.Today.AddDays(7);
    }
}
