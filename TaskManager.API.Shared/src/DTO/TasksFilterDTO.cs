/*
 * Declares the task filter's state as pairs of lists, one holding what the user has selected and
 * one holding the full set to choose from. ToString compares each pair by count to decide whether
 * to write "ALL". Every list starts as an empty list, so reads such as ToString's Count() calls
 * meet no null unless a caller assigns one through the public setters.
 */
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Shared.DTO
{
    public partial class TasksFilterDTO : PageStateBase
    {

        public List<int> tasksIds { get; set; } = new List<int>();
        

        public List<GetProjectsViewModel> Projects { get; set; } = new List<GetProjectsViewModel>();
        public List<GetProjectsViewModel> AllProjects { get; set; } = new List<GetProjectsViewModel>();

        public List<IdNameDTO> Modules { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllModules { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Sites { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllSites { get; set; } = new List<IdNameDTO>();

        /// <summary>
        /// TargetVersions and Versions share AllVersions as their full list.
        /// </summary>
        public List<IdNameDTO> TargetVersions { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Versions { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllVersions { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> States { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllStates { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Types { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllTypes { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Subsystems { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllSubsystems { get; set; } = new List<IdNameDTO>();
        
        public List<IdNameDTO> Departments { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllDepartments { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> CustomerDepartments { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllCustomerDepartments { get; set; } = new List<IdNameDTO>();

        /// <summary>
        /// Each of the three user selections has its own full list: Submitters pairs with AllUsers,
        /// Fixers with AllFixers and Testers with AllTesters.
        /// </summary>
        public List<IdNameDTO> Submitters { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Fixers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Testers { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> AllUsers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllFixers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllTesters { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Organizations { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllOrganizations { get; set; } = new List<IdNameDTO>();

        public List<Sprint> Sprints { get; set; } = new List<Sprint>();
        public List<Sprint> AllSprints { get; set; } = new List<Sprint>();

        public List<IdNameDTO> Resolutions { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllResolutions { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Priorities { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllPriorities { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> ShowInVerContent { get; set; } = new List<IdNameDTO>();
        /// <summary>
        /// This is the one list in this part of the class that starts with items: id 1 for Show and
        /// id 0 for Do not show. ToString never compares ShowInVerContent with it.
        /// </summary>
        public List<IdNameDTO> AllShowInVerContent { get; set; } = new List<IdNameDTO>()
        {
            new IdNameDTO(){Id = 1, Name = "Show"}, 
            new IdNameDTO(){Id = 0, Name = "Do not show"}
        };
        
    }
}
