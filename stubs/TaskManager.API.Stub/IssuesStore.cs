// Stand-in of the task manager API server's database: the users' filter presets of each page, versions and
// resolutions that the issues and the inbox filter by, seeded at start.
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;

namespace TaskManager.API.Stub
{
    public partial class Store
    {
        public List<IdNameDTO> Resolutions { get; } = new();

        static void SeedIssues(Store store)
        {
            store.Resolutions.AddRange(new[] { new IdNameDTO(1, "Fixed"), new IdNameDTO(2, "Won't fix") });
            var task = store.Tasks.First(t => t.Id == 2);
            task.TesterId = 1;
            task.FoundInVersionId = 1;
            task.TargetVersionId = 2;
        }

        public static List<Module> ProjectModules(Store store, int projectId) => store.Modules.GetValueOrDefault(projectId) ?? new();

        public string ModuleName(StubTask task) => ProjectModules(this, task.ProjectId).FirstOrDefault(m => m.Id == task.ModuleId)?.Name;

        public List<IdNameDTO> SubsystemsOf(StubTask task) => Of(Subsystems, task.ProjectId).Where(s => task.SubsystemIds.Contains(s.Id)).ToList();
    }
}
