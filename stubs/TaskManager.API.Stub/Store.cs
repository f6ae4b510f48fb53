// Stand-in of the task manager API server's database: the data lives in memory, seeded at start.
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Stub
{
    public class StubUser
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public bool IsGlobalAdmin { get; set; }
        public int? CustomerId { get; set; }
        // An invited user signs up with these (the invitation's token and temporary password); null once registered.
        public string InviteToken { get; set; }
        public string TempPass { get; set; }
    }

    public class StubTask
    {
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public int IdInProject { get; set; }
        public string Title { get; set; }
        public int ModuleId { get; set; }
        public int StateId { get; set; }
        public int TypeId { get; set; }
        public int PriorityId { get; set; }
        public int? SprintId { get; set; }
        public int SubmitterId { get; set; }
        public int? FixerId { get; set; }
        public int? FoundInVersionId { get; set; }
        public int? TargetVersionId { get; set; }
        public int? FoundInSiteId { get; set; }
        public int? DepartmentId { get; set; }
        public List<int> SubsystemIds { get; set; } = new();
        public int? RequestedByCustomerId { get; set; }
        public int? TesterId { get; set; }
        public int? ResolutionId { get; set; }
        public int? VersionId { get; set; }
        public int? PricingMethodId { get; set; }
        public decimal? HourlyRate { get; set; }
        public bool InvoiceIssued { get; set; }
        public bool HourlyReportCompleted { get; set; }
        public bool ShowInVerContent { get; set; }
        public string Description { get; set; }
        public int? ContactId { get; set; }
        public bool IsApprovalNeeded { get; set; }
        public bool Approved { get; set; }
        public DateTime? SubmitTime { get; set; }
        public DateTime? TargetDate { get; set; }
        public List<int> SubFixerIds { get; set; } = new();
        public List<int> TargetSiteIds { get; set; } = new();
        public List<int> CustomerDepartmentIds { get; set; } = new();
        public List<int> ShowToCustomerIds { get; set; } = new();
    }

    public partial class Store
    {
        public const string SeedEmail = "admin@example.com";
        public const string SeedPassword = "Admin123!";

        public object Lock { get; } = new object();
        public List<StubUser> Users { get; } = new();
        public List<Project> Projects { get; } = new();
        public Dictionary<int, List<Module>> Modules { get; } = new();
        public List<State> States { get; } = new();
        public List<TaskType> Types { get; } = new();
        public List<TaskPriority> Priorities { get; } = new();
        public List<Sprint> Sprints { get; } = new();
        public List<StubTask> Tasks { get; } = new();
        public List<Comment> Comments { get; } = new();

        public static Store Seed()
        {
            var store = new Store();
            store.Users.Add(new StubUser { Id = 1, Email = SeedEmail, Password = SeedPassword, Name = "Ada", Surname = "Admin", IsGlobalAdmin = true });
            store.Projects.Add(new Project { Id = 1, Name = "Demo project", CreatedDate = DateTime.Today.AddMonths(-2), OwnerId = 1 });
            store.Modules[1] = new List<Module> { new Module { Id = 1, Name = "Backend" }, new Module { Id = 2, Name = "Frontend" } };
            // Ids as the client's rules know them: 4 Fixed, 5 Closed, 6 Final testing.
            string[] states = { "New", "In progress", "Testing", "Fixed", "Closed", "Final testing" };
            int[] sorts = { 1, 2, 3, 4, 6, 5 };
            for (int i = 0; i < states.Length; i++)
                store.States.Add(new State { Id = i + 1, Name = states[i], Sort = sorts[i] });
            store.Types.AddRange(new[] { new TaskType { Id = 1, Name = "Bug" }, new TaskType { Id = 2, Name = "Feature" } });
            string[] priorities = { "Show-stopper", "Critical", "Major", "Normal", "Minor", "No Fix Planned" };
            for (int i = 0; i < priorities.Length; i++)
                store.Priorities.Add(new TaskPriority { Id = i + 1, Name = priorities[i] });
            store.Sprints.Add(new Sprint { Id = 1, ProjectId = 1, Name = "Sprint 1", StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today.AddDays(7) });
            store.Tasks.Add(new StubTask { Id = 1, ProjectId = 1, IdInProject = 1, Title = "Login page shows no error", ModuleId = 2, StateId = 1, TypeId = 1, PriorityId = 2, SprintId = 1, SubmitterId = 1, FixerId = 1 });
            store.Tasks.Add(new StubTask { Id = 2, ProjectId = 1, IdInProject = 2, Title = "Export issues to Excel", ModuleId = 1, StateId = 2, TypeId = 2, PriorityId = 4, SprintId = 1, SubmitterId = 1, FixerId = 1 });
            store.Tasks.Add(new StubTask { Id = 3, ProjectId = 1, IdInProject = 3, Title = "Plan the next release", ModuleId = 1, StateId = 1, TypeId = 2, PriorityId = 5, SprintId = null, SubmitterId = 1 });
            store.Comments.Add(new Comment { Id = 1, TaskId = 1, UserId = 1, UserName = SeedEmail, SubmitTime = DateTime.Now.AddHours(-3), Text = "Can you check this?", ReplyAwaited = true, Recipients = "1" });
            store.Comments.Add(new Comment { Id = 2, TaskId = 2, UserId = 1, UserName = SeedEmail, SubmitTime = DateTime.Now.AddHours(-1), Text = "Started on it.", ReplyAwaited = false, Recipients = "1" });
            SeedSettings(store);
            SeedAccount(store);
            SeedActivities(store);
            SeedReports(store);
            SeedIssues(store);
            SeedAgile(store);
            SeedTask(store);
            return store;
        }

        public static bool IsRecipient(Comment comment, int userId)
        {
            return (comment.Recipients ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Any(r => r.Trim() == userId.ToString());
        }

        // The comments that await the user's reply: the Inbox count.
        public int AwaitedReplies(int userId) => Comments.Count(c => c.ReplyAwaited && IsRecipient(c, userId));
    }
}
