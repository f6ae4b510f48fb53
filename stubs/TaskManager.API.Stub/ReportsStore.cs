// Stand-in of the task manager API server's database: what the report pages read (customers, versions, resolutions,
// pricing methods, the time the users logged on tasks) and the users' saved filter presets, seeded at start.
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

        static void SeedReports(Store store)
        {

            var task1 = store.Tasks.First(t => t.Id == 1);
            task1.RequestedByCustomerId = 1;
            task1.PricingMethodId = 2;
            task1.HourlyRate = 60;
            task1.VersionId = 1;
            task1.ResolutionId = 1;
            task1.TesterId = 1;
            task1.ShowInVerContent = true;
            task1.HourlyReportCompleted = true;
            var task2 = store.Tasks.First(t => t.Id == 2);
            task2.RequestedByCustomerId = 2;
            task2.PricingMethodId = 2;
            task2.HourlyRate = 40;
            task2.VersionId = 2;

            // Work on tasks logged last month (the month the report opens on).
            var lastMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            store.UserSpentTimes.Add(new UserSpentTime { Id = 11, UserId = 1, TaskId = 1, IdInProject = 1, ProjectId = 1, ModuleId = 2, CustomerId = 1, Start = lastMonth.AddDays(2).AddHours(9), Stop = lastMonth.AddDays(2).AddHours(11.25), Billable = true, Comment = "Reproduced and fixed" });
            store.UserSpentTimes.Add(new UserSpentTime { Id = 12, UserId = 1, TaskId = 1, IdInProject = 1, ProjectId = 1, ModuleId = 2, CustomerId = 1, Start = lastMonth.AddDays(5).AddHours(14), Stop = lastMonth.AddDays(5).AddHours(14.75), Billable = true, Comment = "Review" });
            store.UserSpentTimes.Add(new UserSpentTime { Id = 13, UserId = 1, TaskId = 2, IdInProject = 2, ProjectId = 1, ModuleId = 1, CustomerId = 2, Start = lastMonth.AddDays(9).AddHours(10), Stop = lastMonth.AddDays(9).AddHours(11.5), Billable = false, Comment = "Research" });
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

        // The page lists tasks by a preset when the user selects it: it keeps the time of that use.
        public void KeepTimeUse(int userId, FilterManager manager, Preset preset)
        {
            var stored = Presets.FirstOrDefault(p => p.Id == preset.Id && p.UserId == userId && p.Page == manager.PageName);
            stored?.Rows.ForEach(r => r.LastUsedTime = preset.TimeUse);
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
