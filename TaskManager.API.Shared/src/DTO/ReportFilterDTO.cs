/*
 * Collects the choices for a report query: projects, modules, versions, fixers, organizations,
 * task ids, a date range and a user id.
 */
using System;
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.DTO
{
    public class ReportFilterDTO
    {
        /// <summary>
        /// Every list starts empty, so an unset filter can be iterated without a null check.
        /// </summary>
        public List<GetProjectsViewModel> Projects { get; set; } = new List<GetProjectsViewModel>();
        public List<IdNameDTO> Modules { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Versions { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Fixers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Organizations { get; set; } = new List<IdNameDTO>();
        public List<int> Tasks { get; set; } = new List<int>();
        /// <summary>
        /// Left unset, both dates hold DateTime.MinValue.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int UserId { get; set; }
    }
}
