/*
 * Describes a project by id and name, with its related teams, modules, subsystems, team modules,
 * customer departments, versions, sites, sprints and rates. Every list starts empty rather than
 * null, so callers can add to it or enumerate it without a null check.
 */
namespace TaskManager.API.Shared.DTO
{
    using System.Collections.Generic;
    using TaskManager.API.Shared.Entities;

    public class GetProjectsViewModel
    {
        public int Id { get; set; }
        public string ProjectName { get; set; }

        /// <summary>
        /// Equality compares only Id and ProjectName, so two projects with different attached lists
        /// still count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is GetProjectsViewModel model &&
                   Id == model.Id &&
                   ProjectName == model.ProjectName;
        }
        public List<TeamViewModel> Teams { get; set; } = new List<TeamViewModel>();
        public List<IdNameExtended> Modules { get; set; } = new List<IdNameExtended>();
        public List<IdNameDTO> SubSystems { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> TeamsModule { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> CustomerDepartments { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Versions { get; set; } = new List<IdNameDTO>();
        public List<Site> Sites { get; set; } = new List<Site>();
        public List<Sprint> Sprints { get; set; } = new List<Sprint>();
        public List<Rate> Rates { get; set; } = new List<Rate>();
    }
}
