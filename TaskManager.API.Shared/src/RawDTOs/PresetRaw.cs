/*
 * Flat row pairing a preset's nullable PresetId, page and name with a single property name and
 * integer value, plus last-used time and sort order.
 */
using System;
namespace TaskManager.API.Shared.RawDTOs
{
    public class PresetRaw
    {
        public int? PresetId { get; set; }
        public string Page { get; set; }
        public string PresetName { get; set; }
        public string PropertyName { get; set; }
        public string PropertyValueName { get; set; }
        public int PropertyValue { get; set; }
        public DateTime LastUsedTime { get; set; }
        public int Sort { get; set; }
    }
}
