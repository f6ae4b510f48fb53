// Stand-in of the task manager API server's routes for the issues list and the inbox (comments awaiting the user's
// reply): the pages' presets, the filters' options, the tasks a preset selects, deleting tasks and resetting replies.
using System.Text.Json;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Stub
{
    public partial class ApiStub
    {
        static void MapIssues(WebApplication app)
        {
            var issues = new IssuesFilterManager();
            app.MapPost("/api/Filters/Issues/GetModules", (IDS ids, Store store) => ProjectLists(store, ids, p => Store.ProjectModules(store, p).Select(m => new IdNameDTO(m.Id, m.Name))));
            app.MapGet("/api/Filters/Issues/GetStates", (Store store) => { lock (store.Lock) return store.States.Select(s => new IdNameDTO(s.Id, s.Name)).ToList(); });
            app.MapGet("/api/Filters/Issues/GetTypes", (Store store) => { lock (store.Lock) return store.Types.Select(t => new IdNameDTO(t.Id, t.Name)).ToList(); });
            app.MapGet("/api/Filters/Issues/GetPriorities", (Store store) => { lock (store.Lock) return store.Priorities.Select(p => new IdNameDTO(p.Id, p.Name)).ToList(); });
            app.MapGet("/api/Filters/Issues/GetResolutions", (Store store) => { lock (store.Lock) return store.Resolutions.ToList(); });
            app.MapPost("/api/Filters/Issues/GetSubmitters", (IDS ids, Store store) => ProjectLists(store, ids, p => TaskUsers(store, p, t => t.SubmitterId)));
            app.MapPost("/api/Filters/Issues/GetTesters", (IDS ids, Store store) => ProjectLists(store, ids, p => TaskUsers(store, p, t => t.TesterId)));
            app.MapPost("/api/Filters/Issues/GetFixers", (IDS ids, Store store) => ProjectLists(store, ids, p => TaskUsers(store, p, t => t.FixerId)));
            app.MapPost("/api/Filters/Issues/GetVersions", (IDS ids, Store store) => ProjectLists(store, ids, p => store.Versions.GetValueOrDefault(p) ?? new()));
            app.MapPost("/api/Filters/Issues/GetTargetVersions", (IDS ids, Store store) => ProjectLists(store, ids, p => store.Versions.GetValueOrDefault(p) ?? new()));
            app.MapPost("/api/Filters/Issues/GetSprints", (IDS ids, Store store) => ProjectLists(store, ids, p => store.Sprints.Where(s => s.ProjectId == p).Select(s => new IdNameDTO(s.Id, s.Name))));
            // The projects' sub-systems, departments and customer departments, for the issues and the agile board.
            foreach (var route in new[] { "Issues/GetSubSystems", "Agile/GetAgileSubsystems" })
                app.MapPost("/api/Filters/" + route, (IDS ids, Store store) => ProjectLists(store, ids, p => store.Subsystems.GetValueOrDefault(p) ?? new()));
            foreach (var route in new[] { "Issues/GetDepartments", "Agile/GetAgileDepartments" })
                app.MapPost("/api/Filters/" + route, (IDS ids, Store store) => ProjectLists(store, ids, p => store.Departments.GetValueOrDefault(p) ?? new()));
            foreach (var route in new[] { "Issues/GetCustomerDepartments", "Agile/GetAgileCustomersDepartments" })
                app.MapPost("/api/Filters/" + route, (IDS ids, Store store) => ProjectLists(store, ids, p => store.CustomerDepartments.GetValueOrDefault(p) ?? new()));
            app.MapPost("/api/Filters/Issues/GetSites", (IDS ids, Store store) => ProjectLists(store, ids, p => (store.Sites.GetValueOrDefault(p) ?? new()).Select(s => new IdNameDTO(s.Id, s.Name))));
            app.MapPost("/api/Filters/Issues/GetShowInVerContents", (IDS ids) => new TasksFilterDTO().AllShowInVerContent);
            app.MapGet("/api/Filters/Issues/GetPricingMethods", (Store store) => { lock (store.Lock) return store.PricingMethods.ToList(); });

            app.MapPost("/api/Filters/Issues/GetTasksByPreset", (GetTasksByPresetREQM request, HttpContext context, Store store) =>
            {
                var preset = request.Preset;
                lock (store.Lock)
                {
                    store.KeepTimeUse(CurrentUserId(context), issues, preset);
                    return store.Tasks.Where(t => (request.ChangedTasks == null || request.ChangedTasks.Contains(t.Id))
                            && Allows(preset, issues.Project, t.ProjectId) && Allows(preset, issues.Modules, t.ModuleId) && Allows(preset, issues.States, t.StateId)
                            && Allows(preset, issues.Types, t.TypeId) && Allows(preset, issues.Priorities, t.PriorityId) && Allows(preset, issues.Submitters, t.SubmitterId)
                            && Allows(preset, issues.Fixers, t.FixerId) && Allows(preset, issues.Testers, t.TesterId) && Allows(preset, issues.Versions, t.FoundInVersionId)
                            && Allows(preset, issues.TargetVersions, t.TargetVersionId) && Allows(preset, issues.Sprints, t.SprintId) && Allows(preset, issues.Resolutions, t.ResolutionId)
                            && Allows(preset, issues.SubSystems, t.SubsystemIds) && Allows(preset, issues.Departments, t.DepartmentId) && Allows(preset, issues.CustomerDepartments, t.CustomerDepartmentIds)
                            && (Allows(preset, issues.Sites, t.FoundInSiteId) || Allows(preset, issues.Sites, t.TargetSiteIds)) && Allows(preset, issues.ShowInVerContents, t.ShowInVerContent ? 1 : 0)
                            && Allows(preset, issues.Customers, t.RequestedByCustomerId) && Allows(preset, issues.PricingMethods, t.PricingMethodId)
                            && Matches(preset.SearchValue, t))
                        .Select(t => ToTaskDTO(store, t)).ToList();
                }
            });
            app.MapPost("/api/Tasks/Task/RemoveList", (RemoveTasksREQM request, Store store) =>
            {
                lock (store.Lock)
                {
                    store.Tasks.RemoveAll(t => request.IDS.Ids.Contains(t.Id));
                    store.Comments.RemoveAll(c => request.IDS.Ids.Contains(c.TaskId));
                }
                return Results.Ok();
            });

            var waitList = new WaitListFilterManager();
            app.MapPost("/api/Filters/WaitList/GetModules", (IDS ids, Store store) => ProjectLists(store, ids, p => Store.ProjectModules(store, p).Select(m => new IdNameDTO(m.Id, m.Name))));
            app.MapPost("/api/Filters/WaitList/GetStates", (Store store) => { lock (store.Lock) return store.States.Select(s => new IdNameDTO(s.Id, s.Name)).ToList(); });
            app.MapPost("/api/Filters/WaitList/GetTypes", (Store store) => { lock (store.Lock) return store.Types.Select(t => new IdNameDTO(t.Id, t.Name)).ToList(); });
            app.MapPost("/api/Filters/WaitList/GetTargetVersions", (IDS ids, Store store) => ProjectLists(store, ids, p => store.Versions.GetValueOrDefault(p) ?? new()));
            app.MapPost("/api/Filters/WaitList/GetSubmitters", (IDS ids, Store store) => ProjectLists(store, ids, p =>
                store.Comments.Where(c => c.UserId.HasValue && store.Tasks.Any(t => t.Id == c.TaskId && t.ProjectId == p)).Select(c => UserName(store, c.UserId))));

            app.MapPost("/api/Filters/WaitList/GetTasksByPreset", (GetTasksByPresetREQM request, HttpContext context, Store store) =>
            {
                var preset = request.Preset;
                var userId = CurrentUserId(context);
                lock (store.Lock)
                {
                    store.KeepTimeUse(userId, waitList, preset);
                    return (from c in store.Comments
                            where c.ReplyAwaited && Store.IsRecipient(c, userId)
                            join t in store.Tasks on c.TaskId equals t.Id
                            where (request.ChangedTasks == null || request.ChangedTasks.Contains(t.Id))
                                && Allows(preset, waitList.Projects, t.ProjectId) && Allows(preset, waitList.Modules, t.ModuleId) && Allows(preset, waitList.States, t.StateId)
                                && Allows(preset, waitList.Types, t.TypeId) && Allows(preset, waitList.TargetVersions, t.TargetVersionId)
                                && Allows(preset, waitList.CommentSubmitters, c.UserId) && Matches(preset.SearchValue, t)
                            select ToWaitListTaskDto(store, t, c)).ToList();
                }
            });
            app.MapPost("/api/Tasks/ResetReplyComments", (List<WaitListTaskDto> tasks, HttpContext context, Store store) =>
            {
                var userId = CurrentUserId(context);
                lock (store.Lock)
                    foreach (var comment in store.Comments.Where(c => tasks.Any(t => t.CommentId == c.Id) && Store.IsRecipient(c, userId)))
                        comment.ReplyAwaited = false;
                return Results.Ok();
            });
        }

        /// <summary>
        /// True when the preset's filter of that type lets the value through: a required filter by its selection, any
        /// other only while it is shown and some, but not all, of its options are selected.
        /// </summary>
        static bool Allows(Preset preset, FilterType type, int? value) => Allows(preset, type, value.HasValue ? new List<int> { value.Value } : new List<int>());

        /// <summary>The same for a task that holds a list of them: one of them must be selected.</summary>
        static bool Allows(Preset preset, FilterType type, List<int> values)
        {
            var selected = type.IsRequired ? preset.GetFilterValues<IdNameDTO>(type) : preset.GetFilterValuesShowCheck<IdNameDTO>(type);
            return selected.Count == 0 || selected.Any(s => values.Contains(s.Id));
        }

        static bool Matches(string search, StubTask task) =>
            string.IsNullOrWhiteSpace(search) || task.Title.Contains(search.Trim(), StringComparison.OrdinalIgnoreCase) || task.IdInProject.ToString() == search.Trim();

        static List<IdNameDTO> ProjectLists(Store store, IDS ids, Func<int, IEnumerable<IdNameDTO>> list)
        {
            lock (store.Lock)
                return (ids?.Ids ?? new List<int>()).SelectMany(list).Where(o => o != null).Distinct().ToList();
        }

        static IEnumerable<IdNameDTO> TaskUsers(Store store, int projectId, Func<StubTask, int?> user) =>
            store.Tasks.Where(t => t.ProjectId == projectId).Select(user).Where(id => id.HasValue).Distinct().Select(id => UserName(store, id));

        static IdNameDTO UserName(Store store, int? userId)
        {
            var user = store.Users.FirstOrDefault(u => u.Id == userId);
            return user == null ? null : new IdNameDTO(user.Id, user.Name + " " + user.Surname);
        }

        static string NameOf(IEnumerable<IdNameDTO> list, int? id) => list?.FirstOrDefault(o => o.Id == id)?.Name;

        static TaskDTO ToTaskDTO(Store store, StubTask t) => new TaskDTO
        {
            Id = t.Id,
            IdInProject = t.IdInProject,
            ProjectId = t.ProjectId,
            ProjectName = store.Projects.FirstOrDefault(p => p.Id == t.ProjectId)?.Name,
            Title = t.Title,
            Priority = store.Priorities.FirstOrDefault(p => p.Id == t.PriorityId)?.Name,
            State = store.States.FirstOrDefault(s => s.Id == t.StateId)?.Name,
            Type = store.Types.FirstOrDefault(s => s.Id == t.TypeId)?.Name,
            Module = store.ModuleName(t),
            Version = NameOf(store.Versions.GetValueOrDefault(t.ProjectId), t.FoundInVersionId),
            TargetVersion = NameOf(store.Versions.GetValueOrDefault(t.ProjectId), t.TargetVersionId),
            RequestedByCustomer = NameOf(store.Organizations, t.RequestedByCustomerId),
            Submitter = UserName(store, t.SubmitterId)?.Name,
            Fixer = UserName(store, t.FixerId)?.Name,
            Tester = UserName(store, t.TesterId)?.Name,
            Resolution = NameOf(store.Resolutions, t.ResolutionId),
            ReplyAwaited = store.Comments.Any(c => c.TaskId == t.Id && c.ReplyAwaited)
        };

        static WaitListTaskDto ToWaitListTaskDto(Store store, StubTask t, Comment c)
        {
            var task = ToTaskDTO(store, t);
            return new WaitListTaskDto
            {
                Id = t.Id, IdInProject = t.IdInProject, ProjectId = t.ProjectId, ProjectName = task.ProjectName, Title = t.Title, Priority = task.Priority,
                State = task.State, Type = task.Type, Module = task.Module, TargetVersion = task.TargetVersion, RequestedByCustomer = task.RequestedByCustomer, Resolution = task.Resolution,
                CommentId = c.Id, Text = c.Text, CommentSubmitter = UserName(store, c.UserId)?.Name ?? c.UserName
            };
        }
    }
}
