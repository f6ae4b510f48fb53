/*
 * Adds a search text and a list of role id and name pairs to the task filter.
 */
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Shared.DTO
{
    public partial class TasksFilterDTO: PageStateBase
    {
        public string Search { get; set; }
        public List<IdNameDTO> Roles { get; set; }
    }
}
