/*
 * Defines the Agile page's filter set and the rules an Agile preset must meet, using the shared
 * raw-row conversion in FilterManager. The twelve FilterType fields are gathered into one list.
 * Its order fixes the order of raw rows in ToRaw and the order of filters after FromRaw.
 * CreateBasePreset builds a starting preset from one project and one sprint, and PresetCheck
 * rejects any preset that lacks exactly one of each.
 */
using System;
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.Filters
{
    public class AgileFilterManager : FilterManager
    {
        public override string PageName => "Agile";

        /// <summary>
        /// Each Name string is stored as PropertyName in raw rows and matched back in FromRaw, so
        /// renaming a filter makes stored rows under the old name be ignored.
        /// </summary>
        public readonly FilterType Project = new FilterType("Project", true, true);
        public readonly FilterType Sprint = new FilterType("Sprint", true, true);
        public readonly FilterType Modules = new FilterType("Modules");
        public readonly FilterType SubSystems = new FilterType("Sub systems");
        public readonly FilterType Departments = new FilterType("Departments");
        public readonly FilterType Testers = new FilterType("Testers");
        public readonly FilterType Fixers = new FilterType("Fixers");
        public readonly FilterType ShowToCustomers = new FilterType("Show to customers");
        public readonly FilterType CustomerDepartments = new FilterType("Customer departments");
        public readonly FilterType Customers = new FilterType("Customers");
        public readonly FilterType Priorities = new FilterType("Priorities");
        public readonly FilterType Resolutions = new FilterType("Resolutions");

        private List<FilterType> _filterTypes;
        protected override List<FilterType> AllFiltersTypes => _filterTypes;


        public AgileFilterManager()
            :base()
        {
            // Built in the constructor body after the field initializers have created the
            // FilterType instances, so the list holds those same instances.
            _filterTypes = new List<FilterType>()
            {
                Project,
                Sprint,
                Modules,
                SubSystems,
                Departments,
                Testers,
                Fixers,
                ShowToCustomers,
                CustomerDepartments,
                Customers,
                Priorities,
                Resolutions
            };
        }

        public Preset CreateBasePreset(string name, IdNameDTO selectedProject, IdNameDTO selectedSprint)
        {
            var preset = new Preset();
            // Stamped with local time, which ToRaw copies into every row's LastUsedTime.
            preset.TimeUse = DateTime.Now;
            preset.Name = name;
            preset.UpdateFilterSelected(Project, new IdNameDTO[] { selectedProject });
            preset.UpdateFilterSelected(Sprint, new IdNameDTO[] { selectedSprint });
            preset.SetShowed(Project);
            preset.SetShowed(Sprint);

            // Passes every Agile filter type to AddIfNotExist after the two selections are set,
            // Project and Sprint included.
            foreach(var type in AllFiltersTypes)
            {
                preset.AddIfNotExist(type);
            }

            return preset;
        }

        /// <summary>
        /// Throws instead of returning false, so for Agile presets ToRaw stops with an exception
        /// rather than returning an empty list. Example: a preset with two selected sprints has a
        /// Sprint count of 2 and fails the second check.
        /// </summary>
        protected override bool PresetCheck(Preset preset)
        {
            if (preset.GetFilterValues<IdNameDTO>(Project).Count != 1)
            {
                throw new System.Exception("Agile preset must have selected project");
            }

            if (preset.GetFilterValues<IdNameDTO>(Sprint).Count != 1)
            {
                throw new System.Exception("Agile preset must have selected sprint");
            }
                
            return true;
        }

        /// <summary>
        /// Factory equivalent to the parameterless constructor.
        /// </summary>
        public static AgileFilterManager Create()
        {
            return new AgileFilterManager();
        }
    }

}
