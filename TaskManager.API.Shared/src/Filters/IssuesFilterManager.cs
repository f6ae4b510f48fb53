/*
 * Defines the issues page's filter set and the Preset and PresetFilter types that hold a saved
 * filter state. The manager declares each FilterType as a readonly field and lists them.
 * CreateBasePreset turns that list into a Preset with Project selected and shown, and every other
 * filter present but empty and hidden. A Preset finds its PresetFilters by FilterType.Name and
 * changes them through chained methods that return itself. Its value getters return an empty list
 * to mean no restriction when a non-required filter is missing, has nothing selected, or has
 * everything selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.Filters
{
    public class IssuesFilterManager : FilterManager
    {
        /// <summary>
        /// This order sets the order in which CreateBasePreset adds filters, after Project, which
        /// is added first, and so the order GetShowed and GetHidden return.
        /// </summary>
        private readonly List<FilterType> filterTypes;
        /// <summary>
        /// Built with extra constructor flags, unlike the rest; PresetCheck needs exactly one value
        /// selected here.
        /// </summary>
        public readonly FilterType Project = new FilterType("Project", true, true);
        public readonly FilterType Modules = new FilterType("Modules");
        public readonly FilterType States = new FilterType("States");
        public readonly FilterType Types = new FilterType("Types");
        public readonly FilterType SubSystems = new FilterType("Sub systems");
        public readonly FilterType Departments = new FilterType("Departments");
        public readonly FilterType CustomerDepartments = new FilterType("Customer departments");
        public readonly FilterType Submitters = new FilterType("Submitters");
        public readonly FilterType Testers = new FilterType("Testers");
        public readonly FilterType Fixers = new FilterType("Fixers");
        public readonly FilterType Versions = new FilterType("Versions");
        public readonly FilterType TargetVersions = new FilterType("Target versions");
        public readonly FilterType Sprints = new FilterType("Sprints");
        public readonly FilterType Resolutions = new FilterType("Resolutions");
        public readonly FilterType Priorities = new FilterType("Priorities");
        public readonly FilterType ShowInVerContents = new FilterType("Show in ver content");
        public readonly FilterType Sites = new FilterType("Sites");
        public readonly FilterType Customers = new FilterType("Customers");
        public readonly FilterType PricingMethods = new FilterType("Pricing Methods");

        /// <summary>
        /// Field initializers run before this body, so every FilterType is already set when it is
        /// listed.
        /// </summary>
        public IssuesFilterManager()                
        {
            filterTypes = new List<FilterType>() { Project, Modules, States, Types, SubSystems, Departments, CustomerDepartments, Submitters, Testers, Fixers, Versions, TargetVersions, Sprints, Resolutions, Priorities, ShowInVerContents, Sites, Customers, PricingMethods };
        }

        public override string PageName => "Issues";

        protected override List<FilterType> AllFiltersTypes => filterTypes;
        
        /// <summary>
        /// Order matters: UpdateFilterSelected creates the Project filter, SetShowed acts only on
        /// an existing filter, and AddIfNotExist keeps Project's selection while adding the rest
        /// empty. A null selectedProject still becomes a one-element list holding null.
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
        /// A missing Project filter gives an empty list and throws. GetFilterValues empties a fully
        /// selected filter unless it is required, so whether a lone option counts depends on
        /// Project's IsRequired.
        /// </summary>
        protected override bool PresetCheck(Preset preset)
        {
            if(preset.GetFilterValues<IdNameDTO>(Project).Count != 1)
            {
                throw new Exception("Agile preset must have selected project");
            }

            return true;
        }
    }
    

    /// <summary>
    /// Named filter state of a page; apart from Filters, its properties are only stored and copied
    /// here.
    /// </summary>
    public class Preset
    {
        public int? Id { get; set; }

        public string Name { get; set; }

        public bool IsSelected { get; set; }

        public bool IsEdited { get; set; }
        
        public DateTime TimeUse { get; set; }

        public string SearchValue { get; set; }

        public int Sort { get; set; }

        /// <summary>
        /// Lookups go by FilterType.Name and take the first match.
        /// </summary>
        public List<PresetFilter> Filters { get; set; } = new List<PresetFilter>();

        /// <summary>
        /// Builds new lists for Filters and for each option list, but the IdNameDTO items,
        /// FilterType and OnChange delegate are shared with the original, and a null option list
        /// stays null.
        /// </summary>
        public Preset Clone()
        {
            return new Preset
            {
                Name = Name,
                Id = Id,
                IsSelected = IsSelected,
                IsEdited = IsEdited,
                TimeUse = TimeUse,
                SearchValue = SearchValue,
                Filters = Filters.Select(f => new PresetFilter
                {
                    OnChange = f.OnChange,
                    FilterType = f.FilterType,
                    IsSingle = f.IsSingle,
                    IsShowed = f.IsShowed,
                    IsRequired = f.IsRequired,
                    AllOptions = f.AllOptions?.ToList(),
                    SelectedOptions = f.SelectedOptions?.ToList()
                }).ToList(),
                Sort = Sort
            };
        }

        // Returns default value if filterType didn't exist in preset
        public bool IsFilterShowed(FilterType filterType)
        {
            var filter = GetFilter(filterType);
            return filter?.IsShowed ?? false;
        }

        /// <summary>
        /// GetShowed and GetHidden each build a new list in Filters order, and between them they
        /// cover every filter.
        /// </summary>
        public List<PresetFilter> GetShowed()
        {
            return Filters.Where(f => f.IsShowed).ToList();
        }    

        public List<PresetFilter> GetHidden()
        {
            return Filters.Where(f => !f.IsShowed).ToList();
        }

        /// <summary>
        /// Matches by Name string, not by reference, so a FilterType from another manager with the
        /// same name finds the same entry; returns null when absent.
        /// </summary>
        public PresetFilter GetFilter(FilterType filterType)
        {
            return Filters.FirstOrDefault(f => f.Name == filterType.Name);
        }

        public Preset SetEdited()
        {
            IsEdited = true;
            return this;
        }

        /// <summary>
        /// Returns empty for a hidden or missing filter, an empty selection, or a full one, judged
        /// by count only: 3 of 3 gives empty, 2 of 3 gives those two. The as cast yields the stored
        /// list itself when T is IdNameDTO and null for any derived T.
        /// </summary>
        public List<T> GetFilterValuesShowCheck<T>(FilterType filterType) where T : IdNameDTO
        {
            var showed = IsFilterShowed(filterType);

            if (!showed)
            {
                return new List<T>();
            }

            var filter = GetFilter(filterType);

            if (filter == null)
            {
                return new List<T>();
            }

            if (filter.SelectedOptions.Count == 0)
            {
                return new List<T>();
            }

            if (filter.SelectedOptions.Count == filter.AllOptions.Count)
            {
                return new List<T>();
            }

            return filter.SelectedOptions as List<T>;
        }

        /// <summary>
        /// Works like the shown-checked version without the shown check, except that a required
        /// filter returns its selection as is, even when it is empty or complete.
        /// </summary>
        public List<T> GetFilterValues<T>(FilterType filterType) where T : IdNameDTO
        {
            var filter = GetFilter(filterType);

            if (filter == null)
            {
                return new List<T>();
            }

            if (filterType.IsRequired)
            {
                return filter.SelectedOptions as List<T>;
            }

            if (filter.SelectedOptions.Count == 0)
            {
                return new List<T>();
            }

            if (filter.SelectedOptions.Count == filter.AllOptions.Count)
            {
                return new List<T>();
            }                 

            return filter.SelectedOptions as List<T>;
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, when T is IdNameDTO.
        /// </summary>
        public List<T> GetFilterOptions<T>(FilterType filterType) where T : IdNameDTO
        {
            var filter = GetFilter(filterType);

            if (filter == null)
            {
                return new List<T>();
            }

            return filter.AllOptions as List<T>;
        }
          
        /// <summary>
        /// Does nothing when the filter is absent, so call it after the filter exists; Preset only
        /// stores the delegate.
        /// </summary>
        public Preset SetFilterOnChangeFunc(FilterType filterType, Action<PresetFilter> onChange)
        {
            var filter = GetFilter(filterType);

            if (filter == null)
            {
                return this;
            }

            filter.OnChange = onChange;

            return this;
        }

        /// <summary>
        /// Replaces only the selection; AllOptions stays as it was, or empty on a new filter.
        /// </summary>
        public Preset UpdateFilterSelected(FilterType filterType, params IdNameDTO[] selected)
        {
            UpdateFilter(filterType, null, selected.ToList());
            return this;
        }

        public Preset UpdateFilterAll(FilterType filterType, List<IdNameDTO> all)
        {
            UpdateFilter(filterType, all);
            return this;
        }

        public Preset UpdateFilterAllAndSelected(FilterType filterType, List<IdNameDTO> all, params IdNameDTO[] selected)
        {
            UpdateFilter(filterType, all, selected.ToList());
            return this;
        }

        /// <summary>
        /// With both lists null, an existing filter is left untouched and a missing one is added
        /// empty and hidden.
        /// </summary>
        public Preset AddIfNotExist(FilterType filterType)
        {
            UpdateFilter(filterType, null, null);
            return this;
        }

        /// <summary>
        /// A new filter copies IsSingle and IsRequired from its FilterType and starts hidden. On an
        /// existing filter, a null argument keeps the current list, and a non-null one replaces it
        /// by reference, so later edits to the caller's list show up in the preset. IsSingle is
        /// never checked against the selection size.
        /// </summary>
        private Preset UpdateFilter(FilterType filterType, List<IdNameDTO> all = null, List<IdNameDTO> selected = null)
        {
            var filter = GetFilter(filterType);

            if (filter == null)
            {
                var presetFilter = new PresetFilter
                {
                    FilterType = filterType,
                    IsSingle = filterType.IsSingle,
                    IsRequired = filterType.IsRequired,
                    AllOptions = all ?? new List<IdNameDTO>(),
                    SelectedOptions = selected ?? new List<IdNameDTO>()
                };
                Filters.Add(presetFilter);
                return this;
            }

            filter.SelectedOptions = selected ?? filter.SelectedOptions;
            filter.AllOptions = all ?? filter.AllOptions;

            return this;
        }

        public Preset SetShowed(FilterType filterType)
        {
            var filter = GetFilter(filterType);

            if (filter == null)
            {
                return this;
            }

            filter.IsShowed = true;
            return this;
        }

        /// <summary>
        /// Looks up by name, so a PresetFilter from another preset, such as a clone, toggles this
        /// preset's own entry.
        /// </summary>
        public Preset SetShowed(PresetFilter filterType)
        {
            var filter = Filters.FirstOrDefault(f => f.Name == filterType.Name);

            if (filter == null)
            {
                return this;
            }

            filter.IsShowed = true;
            return this;
        }

        public Preset SetHiden(FilterType filterType)
        {
            var filter = GetFilter(filterType);

            if (filter == null)
            {
                return this;
            }

            filter.IsShowed = false;
            return this;
        }

        public Preset SetHiden(PresetFilter filterType)
        {
            var filter = Filters.FirstOrDefault(f => f.Name == filterType.Name);

            if (filter == null)
            {
                return this;
            }

            filter.IsShowed = false;
            return this;
        }
    }

    public class PresetFilter
    {
        public Action<PresetFilter> OnChange;

        public FilterType FilterType { get; set; }

        /// <summary>
        /// Read through FilterType, so a filter without one throws when its name is read, including
        /// during GetFilter lookups.
        /// </summary>
        public string Name => FilterType.Name;

        public bool IsSingle { get; set; }

        public bool IsShowed { get; set; }

        public bool IsRequired { get; set; }

        // All options that are presented in filter
        public List<IdNameDTO> AllOptions { get; set; } = new List<IdNameDTO>();
        // All options that are selected in filter
        public List<IdNameDTO> SelectedOptions { get; set; } = new List<IdNameDTO>();
    }
}
