/*
 * Filter set of the reports page with seven FilterTypes. Its base preset starts with one project
 * selected and shown, and its check rejects any preset without exactly one selected project.
 * Filters are matched by name, so Modules, Fixers and the others that share names with the issues
 * page resolve to the same entry within a given Preset.
 */
using System;
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.Filters
{
    public class ReportsFilterManager : FilterManager
    {
        private readonly List<FilterType> filterTypes;
        public readonly FilterType Project = new FilterType("Project", true, true);
        public readonly FilterType Modules = new FilterType("Modules");
        public readonly FilterType Fixers = new FilterType("Fixers");
        public readonly FilterType Versions = new FilterType("Versions");
        public readonly FilterType Customers = new FilterType("Customers");
        public readonly FilterType PricingMethods = new FilterType("Pricing Methods");
        public readonly FilterType States = new FilterType("States");

        public ReportsFilterManager()
        {
            filterTypes = new List<FilterType>() { Project, Modules, Fixers, Versions, Customers, PricingMethods, States };
        }

        public override string PageName => "Reports";

        protected override List<FilterType> AllFiltersTypes => filterTypes;
        
        /// <summary>
        /// Uses the same build order as the issues manager: Project is selected and shown before
        /// the loop adds the other six empty.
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
        /// Throws unless the Project selection counts exactly one, as on the issues page.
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
