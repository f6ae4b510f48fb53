// Stand-in of the task manager API server's database: what the task view reads and writes (task drafts, attached files
// with their bytes, spent times, module documents and their roles) and the project look-ups it offers, seeded at start.
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Stub
{
    public class StubFile
    {
        public int Id { get; set; }
        public int TaskId { get; set; }
        public string Name { get; set; }
        public byte[] Data { get; set; }
        public DateTime SubmitTime { get; set; }
    }

    public class StubMember
    {
        public int ProjectId { get; set; }
        public int UserId { get; set; }
        public List<int> RoleIds { get; set; } = new();
    }

    public class StubDocument
    {
        public ModuleDocumentModel Document { get; set; }
        public List<int> RoleIds { get; set; } = new();
    }

    public partial class Store
    {
        // A new task gets its id before it is saved (to hold files and comments); it joins Tasks when saved.
        public List<StubTask> Drafts { get; } = new();
        public List<StubFile> Files { get; } = new();
        public List<StubDocument> Documents { get; } = new();

        // The same lists as issue 10's SettingsStore (teams and roles, organizations, project lists), issue 8's
        // UserSpentTimes and issue 7's Resolutions; the merge keeps one copy.
        public List<IdNameDTO> Roles { get; } = new();
        public List<IdNameDTO> PricingMethods { get; } = new();
        public List<StubMember> Members { get; } = new();
        public List<IdNameDTO> Organizations { get; } = new();
        public Dictionary<int, List<IdNameDTO>> Subsystems { get; } = new();
        public Dictionary<int, List<IdNameDTO>> Departments { get; } = new();
        public Dictionary<int, List<IdNameDTO>> CustomerDepartments { get; } = new();
        public Dictionary<int, List<IdNameDTO>> Versions { get; } = new();
        public Dictionary<int, List<Site>> Sites { get; } = new();
        public List<IdNameDTO> Resolutions { get; } = new();
        public List<UserSpentTime> UserSpentTimes { get; } = new();

        static void SeedTask(Store store)
        {
            string[] roles = { "Project Admin", "Project Manager", "Billing Manager", "Developer", "Tester" };
            for (int i = 0; i < roles.Length; i++)
                store.Roles.Add(new IdNameDTO(i + 1, roles[i]));
            store.PricingMethods.AddRange(new[] { new IdNameDTO(1, "Fixed price"), new IdNameDTO(2, "Hourly"), new IdNameDTO(3, "Time by staff") });
            store.Organizations.AddRange(new[] { new IdNameDTO(1, "Acme Corp"), new IdNameDTO(2, "Globex") });
            store.Users.Add(new StubUser { Id = store.Users.Max(u => u.Id) + 1, Email = "dev@example.com", Name = "Dana", Surname = "Developer", CustomerId = 1 });
            // The seeded admin manages the demo project: a Project Manager approves tasks and prices them.
            store.Members.Add(new StubMember { ProjectId = 1, UserId = 1, RoleIds = { 1, 2 } });
            store.Members.Add(new StubMember { ProjectId = 1, UserId = store.Users.Max(u => u.Id), RoleIds = { 4 } });
            store.Subsystems[1] = new List<IdNameDTO> { new IdNameDTO(1, "Billing"), new IdNameDTO(2, "Reporting") };
            store.Departments[1] = new List<IdNameDTO> { new IdNameDTO(1, "Support"), new IdNameDTO(2, "Sales") };
            store.CustomerDepartments[1] = new List<IdNameDTO> { new IdNameDTO(1, "Accounting") };
            store.Versions[1] = new List<IdNameDTO> { new IdNameDTO(1, "1.0"), new IdNameDTO(2, "1.1") };
            store.Sites[1] = new List<Site> { new Site(1, "Main office", true), new Site(2, "Test lab", false) };
            store.Resolutions.AddRange(new[] { new IdNameDTO(1, "Fixed"), new IdNameDTO(2, "Won't fix") });

            foreach (var task in store.Tasks)
            {
                task.Description = "{\"ops\":[{\"insert\":\"" + task.Title + ".\\n\"}]}";
                task.DepartmentId = 1;
                task.CustomerDepartmentIds.Add(1);
                task.SubmitTime = DateTime.Now.AddDays(-task.Id);
            }
            store.Tasks[1].IsApprovalNeeded = true;
            store.Documents.Add(new StubDocument { Document = new ModuleDocumentModel { Id = 1, ModuleId = 2, Name = "Frontend style guide", Link = "https://example.com/style-guide", Submitter = SeedEmail, SubmitDate = DateTime.Today.AddDays(-10) } });
        }

        public static List<T> Of<T>(Dictionary<int, List<T>> lists, int projectId)
        {
            if (!lists.TryGetValue(projectId, out var list))
                lists[projectId] = list = new List<T>();
            return list;
        }

        public StubTask FindTask(int taskId) => Tasks.FirstOrDefault(t => t.Id == taskId) ?? Drafts.FirstOrDefault(t => t.Id == taskId);

        public int NextTaskId() => Tasks.Concat(Drafts).Select(t => t.Id).DefaultIfEmpty().Max() + 1;

        public string UserName(int? userId) => Users.Where(u => u.Id == userId).Select(u => (u.Name + " " + u.Surname).Trim()).FirstOrDefault();
    }
}
