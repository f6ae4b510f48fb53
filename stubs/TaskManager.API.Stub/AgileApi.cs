// Stand-in of the task manager API server's agile board routes: presets, the board's tasks and filter options,
// task state and sprint moves, sprints, and the SignalR hub that tells the boards which tasks changed.
using Microsoft.AspNetCore.SignalR;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;
using TaskManager.API.Shared.Infrastructure;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Stub
{
    /// <summary>The hub the boards connect to; the server only sends on it.</summary>
    public class TasksHub : Hub
    {
    }

    public partial class ApiStub
    {
        const int ClosedStateId = 5;

        static void MapAgile(WebApplication app)
        {
            var agile = new AgileFilterManager();
            app.MapHub<TasksHub>("/hubs/tasks");
            app.MapGet("/api/Users/GetSignarInfo", () => new SignarInfoModel(true));

            // The agile presets are served with every page's presets (ReportsApi.cs).

            // The board's tasks: the preset's project and sprint, narrowed by its other filters and search
            app.MapPost("/api/Filters/Agile/GetTasksByPreset", (GetTasksByPresetREQM reqm, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    store.KeepTimeUse(CurrentUserId(context), agile, reqm.Preset);
                    return AgileTasks(store, agile, reqm, reqm.Preset.GetFilterValues<IdNameDTO>(agile.Sprint).FirstOrDefault()?.Id ?? 0);
                }
            });
            app.MapPost("/api/Filters/Agile/GetTasksBacklogByPreset", (GetTasksByPresetREQM reqm, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    store.KeepTimeUse(CurrentUserId(context), agile, reqm.Preset);
                    return AgileTasks(store, agile, reqm, null);
                }
            });
            app.MapGet("/api/Tasks/GetSortedTaskStates", (Store store) =>
            {
                lock (store.Lock)
                    return store.States.OrderBy(s => s.Sort).ToList();
            });

            // Filter options (GetUserProjects and GetAgileCustomers are in ActivitiesApi.cs; sub-systems, departments and customer departments in IssuesApi.cs)
            app.MapPost("/api/Filters/Agile/GetAgileSprints", (IDS ids, Store store) =>
            {
                lock (store.Lock)
                    return store.Sprints.Where(s => ids.Ids.Contains(s.ProjectId)).Select(s => new IdNameDTO(s.Id, s.Name)).ToList();
            });
            app.MapPost("/api/Filters/Agile/GetAgileModules", (IDS ids, Store store) =>
            {
                lock (store.Lock)
                    return ids.Ids.SelectMany(id => Store.ProjectModules(store, id)).Select(m => new IdNameDTO(m.Id, m.Name)).ToList();
            });
            // The projects' members.
            app.MapPost("/api/Filters/Agile/GetAgileFixers", (IDS ids, Store store) => ProjectLists(store, ids, p => Members(store, p)));
            app.MapPost("/api/Filters/Agile/GetAgileTesters", (IDS ids, Store store) => ProjectLists(store, ids, p => Members(store, p)));
            app.MapGet("/api/Filters/Agile/GetAgilePriorities", (Store store) =>
            {
                lock (store.Lock)
                    return store.Priorities.Select(p => new IdNameDTO(p.Id, p.Name)).ToList();
            });
            app.MapGet("/api/Filters/Agile/GetAgileResolutions", (Store store) =>
            {
                lock (store.Lock)
                    return store.Resolutions.ToList();
            });

            // Moves on the board
            app.MapPost("/api/Tasks/Task/UpdateState", async (UpdateTaskStateREQM reqm, Store store, IHubContext<TasksHub> hub) =>
            {
                StubTask task;
                lock (store.Lock)
                {
                    task = store.Tasks.FirstOrDefault(t => t.Id == reqm.Task.Id);
                    if (task == null || !store.States.Any(s => s.Id == reqm.StateId))
                        return Results.NotFound();
                    task.StateId = reqm.StateId;
                }
                await NotifyTasks(hub, new List<int> { task.Id }, task.ProjectId, NotificationState.Updated);
                return Results.Ok();
            });
            app.MapPost("/api/Tasks/Task/UpdateSprint", async (UpdateTaskSprintREQM reqm, Store store, IHubContext<TasksHub> hub) =>
            {
                List<Sprint> sprints;
                lock (store.Lock)
                {
                    var task = store.Tasks.FirstOrDefault(t => t.Id == reqm.TaskId && t.ProjectId == reqm.ProjectId);
                    if (task == null || (reqm.SprintId != null && !store.Sprints.Any(s => s.Id == reqm.SprintId && s.ProjectId == task.ProjectId)))
                        return Results.NotFound();
                    task.SprintId = reqm.SprintId;
                    task.StateId = reqm.TaskStateId;
                    sprints = store.Sprints.Where(s => s.ProjectId == task.ProjectId).ToList();
                }
                await NotifyTasks(hub, new List<int> { reqm.TaskId }, reqm.ProjectId, NotificationState.Updated);
                return Results.Json(sprints);
            });

            // Sprints
            app.MapGet("/api/Projects/GetCurrentSprint", (int projectId, int sprintId, Store store) =>
            {
                lock (store.Lock)
                {
                    var sprint = store.Sprints.FirstOrDefault(s => s.Id == sprintId && s.ProjectId == projectId);
                    return sprint == null ? Results.NotFound() : Results.Json(sprint);
                }
            });
            app.MapPost("/api/Projects/AddSprint", async (AddSprintDTO dto, Store store, IHubContext<TasksHub> hub) =>
            {
                var problem = SprintProblem(dto.SprintName, dto.Start, dto.End);
                if (problem != null)
                    return problem;
                Sprint sprint;
                List<int> moved;
                lock (store.Lock)
                {
                    if (!store.Projects.Any(p => p.Id == dto.ProjectId))
                        return Refusal("The project does not exist.");
                    var previous = store.Sprints.Where(s => s.ProjectId == dto.ProjectId && s.StartDate < dto.Start).OrderBy(s => s.StartDate).LastOrDefault();
                    sprint = new Sprint { Id = store.Sprints.Select(s => s.Id).DefaultIfEmpty().Max() + 1, ProjectId = dto.ProjectId, Name = dto.SprintName.Trim(), StartDate = dto.Start, EndDate = dto.End };
                    store.Sprints.Add(sprint);
                    moved = dto.AddUnresolved && previous != null ? MoveUnresolved(store, previous.Id, sprint.Id) : new List<int>();
                }
                await NotifyTasks(hub, moved, dto.ProjectId, NotificationState.Updated);
                return Results.Json(sprint.Id);
            });
            app.MapPost("/api/Tasks/UpdateSprint", (EditSprintDTO dto, Store store) =>
            {
                var problem = SprintProblem(dto.SprintName, dto.Start, dto.End);
                if (problem != null)
                    return problem;
                lock (store.Lock)
                {
                    var sprint = store.Sprints.FirstOrDefault(s => s.Id == dto.SprintId);
                    if (sprint == null)
                        return Results.NotFound();
                    sprint.Name = dto.SprintName.Trim();
                    sprint.StartDate = dto.Start;
                    sprint.EndDate = dto.End;
                }
                return Results.Ok();
            });
            app.MapPost("/api/Tasks/TransferSprintTasks", async (TransferSprintTasksDTO dto, Store store, IHubContext<TasksHub> hub) =>
            {
                List<int> moved;
                lock (store.Lock)
                {
                    if (!store.Sprints.Any(s => s.Id == dto.NewSprintId && (dto.ProjectId == null || s.ProjectId == dto.ProjectId)))
                        return Refusal("Select the sprint to transfer the tasks to.");
                    moved = MoveUnresolved(store, dto.OldSprintId, dto.NewSprintId);
                }
                await NotifyTasks(hub, moved, dto.ProjectId ?? 0, NotificationState.Updated);
                return Results.Ok();
            });
        }

        /// <summary>Tells every connected board that these tasks of the project changed.</summary>
        public static Task NotifyTasks(IHubContext<TasksHub> hub, List<int> taskIds, int projectId, NotificationState state)
        {
            return taskIds.Count == 0 ? Task.CompletedTask : hub.Clients.All.SendAsync("ReceiveTasksUpdate", taskIds, projectId, state);
        }

        static IResult SprintProblem(string name, DateTime start, DateTime end)
        {
            if (string.IsNullOrWhiteSpace(name))
                return Refusal("The sprint name is required.");
            if (end < start)
                return Refusal("The sprint cannot end before it starts.");
            return null;
        }

        // The tasks of the old sprint that are not closed go to the new one.
        static List<int> MoveUnresolved(Store store, int oldSprintId, int newSprintId)
        {
            var tasks = store.Tasks.Where(t => t.SprintId == oldSprintId && t.StateId != ClosedStateId).ToList();
            tasks.ForEach(t => t.SprintId = newSprintId);
            return tasks.Select(t => t.Id).ToList();
        }

        static List<SprintTaskDTO> AgileTasks(Store store, AgileFilterManager agile, GetTasksByPresetREQM reqm, int? sprintId)
        {
            var preset = reqm.Preset;
            int projectId = preset.GetFilterValues<IdNameDTO>(agile.Project).FirstOrDefault()?.Id ?? 0;
            var search = preset.SearchValue;
            return store.Tasks
                .Where(t => t.ProjectId == projectId && t.SprintId == sprintId)
                .Where(t => reqm.ChangedTasks == null || reqm.ChangedTasks.Contains(t.Id))
                .Where(t => Allows(preset, agile.Modules, t.ModuleId) && Allows(preset, agile.SubSystems, t.SubsystemIds) && Allows(preset, agile.Departments, t.DepartmentId)
                    && Allows(preset, agile.Testers, t.TesterId) && Allows(preset, agile.Fixers, t.FixerId) && Allows(preset, agile.ShowToCustomers, t.ShowToCustomerIds)
                    && Allows(preset, agile.CustomerDepartments, t.CustomerDepartmentIds) && Allows(preset, agile.Customers, t.RequestedByCustomerId)
                    && Allows(preset, agile.Priorities, t.PriorityId) && Allows(preset, agile.Resolutions, t.ResolutionId))
                .Where(t => string.IsNullOrEmpty(search) || t.Title.Contains(search, StringComparison.OrdinalIgnoreCase) || t.IdInProject.ToString() == search)
                .Select(t => ToSprintTask(store, t))
                .ToList();
        }

        static SprintTaskDTO ToSprintTask(Store store, StubTask task)
        {
            var submitter = store.Users.FirstOrDefault(u => u.Id == task.SubmitterId);
            return new SprintTaskDTO
            {
                Id = task.Id,
                IdInProject = task.IdInProject,
                Title = task.Title,
                Priority = store.Priorities.FirstOrDefault(p => p.Id == task.PriorityId)?.Name,
                StateId = task.StateId,
                StateName = store.States.FirstOrDefault(s => s.Id == task.StateId)?.Name,
                Module = store.ModuleName(task),
                Fixer = store.UserName(task.FixerId),
                ProjectId = task.ProjectId,
                ProjectName = store.Projects.FirstOrDefault(p => p.Id == task.ProjectId)?.Name,
                TypeName = store.Types.FirstOrDefault(t => t.Id == task.TypeId)?.Name,
                IsBacklog = task.SprintId == null,
                SubmitterId = task.SubmitterId,
                Submitter = submitter?.Email,
                PricingMethodId = task.PricingMethodId,
                HourlyReportCompleted = task.HourlyReportCompleted
            };
        }
    }
}
