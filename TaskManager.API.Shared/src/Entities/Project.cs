/*
 * Project entity with an optional owner and its ProjectUserLinks, the join rows that tie users to
 * projects.
 */
using System;
using System.Collections.Generic;

namespace TaskManager.API.Shared.Entities
{
    public class Project
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime CreatedDate { get; set; }
        public int? OwnerId { get; set; }
        public User Owner { get; set; }
        public List<ProjectUserLink> ProjectUserLinks { get; set; }
    }
}
