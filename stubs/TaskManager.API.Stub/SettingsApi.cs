// Stand-in of the task manager API server's routes behind the Settings page (IProjectRest, IUserRest and the ITaskRest
// look-ups it uses): projects and what they hold, teams and roles, organizations, users and invitations.
// Invitation mails are an outside service: the stand-in prints the register link it would mail.
using System.Security.Cryptography;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Stub
{
    public partial class ApiStub
    {
        static void MapSettings(WebApplication app)
        {
            // The client's origin, where the register links of invitations point.
            var clientOrigin = (app.Configuration["ClientOrigins"] ?? "http://127.0.0.1:5080").Split(',')[0].TrimEnd('/');

            app.MapGet("/api/Projects/GetProjects", (HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.First(u => u.Id == CurrentUserId(context));
                    return store.Projects.Where(p => user.IsGlobalAdmin || store.Members.Any(m => m.ProjectId == p.Id && m.UserId == user.Id)).Select(p => ProjectView(store, p)).ToList();
                }
            });
            app.MapGet("/api/Projects/GetProjectsForSettings", (HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.First(u => u.Id == CurrentUserId(context));
                    return store.Projects.Where(p => user.IsGlobalAdmin || store.HoldsRole(user.Id, p.Id, Store.AdminRoles)).Select(p => ProjectView(store, p)).ToList();
                }
            });
            app.MapPost("/api/Projects/AddRemoveProject", (AddProjectDTO dto, Store store) =>
            {
                lock (store.Lock)
                {
                    if (dto.ProjectId == 0)
                    {
                        var project = new Project { Id = store.Projects.Select(p => p.Id).DefaultIfEmpty().Max() + 1, Name = dto.Title, CreatedDate = DateTime.Today, OwnerId = dto.UserId };
                        store.Projects.Add(project);
                        store.Modules[project.Id] = new List<Module>();
                        store.Members.Add(new StubMember { ProjectId = project.Id, UserId = dto.UserId, RoleIds = { store.Roles.First(r => r.Name == "Project Admin").Id } });
                        return Results.Ok();
                    }
                    if (store.Tasks.Any(t => t.ProjectId == dto.ProjectId))
                        return Refusal("The project holds tasks.");
                    store.Projects.RemoveAll(p => p.Id == dto.ProjectId);
                    store.Members.RemoveAll(m => m.ProjectId == dto.ProjectId);
                    store.Rates.RemoveAll(r => r.ProjectId == dto.ProjectId);
                    store.Sprints.RemoveAll(s => s.ProjectId == dto.ProjectId);
                    return Results.Ok();
                }
            });
            app.MapGet("/api/Projects/RenameProject/{projectId}/{projectName}", (int projectId, string projectName, Store store) =>
            {
                lock (store.Lock)
                    store.Projects.First(p => p.Id == projectId).Name = Uri.UnescapeDataString(projectName);
            });

            app.MapGet("/api/Projects/GetProjectModules/{projectId}", (int projectId, Store store) =>
            {
                lock (store.Lock)
                    return ModuleViews(store, projectId);
            });
            app.MapPost("/api/Projects/AddModule", (AddModuleDTO dto, Store store) =>
            {
                lock (store.Lock)
                {
                    Store.Of(store.Modules, dto.ProjectId).Add(new Module { Id = Store.NextId(store.Modules, m => m.Id), Name = dto.NewModuleName, PricingMethodId = dto.PricingMethodId == 0 ? null : dto.PricingMethodId });
                    return ModuleViews(store, dto.ProjectId);
                }
            });
            app.MapPost("/api/Projects/UpdateModule", (Module dto, Store store) =>
            {
                lock (store.Lock)
                {
                    var module = store.Modules.Values.SelectMany(l => l).First(m => m.Id == dto.Id);
                    module.Name = dto.Name;
                    module.PricingMethodId = dto.PricingMethodId;
                }
            });
            app.MapPost("/api/Projects/UpdateModuleActiveState", (int moduleId, bool active, Store store) =>
            {
                lock (store.Lock)
                    _ = active ? store.InactiveModules.Remove(moduleId) : store.InactiveModules.Add(moduleId);
            });
            app.MapGet("/api/Projects/RemoveModule/{moduleId}/{projectId}", (int moduleId, int projectId, Store store) =>
            {
                lock (store.Lock)
                {
                    int used = store.Tasks.Count(t => t.ModuleId == moduleId);
                    if (used > 0)
                        return Results.Problem(title: $"The module can't be removed: {used} task(s) use it.", detail: $"Module {moduleId} is used by {used} task(s).", statusCode: StatusCodes.Status400BadRequest);
                    Store.Of(store.Modules, projectId).RemoveAll(m => m.Id == moduleId);
                    return Results.Json(ModuleViews(store, projectId));
                }
            });

            MapNamedList(app, s => s.Subsystems, "GetProjectSubsystems", "AddSubSystem", "RenameSubSystems", "RemoveSubSystem", null);
            MapNamedList(app, s => s.Versions, "GetProjectVersions", "AddVersion", "RenameVersions", "RemoveVersion", null);
            MapNamedList(app, s => s.CustomerDepartments, "GetProjectCustomerDepartments", "AddCustomerDepartment", "RenameCustomerDepartments", "RemoveCustomerDepartment", null);
            MapNamedList(app, s => s.Departments, "GetProjectDepartments", "AddDepartment", "RenameDepartment", "RemoveDepartment",
                (store, id) => store.Tasks.Where(t => t.DepartmentId == id).ToList().ForEach(t => t.DepartmentId = null));
            app.MapGet("/api/Projects/RemoveTeamModule/{projectId}/{id}", (int projectId, int id, Store store) =>
            {
                lock (store.Lock)
                {
                    Store.Of(store.Departments, projectId).RemoveAll(d => d.Id == id);
                    return Store.Of(store.Departments, projectId).ToList();
                }
            });

            app.MapGet("/api/Projects/GetProjectSites/{projectId}", (int projectId, Store store) =>
            {
                lock (store.Lock)
                    return Store.Of(store.Sites, projectId).ToList();
            });
            app.MapGet("/api/Projects/AddSite/{projectId}/{name}", (int projectId, string name, Store store) =>
            {
                lock (store.Lock)
                {
                    Store.Of(store.Sites, projectId).Add(new Site(Store.NextId(store.Sites, s => s.Id), Uri.UnescapeDataString(name), false));
                    return Store.Of(store.Sites, projectId).ToList();
                }
            });
            app.MapGet("/api/Projects/RenameSites/{id}/{name}", (int id, string name, Store store) =>
            {
                lock (store.Lock)
                    store.Sites.Values.SelectMany(l => l).First(s => s.Id == id).Name = Uri.UnescapeDataString(name);
            });
            app.MapPost("/api/Projects/UpdateSiteProductionStatus", (int siteId, bool isProduction, Store store) =>
            {
                lock (store.Lock)
                    store.Sites.Values.SelectMany(l => l).First(s => s.Id == siteId).IsProduction = isProduction;
            });
            app.MapGet("/api/Projects/RemoveSite/{projectId}/{id}", (int projectId, int id, Store store) =>
            {
                lock (store.Lock)
                {
                    Store.Of(store.Sites, projectId).RemoveAll(s => s.Id == id);
                    return Store.Of(store.Sites, projectId).ToList();
                }
            });

            app.MapGet("/api/Projects/GetProjectTeam/{projectId}", (int projectId, Store store) =>
            {
                lock (store.Lock)
                    return TeamView(store, projectId);
            });
            app.MapGet("/api/Projects/AddRemoveTeamMember/{projectId}/{userId}", (int projectId, int userId, Store store) =>
            {
                lock (store.Lock)
                {
                    if (!store.Users.Any(u => u.Id == userId))
                        return Results.NotFound();
                    if (store.Members.RemoveAll(m => m.ProjectId == projectId && m.UserId == userId) == 0)
                        store.Members.Add(new StubMember { ProjectId = projectId, UserId = userId });
                    return Results.Json(TeamView(store, projectId));
                }
            });
            app.MapPost("/api/Users/AddRemoveRoleToUser/{userId}/{projectId}/{roleId}", (int userId, int projectId, int roleId, Store store) =>
            {
                lock (store.Lock)
                {
                    var member = store.Members.FirstOrDefault(m => m.ProjectId == projectId && m.UserId == userId);
                    if (member == null || !store.Roles.Any(r => r.Id == roleId))
                        return Results.BadRequest();
                    if (!member.RoleIds.Remove(roleId))
                        member.RoleIds.Add(roleId);
                    return Results.Json(store.Roles.Where(r => member.RoleIds.Contains(r.Id)).ToList());
                }
            });
            app.MapGet("/api/Users/GetRoles", (Store store) =>
            {
                lock (store.Lock)
                    return store.Roles.ToList();
            });
            app.MapGet("/api/Users/GetUserRoles/{projectId}", (int projectId, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var member = store.Members.FirstOrDefault(m => m.ProjectId == projectId && m.UserId == CurrentUserId(context));
                    return store.Roles.Where(r => member != null && member.RoleIds.Contains(r.Id)).ToList();
                }
            });
            app.MapGet("/api/Users/CheckIfAdmin/{userId}", (int userId, Store store) =>
            {
                lock (store.Lock)
                    return store.Projects.Any(p => store.HoldsRole(userId, p.Id, "Project Admin"));
            });

            app.MapGet("/api/Projects/GetProjectRates/{projectId}", (int projectId, Store store) =>
            {
                lock (store.Lock)
                    return RateViews(store, projectId);
            });
            app.MapGet("/api/Projects/AddRate", (int customerId, int projectId, int? moduleId, int? taskTypeId, int? userId, decimal value, Store store) =>
            {
                lock (store.Lock)
                {
                    if (store.Rates.Any(r => r.ProjectId == projectId && r.CustomerId == customerId && r.ModuleId == moduleId && r.TaskTypeId == taskTypeId && r.UserId == userId))
                        return Results.Problem(title: "This rate already exists.", detail: "A rate for this customer, module and user already exists.", statusCode: StatusCodes.Status400BadRequest);
                    store.Rates.Add(new StubRate { Id = store.Rates.Select(r => r.Id).DefaultIfEmpty().Max() + 1, ProjectId = projectId, CustomerId = customerId, ModuleId = moduleId, TaskTypeId = taskTypeId, UserId = userId, Value = value });
                    return Results.Json(RateViews(store, projectId));
                }
            });
            app.MapGet("/api/Projects/RemoveRate/{projectId}/{rateId}", (int projectId, int rateId, Store store) =>
            {
                lock (store.Lock)
                {
                    store.Rates.RemoveAll(r => r.Id == rateId);
                    return RateViews(store, projectId);
                }
            });

            app.MapGet("/api/Projects/GetAdminOrganizations", (HttpContext context, Store store) =>
            {
                lock (store.Lock)
                    return AdminOrganizations(store, CurrentUserId(context));
            });
            app.MapPost("/api/Projects/GetOrganizations", (IDS ids, Store store) =>
            {
                lock (store.Lock)
                {
                    var customerIds = store.Members.Where(m => ids.Ids.Contains(m.ProjectId)).Select(m => store.Users.First(u => u.Id == m.UserId).CustomerId).ToList();
                    return store.Organizations.Where(o => customerIds.Contains(o.Id)).ToList();
                }
            });
            app.MapGet("/api/Projects/AddOrganization/{name}", (string name, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    store.Organizations.Add(new IdNameDTO(store.Organizations.Select(o => o.Id).DefaultIfEmpty().Max() + 1, Uri.UnescapeDataString(name)));
                    return AdminOrganizations(store, CurrentUserId(context));
                }
            });
            app.MapGet("/api/Projects/RenameOrganizations/{id}/{name}", (int id, string name, Store store) =>
            {
                lock (store.Lock)
                    store.Organizations.First(o => o.Id == id).Name = Uri.UnescapeDataString(name);
            });
            app.MapGet("/api/Projects/RemoveOrganization/{id}", (int id, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    if (store.Users.Any(u => u.CustomerId == id) || store.Rates.Any(r => r.CustomerId == id))
                        return Refusal("The organization has users or rates.");
                    store.Organizations.RemoveAll(o => o.Id == id);
                    return Results.Json(AdminOrganizations(store, CurrentUserId(context)));
                }
            });

            app.MapGet("/api/Users/GetAdminUsers", (HttpContext context, Store store) =>
            {
                lock (store.Lock)
                    return AdminUsers(store, CurrentUserId(context));
            });
            // The users one administers, for a project one administers.
            app.MapGet("/api/Users/GetAdminUsersByProject/{projectId}", (int projectId, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var userId = CurrentUserId(context);
                    return store.Users.First(u => u.Id == userId).IsGlobalAdmin || store.HoldsRole(userId, projectId, Store.AdminRoles) ? AdminUsers(store, userId) : new List<IdNameDTO>();
                }
            });
            app.MapPost("/api/Users/UpdateUser", (UserDetailed dto, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.First(u => u.Id == dto.Id);
                    user.Name = dto.Name;
                    user.Surname = dto.Surname;
                    user.Email = dto.Email;
                    user.CustomerId = dto.CustomerId;
                    return ToUserDetailed(user);
                }
            });
            app.MapPost("/api/Users/SendInvite", (SendInviteDTO dto, Store store) =>
            {
                lock (store.Lock)
                    return Invite(store, dto, clientOrigin);
            });
            app.MapPost("/api/Users/SendInviteProjectAdmin", (SendInviteDTO dto, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    if (!store.HoldsRole(CurrentUserId(context), dto.ProjectId, "Project Admin", "Project Manager"))
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    return Invite(store, dto, clientOrigin);
                }
            });
            app.MapPost("/api/Users/ResendInvite/{userId}", (int userId, Store store) =>
            {
                lock (store.Lock)
                {
                    var user = store.Users.FirstOrDefault(u => u.Id == userId);
                    if (user == null)
                        return Results.NotFound();
                    MailInvitation(user, clientOrigin);
                    return Results.Ok();
                }
            });

            app.MapGet("/api/Tasks/GetPricingMethods", (Store store) =>
            {
                lock (store.Lock)
                    return store.PricingMethods.ToList();
            });
            app.MapGet("/api/Tasks/GetTaskTypes", (Store store) =>
            {
                lock (store.Lock)
                    return store.Types.Select(t => new IdNameDTO(t.Id, t.Name)).ToList();
            });
            MapLinkedTasks(app, "GetSiteTasks", (t, id) => t.FoundInSiteId == id || t.TargetSiteIds.Contains(id));
            MapLinkedTasks(app, "GetVersionTasks", (t, id) => t.FoundInVersionId == id || t.TargetVersionId == id);
            MapLinkedTasks(app, "GetSubsystemTasks", (t, id) => t.SubsystemIds.Contains(id));
            MapLinkedTasks(app, "GetDepartmentTasks", (t, id) => t.DepartmentId == id);
        }

        // The get/add/rename/remove routes of a project's list of names (sub-systems, versions, departments...).
        static void MapNamedList(WebApplication app, Func<Store, Dictionary<int, List<IdNameDTO>>> lists, string get, string add, string rename, string remove, Action<Store, int> unlink)
        {
            app.MapGet($"/api/Projects/{get}/{{projectId}}", (int projectId, Store store) =>
            {
                lock (store.Lock)
                    return Store.Of(lists(store), projectId).ToList();
            });
            app.MapGet($"/api/Projects/{add}/{{projectId}}/{{name}}", (int projectId, string name, Store store) =>
            {
                lock (store.Lock)
                {
                    Store.Of(lists(store), projectId).Add(new IdNameDTO(Store.NextId(lists(store), i => i.Id), Uri.UnescapeDataString(name)));
                    return Store.Of(lists(store), projectId).ToList();
                }
            });
            app.MapGet($"/api/Projects/{rename}/{{id}}/{{name}}", (int id, string name, Store store) =>
            {
                lock (store.Lock)
                    lists(store).Values.SelectMany(l => l).First(i => i.Id == id).Name = Uri.UnescapeDataString(name);
            });
            app.MapGet($"/api/Projects/{remove}/{{projectId}}/{{id}}", (int projectId, int id, Store store) =>
            {
                lock (store.Lock)
                {
                    Store.Of(lists(store), projectId).RemoveAll(i => i.Id == id);
                    unlink?.Invoke(store, id);
                    return Store.Of(lists(store), projectId).ToList();
                }
            });
        }

        static void MapLinkedTasks(WebApplication app, string route, Func<StubTask, int, bool> links)
        {
            app.MapGet($"/api/Tasks/{route}/{{id}}", (int id, Store store) =>
            {
                lock (store.Lock)
                    return store.Tasks.Where(t => links(t, id)).Select(t => new IdNameDTO(t.Id, $"#{t.IdInProject} {t.Title}")).ToList();
            });
        }

        static IResult Invite(Store store, SendInviteDTO dto, string clientOrigin)
        {
            if (string.IsNullOrWhiteSpace(dto.Email) || store.Users.Any(u => string.Equals(u.Email, dto.Email, StringComparison.OrdinalIgnoreCase)))
                return Refusal("A user with this email already exists.");
            var user = new StubUser { Id = store.Users.Max(u => u.Id) + 1, Email = dto.Email, Name = dto.Name, Surname = dto.Surname, CustomerId = dto.OrganizationId };
            store.Users.Add(user);
            if (store.Projects.Any(p => p.Id == dto.ProjectId))
                store.Members.Add(new StubMember { ProjectId = dto.ProjectId, UserId = user.Id });
            MailInvitation(user, clientOrigin);
            return Results.Ok();
        }

        static void MailInvitation(StubUser user, string clientOrigin)
        {
            user.InviteToken = Guid.NewGuid().ToString("N");
            user.TempPass = Convert.ToHexString(RandomNumberGenerator.GetBytes(4));
            Console.WriteLine($"Invitation mail to {user.Email}: {clientOrigin}/Account/Register/{user.InviteToken} (temporary password {user.TempPass})");
        }

        static GetProjectsViewModel ProjectView(Store store, Project project) => new GetProjectsViewModel
        {
            Id = project.Id,
            ProjectName = project.Name,
            Teams = TeamView(store, project.Id),
            Modules = ModuleViews(store, project.Id),
            SubSystems = Store.Of(store.Subsystems, project.Id).ToList(),
            TeamsModule = Store.Of(store.Departments, project.Id).ToList(),
            CustomerDepartments = Store.Of(store.CustomerDepartments, project.Id).ToList(),
            Versions = Store.Of(store.Versions, project.Id).ToList(),
            Sites = Store.Of(store.Sites, project.Id).ToList(),
            Rates = RateViews(store, project.Id)
        };

        static List<IdNameExtended> ModuleViews(Store store, int projectId) => Store.Of(store.Modules, projectId)
            .Select(m => new IdNameExtended { Id = m.Id, Name = m.Name, IsActive = !store.InactiveModules.Contains(m.Id), PricingMethodId = m.PricingMethodId }).ToList();

        static List<TeamViewModel> TeamView(Store store, int projectId) => store.Members.Where(m => m.ProjectId == projectId)
            .Select(m => (member: m, user: store.Users.First(u => u.Id == m.UserId)))
            .Select(x => new TeamViewModel { UserId = x.user.Id, UserName = x.user.Email, Email = x.user.Email, Name = x.user.Name, Surname = x.user.Surname, Roles = store.Roles.Where(r => x.member.RoleIds.Contains(r.Id)).ToList() })
            .ToList();

        static List<Rate> RateViews(Store store, int projectId) => store.Rates.Where(r => r.ProjectId == projectId).Select(r => new Rate
        {
            Id = r.Id,
            Customer = store.Organizations.FirstOrDefault(o => o.Id == r.CustomerId)?.Name,
            Module = Store.Of(store.Modules, projectId).FirstOrDefault(m => m.Id == r.ModuleId)?.Name,
            User = store.UserName(r.UserId),
            Value = r.Value
        }).ToList();

        // The organizations a user administers: all for a global admin, else those of the teams of the projects they administer.
        static List<IdNameDTO> AdminOrganizations(Store store, int userId)
        {
            var users = AdminUsers(store, userId).Select(u => store.Users.First(s => s.Id == u.Id).CustomerId).ToList();
            return store.Organizations.Where(o => store.Users.First(u => u.Id == userId).IsGlobalAdmin || users.Contains(o.Id)).ToList();
        }

        // The users a user administers: all for a global admin, else the teams of the projects they administer.
        static List<IdNameDTO> AdminUsers(Store store, int userId)
        {
            var global = store.Users.First(u => u.Id == userId).IsGlobalAdmin;
            return store.Users.Where(u => global || store.Members.Any(m => m.UserId == u.Id && store.HoldsRole(userId, m.ProjectId, Store.AdminRoles)))
                .Select(u => new IdNameDTO(u.Id, string.IsNullOrWhiteSpace(u.Name + u.Surname) ? u.Email : (u.Name + " " + u.Surname).Trim())).ToList();
        }

        static UserDetailed ToUserDetailed(StubUser user) => new UserDetailed { Id = user.Id, UserName = user.Email, Name = user.Name, Surname = user.Surname, Email = user.Email, CustomerId = user.CustomerId };
    }
}
