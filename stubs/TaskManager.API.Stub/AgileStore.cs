// Stand-in of the task manager API server's database: the agile board's seed preset (presets are kept as in ReportsStore.cs).
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;

namespace TaskManager.API.Stub
{
    public partial class Store
    {
        static void SeedAgile(Store store)
        {
            var manager = new AgileFilterManager();
            var preset = manager.CreateBasePreset("Sprint 1 board", new IdNameDTO(1, "Demo project"), new IdNameDTO(1, "Sprint 1"));
            store.SavePreset(1, manager, preset);
        }
    }
}
