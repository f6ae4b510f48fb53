/*
 * Describes a project by id, title and creation date, with its owner and team as UserVM entries.
 */
using System;
using System.Collections.Generic;

namespace TaskManager.API.Shared.DTO
{
    public class ProjectDetailedDTO
    {
        public DateTime CreatedDate { get; set; }
        public int Id { get; set; }
        public UserVM Owner { get; set; }
        public List<UserVM> Team { get; set; }
        public string Title { get; set; }
    }
}
