/*
 * Carries a project title plus project and user ids for adding a project.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.DTO
{
    public class AddProjectDTO
    {
        /// <summary>
        /// Title is the only member here that validation enforces.
        /// </summary>
        [Required]
        public string Title { get; set; }

        public int ProjectId { get; set; }

        public int UserId { get; set; }
    }
}
