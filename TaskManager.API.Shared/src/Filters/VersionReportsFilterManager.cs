/*
 * Filter set of the version-reports page with seven FilterTypes. Its base preset has Project
 * selected and shown and the rest empty, and its check demands exactly one selected project.
 */
using System;
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.Filters
{
    public class VersionReportsFilterManager : FilterManager
    {
        private readonly List<FilterType> filterTypes;
        public readonly FilterType Project = new FilterType("Project", true, true);
        public readonly FilterType States = new FilterType("States");
        public readonly FilterType Modules = new FilterType("Modules");
        public readonly FilterType Versions = new FilterType("Versions");
        public readonly FilterType Customers = new FilterType("Customers");
        public readonly FilterType Resolutions = new FilterType("Resolutions");
        /// <summary>
        /// Named Show in ver contents, unlike Show in ver content on the issues page; because
        /// Preset looks filters up by name, these two never match each other.
        /// </summary>
        public readonly FilterType ShowInVerContents = new FilterType("Show in ver contents");

        public VersionReportsFilterManager()
        {
            filterTypes = new List<FilterType>() { Project, States, Modules, Versions, Customers, Resolutions, ShowInVerContents };
        }

        public override string PageName => "VersionReports";

        protected override List<FilterType> AllFiltersTypes => filterTypes;
        
        /// <summary>
        /// Project must be filled before SetShowed, which ignores absent filters, and the loop then
        /// leaves it untouched.
        /// </summary>
        public Preset CreateBasePreset(string name, IdNameDTO selectedProject)
        {
            var preset = new Preset();
            preset.TimeUse = DateTime.Now;
            preset.Name = name;
            preset.UpdateFilterSelected(Project, selectedProject);
            preset.SetShowed(Project);
            foreach (var filterType in AllFiltersTypes)
            {
                preset.AddIfNotExist(filterType);
            }

            return preset;
        }

        /// <summary>
        /// Throws when the Project selection does not count exactly one; a missing Project filter
        /// counts zero.
        /// </summary>
        protected override bool PresetCheck(Preset preset)
        {
            if(preset.GetFilterValues<IdNameDTO>(Project).Count != 1)
            {
                throw new Exception("Reports preset must have selected project");
            }

            return true;
        }
    }
}
