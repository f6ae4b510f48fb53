// Stand-in of the task manager API server: the routes of the report and version report pages (their presets, filter
// options and rows, computed from the stored tasks and spent time) and the shared preset routes.
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;
using TaskManager.API.Shared.Models.Reports;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Stub
{
    public partial class ApiStub
    {
        static void MapReports(WebApplication app)
        {
            foreach (var manager in new FilterManager[] { new ReportsFilterManager(), new VersionReportsFilterManager(), new IssuesFilterManager(), new WaitListFilterManager(), new AgileFilterManager() })
            {
                app.MapGet($"/api/Filters/{manager.PageName}/GetPresets", (HttpContext context, Store store) =>
                {
                    lock (store.Lock)
                        return store.GetPresets(CurrentUserId(context), manager);
                });
                app.MapPost($"/api/Filters/{manager.PageName}/SavePresets", (Preset preset, HttpContext context, Store store) =>
                {
                    lock (store.Lock)
                        return store.SavePreset(CurrentUserId(context), manager, preset);
                });
            }

            app.MapPost("/api/Filters/Shared/UpdatePresetName", (int presetId, string presetName, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var preset = store.Presets.FirstOrDefault(p => p.Id == presetId && p.UserId == CurrentUserId(context));
                    if (preset == null || string.IsNullOrWhiteSpace(presetName))
                        return false;
                    preset.Rows.ForEach(r => r.PresetName = presetName);
                    return true;
                }
            });
            app.MapPost("/api/Filters/Shared/DeletePreset", (int presetId, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                    return store.Presets.RemoveAll(p => p.Id == presetId && p.UserId == CurrentUserId(context)) > 0;
            });
            app.MapPost("/api/Filters/Shared/UpdatePresetSort", (int presetId, int sort, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var preset = store.Presets.FirstOrDefault(p => p.Id == presetId && p.UserId == CurrentUserId(context));
                    if (preset == null)
                        return false;
                    var page = store.Presets.Where(p => p.UserId == preset.UserId && p.Page == preset.Page && p != preset).OrderBy(p => p.Sort).ToList();
                    page.Insert(Math.Clamp(sort, 0, page.Count), preset);
                    for (int i = 0; i < page.Count; i++)
                        page[i].Sort = i;
                    return true;
                }
            });

            app.MapPost("/api/Filters/VersionReports/GetStates", (Store store) => StateOptions(store));
            app.MapPost("/api/Filters/Reports/GetModules", (IDS projects, Store store) => ModuleOptions(store, projects));
            app.MapPost("/api/Filters/VersionReports/GetModules", (IDS projects, Store store) => ModuleOptions(store, projects));
            app.MapPost("/api/Filters/Reports/GetVersions", (IDS projects, Store store) => VersionOptions(store, projects));
            app.MapPost("/api/Filters/VersionReports/GetVersions", (IDS projects, Store store) => VersionOptions(store, projects));
            app.MapPost("/api/Filters/Reports/GetPricingMethods", (Store store) =>
            {
                lock (store.Lock)
                    return store.PricingMethods.ToList();
            });
            app.MapPost("/api/Filters/VersionReports/GetResolutions", (Store store) =>
            {
                lock (store.Lock)
                    return store.Resolutions.ToList();
            });
            app.MapPost("/api/Filters/VersionReports/GetShowInVerContents", (IDS projects) => new TasksFilterDTO().AllShowInVerContent);
            // The users who logged time on the projects' tasks.
            app.MapPost("/api/Filters/Reports/GetFixers", (IDS projects, Store store) =>
            {
                lock (store.Lock)
                {
                    var taskIds = store.Tasks.Where(t => In(projects.Ids, t.ProjectId)).Select(t => (int?)t.Id).ToHashSet();
                    var userIds = store.UserSpentTimes.Where(s => taskIds.Contains(s.TaskId)).Select(s => s.UserId).ToHashSet();
                    return store.Users.Where(u => userIds.Contains(u.Id)).Select(u => new IdNameDTO(u.Id, FullName(u))).ToList();
                }
            });

            // One group per customer; a row per piece of time logged in the range on a task that passes the filters.
            app.MapPost("/api/Filters/Reports/GetTasks", (GetReportsREQM reqm, Store store) =>
            {
                lock (store.Lock)
                {
                    var start = reqm.FromDate?.Date ?? DateTime.MinValue;
                    var end = reqm.ToDate?.Date.AddDays(1) ?? DateTime.MaxValue;
                    var rows = from spent in store.UserSpentTimes
                               join task in store.Tasks on spent.TaskId equals task.Id
                               where spent.Start >= start && spent.Start < end
                                     && In(reqm.Projects, task.ProjectId) && In(reqm.Modules, task.ModuleId) && In(reqm.Fixers, spent.UserId)
                                     && In(reqm.Customers, spent.CustomerId ?? task.RequestedByCustomerId) && In(reqm.PricingMethods, task.PricingMethodId)
                                     && In(reqm.Versions, task.VersionId) && In(reqm.States, task.StateId) && In(reqm.ChangedTasks, task.Id)
                               orderby spent.Start
                               select (task, spent);
                    return rows.GroupBy(r => NameOf(store.Organizations, r.spent.CustomerId ?? r.task.RequestedByCustomerId) ?? "No customer")
                        .OrderBy(g => g.Key)
                        .Select(g => new ReportModel { Customer = g.Key, Tasks = g.Select(r => ToReportTask(store, r.task, r.spent)).ToList() })
                        .ToList();
                }
            });

            // The tasks that are in a version of the project, as the preset's filters narrow them.
            app.MapPost("/api/Filters/VersionReports/GetTasks", (GetVersionReportsREQM reqm, Store store) =>
            {
                lock (store.Lock)
                {
                    return store.Tasks.Where(t => t.VersionId.HasValue
                            && In(reqm.Projects, t.ProjectId) && In(reqm.Modules, t.ModuleId) && In(reqm.States, t.StateId)
                            && In(reqm.Customers, t.RequestedByCustomerId) && In(reqm.Resolutions, t.ResolutionId)
                            && In(reqm.ShoInVerContents, t.ShowInVerContent ? 1 : 0) && In(reqm.Versions, t.VersionId) && In(reqm.ChangedTasks, t.Id))
                        .OrderBy(t => t.ProjectId).ThenBy(t => t.IdInProject)
                        .Select(t => ToVersionReport(store, t))
                        .ToList();
                }
            });
        }

        static bool In(List<int> ids, int? value) => ids == null || ids.Count == 0 || value.HasValue && ids.Contains(value.Value);

        static string FullName(StubUser user) => user == null ? null : $"{user.Name} {user.Surname}";

        static List<IdNameDTO> StateOptions(Store store)
        {
            lock (store.Lock)
                return store.States.OrderBy(s => s.Sort).Select(s => new IdNameDTO(s.Id, s.Name)).ToList();
        }

        static List<IdNameDTO> ModuleOptions(Store store, IDS projects)
        {
            lock (store.Lock)
                return store.Modules.Where(m => In(projects.Ids, m.Key)).SelectMany(m => m.Value).Select(m => new IdNameDTO(m.Id, m.Name)).ToList();
        }

        static List<IdNameDTO> VersionOptions(Store store, IDS projects)
        {
            lock (store.Lock)
                return store.Versions.Where(v => In(projects.Ids, v.Key)).SelectMany(v => v.Value).ToList();
        }

        static ReportTaskModel ToReportTask(Store store, StubTask task, UserSpentTime spent)
        {
            int? minutes = spent.Stop.HasValue ? (int)Math.Round((spent.Stop.Value - spent.Start).TotalMinutes) : null;
            return new ReportTaskModel
            {
                Id = task.Id,
                IdInProject = task.IdInProject,
                ProjectId = task.ProjectId,
                ProjectName = store.Projects.FirstOrDefault(p => p.Id == task.ProjectId)?.Name,
                Title = task.Title,
                Module = store.ModuleName(task),
                Type = store.Types.FirstOrDefault(t => t.Id == task.TypeId)?.Name,
                FixerId = spent.UserId,
                FixerName = FullName(store.Users.FirstOrDefault(u => u.Id == spent.UserId)),
                Resolution = NameOf(store.Resolutions, task.ResolutionId),
                Date = spent.Start.Date,
                StartTime = spent.Start,
                EndTime = spent.Stop,
                SpentTime = minutes,
                Rate = task.HourlyRate,
                Sum = spent.Billable ? Math.Round((task.HourlyRate ?? 0) * (minutes ?? 0) / 60m, 2) : 0,
                Billable = spent.Billable,
                InvoiceIssued = task.InvoiceIssued,
                HourlyReportCompleted = task.HourlyReportCompleted
            };
        }

        static VersionReportModel ToVersionReport(Store store, StubTask task)
        {
            // The last time anything was logged or written on the task.
            var changes = store.UserSpentTimes.Where(s => s.TaskId == task.Id).Select(s => s.Stop ?? s.Start)
                .Concat(store.Comments.Where(c => c.TaskId == task.Id).Select(c => c.SubmitTime));
            var project = store.Projects.First(p => p.Id == task.ProjectId);
            return new VersionReportModel
            {
                Id = task.Id,
                ProjectId = task.ProjectId,
                IdInProject = task.IdInProject,
                Title = task.Title,
                ProjectName = project.Name,
                Priority = store.Priorities.FirstOrDefault(p => p.Id == task.PriorityId)?.Name,
                State = store.States.FirstOrDefault(s => s.Id == task.StateId)?.Name,
                Module = store.ModuleName(task),
                Resolution = NameOf(store.Resolutions, task.ResolutionId),
                Tester = FullName(store.Users.FirstOrDefault(u => u.Id == task.TesterId)),
                Version = NameOf(store.Versions.GetValueOrDefault(task.ProjectId), task.VersionId),
                Type = store.Types.FirstOrDefault(t => t.Id == task.TypeId)?.Name,
                Subsystems = string.Join(", ", store.SubsystemsOf(task).Select(s => s.Name)),
                LastChange = changes.DefaultIfEmpty(project.CreatedDate).Max()
            };
        }
    }
}
