/*
 * Carries what is needed to add a comment to a task within a project, along with a list of users.
 */
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.DTO
{
    public class AddCommentDTO
    {
        public int TaskId { get; set; }

        public int ProjectId { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// A list of user ids and names, kept as IdNameDTO pairs.
        /// </summary>
        public List<IdNameDTO> Users { get; set; }
    }
}
