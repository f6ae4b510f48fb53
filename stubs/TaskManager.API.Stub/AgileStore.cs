// Stand-in of the task manager API server's database: the users' saved filter presets (stored as the
// server's raw preset rows, per user and page) and the agile board's seed preset.
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;
using TaskManager.API.Shared.RawDTOs;

namespace TaskManager.API.Stub
{
    public class StubPreset
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Page { get; set; }
        public int Sort { get; set; }
        public string SearchValue { get; set; }
        public List<PresetRaw> Rows { get; set; } = new();
    }

    public partial class Store
    {
        public List<StubPreset> Presets { get; } = new();

        static void SeedAgile(Store store)
        {
            var manager = new AgileFilterManager();
            var preset = manager.CreateBasePreset("Sprint 1 board", new IdNameDTO(1, "Demo project"), new IdNameDTO(1, "Sprint 1"));
            store.SavePreset(1, manager, preset);
        }

        // Stores the preset as raw rows (a new one gets the next id and goes last); answers it as the client reads it back.
        public Preset SavePreset(int userId, FilterManager manager, Preset preset)
        {
            var stored = Presets.FirstOrDefault(p => p.Id == preset.Id && p.UserId == userId && p.Page == manager.PageName);
            if (stored == null)
            {
                stored = new StubPreset { Id = Presets.Select(p => p.Id).DefaultIfEmpty().Max() + 1, UserId = userId, Page = manager.PageName,
                    Sort = Presets.Count(p => p.UserId == userId && p.Page == manager.PageName) };
                Presets.Add(stored);
            }
            preset.Id = stored.Id;
            stored.SearchValue = preset.SearchValue;
            stored.Rows = manager.ToRaw(preset);
            return ToPreset(manager, stored);
        }

        // The user's presets of the page in their order; the one used last comes selected.
        public List<Preset> GetPresets(int userId, FilterManager manager)
        {
            var presets = Presets.Where(p => p.UserId == userId && p.Page == manager.PageName).OrderBy(p => p.Sort)
                .Select(p => ToPreset(manager, p)).ToList();
            var last = presets.OrderByDescending(p => p.TimeUse).FirstOrDefault();
            if (last != null)
                last.IsSelected = true;
            return presets;
        }

        static Preset ToPreset(FilterManager manager, StubPreset stored)
        {
            stored.Rows.ForEach(r => { r.PresetId = stored.Id; r.Sort = stored.Sort + 1; });
            var preset = manager.FromRaw(stored.Rows);
            preset.SearchValue = stored.SearchValue;
            return preset;
        }
    }
}
