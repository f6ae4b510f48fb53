// Stand-in of the task manager API server's database: what the task view reads and writes (task drafts, attached files
// with their bytes, spent times, module documents and their roles), seeded at start.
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

        static void SeedTask(Store store)
        {
            // The seeded admin also manages the demo project: a Project Manager approves tasks and prices them.
            store.Members.First(m => m.ProjectId == 1 && m.UserId == 1).RoleIds.Add(2);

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

        public StubTask FindTask(int taskId) => Tasks.FirstOrDefault(t => t.Id == taskId) ?? Drafts.FirstOrDefault(t => t.Id == taskId);

        public int NextTaskId() => Tasks.Concat(Drafts).Select(t => t.Id).DefaultIfEmpty().Max() + 1;

        public string UserName(int? userId) => Users.Where(u => u.Id == userId).Select(u => (u.Name + " " + u.Surname).Trim()).FirstOrDefault();
    }
}
