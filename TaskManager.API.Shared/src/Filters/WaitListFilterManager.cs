/*
 * Filter set of the wait-list page, whose base preset may start with several projects selected and
 * whose check accepts any preset.
 */
using System;
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.Filters
{
    public class WaitListFilterManager : FilterManager
    {
        private readonly List<FilterType> filterTypes;
        /// <summary>
        /// The field is named Projects, but its filter name is Project, the same name the other
        /// pages use.
        /// </summary>
        public readonly FilterType Projects = new FilterType("Project", false, true);
        public readonly FilterType Modules = new FilterType("Modules");
        public readonly FilterType States = new FilterType("States");
        public readonly FilterType Types = new FilterType("Types");
        public readonly FilterType TargetVersions = new FilterType("Target versions");
        public readonly FilterType CommentSubmitters = new FilterType("Comment submitters");

        public WaitListFilterManager()
        {
            filterTypes = new List<FilterType>() { Projects, Modules, States, Types, TargetVersions, CommentSubmitters };
        }

        public override string PageName => "WaitList";

        protected override List<FilterType> AllFiltersTypes => filterTypes;
        
        /// <summary>
        /// selectedProjects must not be null; an empty list adds a shown Project filter with
        /// nothing selected, and the loop then adds the other five empty.
        /// </summary>
        public Preset CreateBasePreset(string name, List<IdNameDTO> selectedProjects)
        {
            var preset = new Preset();
            preset.TimeUse = DateTime.Now;
            preset.Name = name;
            preset.UpdateFilterSelected(Projects, selectedProjects.ToArray());
            preset.SetShowed(Projects);
            foreach (var filterType in AllFiltersTypes)
            {
                preset.AddIfNotExist(filterType);
            }

            return preset;
        }

        /// <summary>
        /// No project rule here, unlike the other pages.
        /// </summary>
        protected override bool PresetCheck(Preset preset)
        {
            return true;
        }
    }
}
