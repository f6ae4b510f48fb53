/*
 * Holds the state of an agile-board filter. Most filter dimensions get a pair of lists: one plain
 * and one prefixed "All". A separate list holds integer task ids. Every list starts out empty, so
 * a new instance has no null collections unless a caller assigns null.
 */
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Shared.DTO
{
    public partial class AgileBoardFilterDTO : PageStateBase
    {
        /// <summary>
        /// Project lists use GetProjectsViewModel entries, not the IdNameDTO pairs the other
        /// dimensions use.
        /// </summary>
        public List<GetProjectsViewModel> Projects { get; set; } = new List<GetProjectsViewModel>();
        public List<GetProjectsViewModel> AllProjects { get; set; } = new List<GetProjectsViewModel>();

        public List<IdNameDTO> Modules { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllModules { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Subsystems { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllSubsystems { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Departments { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllDepartments { get; set; } = new List<IdNameDTO>();

        /// <summary>
        /// Fixers and Testers are declared together, and their "All" lists follow as a separate
        /// pair.
        /// </summary>
        public List<IdNameDTO> Fixers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Testers { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> AllFixers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllTesters { get; set; } = new List<IdNameDTO>();


        /// <summary>
        /// ShowToCustomers is the only IdNameDTO list here without a matching "All" list.
        /// </summary>
        public List<IdNameDTO> ShowToCustomers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Customers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllCustomers { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> CustomerDepartments { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllCustomerDepartments { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Priorities { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllPriorities { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> Resolutions { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> AllResolutions { get; set; } = new List<IdNameDTO>();

        /// <summary>
        /// Holds bare integer ids, not id/name pairs.
        /// </summary>
        public List<int> Tasks { get; set; } = new List<int>();
    }
}
