// Stand-in of the task manager API server's database: what the Settings page keeps (teams and their roles, modules'
// state, sub-systems, departments, customer departments, versions, sites, organizations, rates), seeded at start.
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Stub
{
    public class StubMember
    {
        public int ProjectId { get; set; }
        public int UserId { get; set; }
        public List<int> RoleIds { get; set; } = new();
    }

    public class StubRate
    {
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public int CustomerId { get; set; }
        public int? ModuleId { get; set; }
        public int? TaskTypeId { get; set; }
        public int? UserId { get; set; }
        public decimal Value { get; set; }
    }

    public partial class Store
    {
        public const string LeadEmail = "lead@example.com";
        public const string LeadPassword = "Lead123!";
        public static readonly string[] AdminRoles = { "Project Admin", "Project Manager", "Billing Manager" };

        public List<IdNameDTO> Roles { get; } = new();
        public List<IdNameDTO> PricingMethods { get; } = new();
        public List<StubMember> Members { get; } = new();
        public HashSet<int> InactiveModules { get; } = new();
        public List<IdNameDTO> Organizations { get; } = new();
        public Dictionary<int, List<IdNameDTO>> Subsystems { get; } = new();
        public Dictionary<int, List<IdNameDTO>> Departments { get; } = new();
        public Dictionary<int, List<IdNameDTO>> CustomerDepartments { get; } = new();
        public Dictionary<int, List<IdNameDTO>> Versions { get; } = new();
        public Dictionary<int, List<Site>> Sites { get; } = new();
        public List<StubRate> Rates { get; } = new();

        static void SeedSettings(Store store)
        {
            string[] roles = { "Project Admin", "Project Manager", "Billing Manager", "Developer", "Tester" };
            for (int i = 0; i < roles.Length; i++)
                store.Roles.Add(new IdNameDTO(i + 1, roles[i]));
            // Id 3 is the method whose tasks need the work time report (PricingMethodTypeEnum.TimeByStaff).
            store.PricingMethods.AddRange(new[] { new IdNameDTO(1, "Fixed price"), new IdNameDTO(2, "Hourly"), new IdNameDTO(3, "Time by staff") });
            store.Organizations.AddRange(new[] { new IdNameDTO(1, "Acme Corp"), new IdNameDTO(2, "Globex") });

            int next = store.Users.Max(u => u.Id) + 1;
            var developer = new StubUser { Id = next, Email = "dev@example.com", Name = "Dana", Surname = "Developer", CustomerId = 1 };
            var lead = new StubUser { Id = next + 1, Email = LeadEmail, Password = LeadPassword, Name = "Leo", Surname = "Lead", CustomerId = 2 };
            store.Users.AddRange(new[] { developer, lead });
            store.Members.Add(new StubMember { ProjectId = 1, UserId = 1, RoleIds = { 1 } });
            store.Members.Add(new StubMember { ProjectId = 1, UserId = developer.Id, RoleIds = { 4 } });
            store.Members.Add(new StubMember { ProjectId = 1, UserId = lead.Id, RoleIds = { 1 } });
            foreach (var module in store.Modules[1])
                module.PricingMethodId = 2;

            store.Subsystems[1] = new List<IdNameDTO> { new IdNameDTO(1, "Billing"), new IdNameDTO(2, "Reporting") };
            store.Departments[1] = new List<IdNameDTO> { new IdNameDTO(1, "Support"), new IdNameDTO(2, "Sales") };
            store.CustomerDepartments[1] = new List<IdNameDTO> { new IdNameDTO(1, "Accounting") };
            store.Versions[1] = new List<IdNameDTO> { new IdNameDTO(1, "1.0"), new IdNameDTO(2, "1.1") };
            store.Sites[1] = new List<Site> { new Site(1, "Main office", true), new Site(2, "Test lab", false) };
            var task = store.Tasks.First(t => t.Id == 1);
            task.FoundInVersionId = 1;
            task.FoundInSiteId = 1;
            task.DepartmentId = 1;
            task.SubsystemIds.Add(1);
        }

        public static List<T> Of<T>(Dictionary<int, List<T>> lists, int projectId)
        {
            if (!lists.TryGetValue(projectId, out var list))
                lists[projectId] = list = new List<T>();
            return list;
        }

        public static int NextId<T>(Dictionary<int, List<T>> lists, Func<T, int> id) => lists.Values.SelectMany(l => l).Select(id).DefaultIfEmpty().Max() + 1;

        public bool HoldsRole(int userId, int projectId, params string[] roleNames)
        {
            var ids = Roles.Where(r => roleNames.Contains(r.Name)).Select(r => r.Id);
            return Members.Any(m => m.UserId == userId && m.ProjectId == projectId && m.RoleIds.Intersect(ids).Any());
        }

        public bool AdministersAny(int userId) => Users.First(u => u.Id == userId).IsGlobalAdmin || Projects.Any(p => HoldsRole(userId, p.Id, AdminRoles));
    }
}
