/*
 * Converts a page's filter preset to a flat list of PresetRaw rows and back, with subclasses
 * supplying the page name, the ordered filter types and a validation check. ToRaw runs
 * PresetCheck, emits rows for each shown filter and stamps preset-level fields on every row.
 * FromRaw expects the rows of one preset and regroups them by PropertyName into filters. It then
 * restores the subclass's filter order. FilterType identifies a filter by Name alone, which is
 * what ties raw rows back to types.
 */
using System.Linq;
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.RawDTOs;

namespace TaskManager.API.Shared.Filters
{
    public abstract class FilterManager
    {
        public abstract string PageName { get; }

        protected abstract List<FilterType> AllFiltersTypes { get; }
        /// <summary>
        /// Placeholder row for a shown filter with no values; without it such a filter would
        /// produce no rows, and FromRaw would not mark it shown.
        /// </summary>
        private static IdNameDTO emptyFilter = new IdNameDTO() { Id = -3, Name = "Empty" };
        

        public List<PresetRaw> ToRaw(Preset preset)
        {
            List<PresetRaw> rawFilter = new List<PresetRaw>();

            // A false check yields an empty list, so nothing is produced for a rejected preset.
            if (!PresetCheck(preset))
            {
                return new List<PresetRaw>();
            }

            foreach (var filter in AllFiltersTypes)
            {
                // Filters that are not shown produce no rows, even if they hold values.
                if (preset.IsFilterShowed(filter))
                {
                    List<IdNameDTO> filterValues = preset.GetFilterValues<IdNameDTO>(filter);
                    foreach (var value in filterValues)
                    {
                        var raw = value.ToPresetRaw();
                        raw.PropertyName = filter.Name;
                        rawFilter.Add(raw);
                    }
                    
                    if (filterValues.Count == 0)
                    {
                        PresetRaw raw = new PresetRaw();
                        raw.PropertyName = filter.Name;
                        raw.PropertyValue = emptyFilter.Id;
                        raw.PropertyValueName = emptyFilter.Name;
                        rawFilter.Add(raw);
                    }

                }
            }
            // Preset-level fields are repeated on every row, which is how FromRaw later recovers
            // Id, Name and time from the first row.
            rawFilter.ForEach(r =>
            {
                r.PresetName = preset.Name;
                r.PresetId = preset.Id;
                r.LastUsedTime = preset.TimeUse;
                r.Page = PageName;
            });

            return rawFilter;
        }

        
        /// <summary>
        /// Drops only rows that match both the placeholder Id and Name, so a real value that shares
        /// just the Id is kept.
        /// </summary>
        private static List<IdNameDTO> ParseProperties(List<PresetRaw> rawProperies)
        {
            var properties = new List<IdNameDTO>();
            foreach (var raw in rawProperies)
            {
                if(raw.PropertyValue == emptyFilter.Id && raw.PropertyValueName == emptyFilter.Name)
                {
                    continue;
                }
                properties.Add(new IdNameDTO().FromPresetRaw(raw));
            }
            return properties;
        }

        public Preset FromRaw(List<PresetRaw> rawPresets)
        {
            // Empty input returns null rather than an empty preset, so callers must check for
            // null.
            if (rawPresets.Count == 0)
            {
                return null;
            }

            // All rows must share one PresetId; rows from two presets throw.
            if((from p in rawPresets group p by p.PresetId).Count() > 1)
            {
                throw new System.Exception("List of raw presets must have same id ");
            }

            // Preset-level fields come from the first row; Sort is that row's Sort minus one, so a
            // stored 3 becomes 2.
            var preset = new Preset()
            {
                Id = rawPresets.First().PresetId,
                Name = rawPresets.First().PresetName,
                TimeUse = rawPresets.First().LastUsedTime,
                Sort = rawPresets.First().Sort - 1

            };
            // Each row's PropertyName selects the matching filter type, and rows whose name
            // matches no type in AllFiltersTypes are ignored. rawFilters gathers every row of that
            // property, so a multi-value filter gets all its values.
            foreach (var rawPresetFilter in rawPresets.Where(r => r.PresetId == rawPresets.First().PresetId).Distinct().ToList())
            {
                var rawFilters = rawPresets.Where(r => r.PresetId == rawPresets.First().PresetId && r.PropertyName == rawPresetFilter.PropertyName).Distinct().ToList();
                foreach (var filterType in AllFiltersTypes)
                {
                    if (rawPresetFilter.PropertyName == filterType.Name)
                    {
                        // A property stored only as the placeholder gets an empty selection but is
                        // still marked shown.
                        preset.UpdateFilterSelected(filterType, ParseProperties(rawFilters).ToArray());
                        preset.SetShowed(filterType);
                        break;
                    }
                }
            }

            // Adds the filter types that had no rows.
            foreach (var filterType in AllFiltersTypes)
            {
                preset.AddIfNotExist(filterType);
            }

            // Order follows AllFiltersTypes through IndexOf, which uses FilterType.Equals and so
            // matches by Name; a type absent from the list gets -1 and sorts first.
            preset.Filters.Sort((filter1, filter2) =>
            {
                int p1 = AllFiltersTypes.IndexOf(filter1.FilterType);
                int p2 = AllFiltersTypes.IndexOf(filter2.FilterType);
                return p1.CompareTo(p2);
            });

            return preset;
        }

        /// <summary>
        /// Subclass validation run by ToRaw; returning false makes ToRaw return an empty list.
        /// </summary>
        protected abstract bool PresetCheck(Preset preset);
    }

    /// <summary>
    /// Identifies a filter by Name; IsSingle and IsRequired are carried along but play no part in
    /// equality.
    /// </summary>
    public class FilterType
    {
        public string Name { get; set; }
        public bool IsSingle { get; set; }
        public bool IsRequired { get; set; }

        public FilterType() 
        {
        }

        public FilterType(string name)
        {
            Name = name;
        }

        public FilterType(string name, bool isSingle, bool isRequired)
        {
            Name = name;
            IsSingle = isSingle;
            IsRequired = isRequired;
        }

        /// <summary>
        /// Equality is an ordinal comparison of Name only, so two types with the same name but
        /// different flags are equal; null or non-FilterType arguments give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as FilterType;
            if (item == null)
            {
                return false;
            }
            return item.Name == Name && string.Equals(item.Name, Name, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Hashes Name alone, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return System.HashCode.Combine(Name);
        }
    }
}
