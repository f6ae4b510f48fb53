// Stand-in of the task manager API server's routes behind the task view (ITaskRest, IFileRest, IModuleDocumentRest and
// the IProjectRest/IUserRest/IFilterRest look-ups it calls): a task's properties, drafts, approval, comments, attached
// files (kept in memory and served back under /files), spent times and module documents.
using Microsoft.AspNetCore.SignalR;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;
using TaskManager.API.Shared.REQMs;
using TaskManager.API.Shared.REQMs.Task;
using TaskManager.API.Shared.RESMs.Tasks;

namespace TaskManager.API.Stub
{
    public partial class ApiStub
    {
        static void MapTask(WebApplication app)
        {
            MapTaskLookups(app);

            app.MapPost("/api/Tasks/Task/GetFullTask", (GetFullTaskREQM req, Store store) =>
            {
                lock (store.Lock)
                {
                    var task = store.Tasks.FirstOrDefault(t => t.ProjectId == req.ProjectId && t.IdInProject == req.IdInProject);
                    return task == null ? Results.NotFound() : Results.Json(FullTask(store, task));
                }
            });
            app.MapGet("/api/Tasks/AddTaskDraft/{projectId}", (int projectId, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var draft = new StubTask { Id = store.NextTaskId(), ProjectId = projectId, SubmitterId = CurrentUserId(context), SubmitTime = DateTime.Now };
                    store.Drafts.Add(draft);
                    return draft.Id;
                }
            });
            app.MapPost("/api/Tasks/Task/Update", async (UpdateTaskREQM req, HttpContext context, Store store, IHubContext<TasksHub> hub) =>
            {
                StubTask task;
                var created = false;
                lock (store.Lock)
                {
                    task = store.FindTask(req.Id ?? 0);
                    if (task == null)
                    {
                        task = new StubTask { Id = store.NextTaskId(), SubmitterId = CurrentUserId(context), SubmitTime = DateTime.Now };
                        store.Drafts.Add(task);
                    }
                    if (store.Drafts.Remove(task))
                    {
                        created = true;
                        task.ProjectId = req.ProjectId ?? 0;
                        task.IdInProject = store.Tasks.Where(t => t.ProjectId == task.ProjectId).Select(t => t.IdInProject).DefaultIfEmpty().Max() + 1;
                        store.Tasks.Add(task);
                    }
                    task.Title = req.Title;
                    task.Description = req.Description;
                    task.ModuleId = req.ModuleId ?? 0;
                    task.PriorityId = req.PriorityId ?? 0;
                    task.TypeId = req.TypeId ?? 0;
                    task.StateId = req.StateId ?? 0;
                    task.FixerId = Given(req.FixerId);
                    task.TesterId = Given(req.TesterId);
                    task.ResolutionId = Given(req.ResolutionId);
                    task.VersionId = Given(req.VersionId);
                    task.FoundInVersionId = Given(req.FoundInVersionId);
                    task.TargetVersionId = Given(req.TargetVersionId);
                    task.FoundInSiteId = Given(req.FoundInSiteId);
                    task.DepartmentId = Given(req.DepartmentId);
                    task.RequestedByCustomerId = Given(req.RequestedByCustomerId);
                    task.ContactId = Given(req.ContactId);
                    task.SprintId = Given(req.SprintId);
                    task.PricingMethodId = Given(req.PricingMethodId);
                    task.HourlyRate = req.HourlyRate;
                    task.InvoiceIssued = req.InvoiceIssued;
                    task.HourlyReportCompleted = req.HourlyReportCompleted;
                    task.ShowInVerContent = req.ShowInVerContent;
                    task.IsApprovalNeeded = req.IsApprovalNeeded;
                    task.TargetDate = req.TargetDate;
                    task.SubsystemIds = req.SubSystems ?? new();
                    task.SubFixerIds = req.SubFixers ?? new();
                    task.TargetSiteIds = req.TargetSites ?? new();
                    task.CustomerDepartmentIds = req.CustomerDepartments ?? new();
                    task.ShowToCustomerIds = req.ShowToCustomers ?? new();
                }
                // A new task goes unannounced: the board that made it reloads its tasks, and the echo would draw it twice.
                if (!created)
                    await NotifyTasks(hub, new List<int> { task.Id }, task.ProjectId, NotificationState.Updated);
                return new UpdateTaskRESM { Id = task.Id, IdInProject = task.IdInProject };
            });
            app.MapPost("/api/Tasks/Task/UpdateAprrove", (UpdateTaskApproveREQM req, Store store) =>
            {
                lock (store.Lock)
                {
                    var task = store.FindTask(req.TaskId);
                    if (task == null)
                        return Results.NotFound();
                    task.Approved = req.IsApproved;
                    return Results.Ok();
                }
            });
            app.MapPost("/api/Tasks/Task/Remove", async (RemoveTaskREQM req, Store store, IHubContext<TasksHub> hub) =>
            {
                int projectId;
                lock (store.Lock)
                {
                    projectId = store.FindTask(req.TaskId)?.ProjectId ?? 0;
                    store.Tasks.RemoveAll(t => t.Id == req.TaskId);
                    store.Drafts.RemoveAll(t => t.Id == req.TaskId);
                    store.Comments.RemoveAll(c => c.TaskId == req.TaskId);
                    store.Files.RemoveAll(f => f.TaskId == req.TaskId);
                }
                await NotifyTasks(hub, new List<int> { req.TaskId }, projectId, NotificationState.Deleted);
            });

            MapTaskIds(app, "GetTaskSubsystems", (s, t) => s.SubsystemsOf(t));
            MapTaskIds(app, "GetTaskSubfixers", (s, t) => Members(s, t.ProjectId).Where(i => t.SubFixerIds.Contains(i.Id)).ToList());
            MapTaskIds(app, "GetTaskTargetSites", (s, t) => Store.Of(s.Sites, t.ProjectId).Where(i => t.TargetSiteIds.Contains(i.Id)).ToList());
            MapTaskIds(app, "GetTaskCustomers", (s, t) => s.Organizations.Where(i => t.ShowToCustomerIds.Contains(i.Id)).ToList());
            MapTaskIds(app, "GetTaskCustomerDepartments", (s, t) => Store.Of(s.CustomerDepartments, t.ProjectId).Where(i => t.CustomerDepartmentIds.Contains(i.Id)).ToList());

            app.MapGet("/api/Tasks/GetTaskComments/{taskId}", (int taskId, Store store) =>
            {
                lock (store.Lock)
                    return TaskComments(store, taskId);
            });
            app.MapPost("/api/Tasks/AddComment", (AddCommentDTO dto, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var recipients = (dto.Users ?? new()).Select(u => u.Id).ToList();
                    store.Comments.Add(new Comment
                    {
                        Id = store.Comments.Select(c => c.Id).DefaultIfEmpty().Max() + 1,
                        TaskId = dto.TaskId,
                        UserId = CurrentUserId(context),
                        UserName = store.Users.First(u => u.Id == CurrentUserId(context)).Email,
                        SubmitTime = DateTime.Now,
                        Text = dto.Text,
                        ReplyAwaited = recipients.Count > 0,
                        Recipients = string.Join(",", recipients)
                    });
                    return TaskComments(store, dto.TaskId);
                }
            });

            app.MapGet("/api/Tasks/GetTaskSpentTimes/{taskId}", (int taskId, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                    return TaskSpentTimes(store, taskId, CurrentUserId(context));
            });
            app.MapPost("/api/Tasks/Task/AddSpentTime", (AddTaskSpentTimeREQM req, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var task = store.FindTask(req.SpentTime.TaskId ?? 0);
                    store.UserSpentTimes.Add(new UserSpentTime
                    {
                        Id = store.UserSpentTimes.Select(s => s.Id).DefaultIfEmpty().Max() + 1, UserId = CurrentUserId(context),
                        TaskId = task?.Id, IdInProject = task?.IdInProject, ProjectId = task?.ProjectId, ModuleId = task?.ModuleId, CustomerId = task?.RequestedByCustomerId,
                        Start = req.SpentTime.Start, Stop = req.SpentTime.Stop, Billable = req.SpentTime.Billable, Comment = req.SpentTime.Comment
                    });
                    return TaskSpentTimes(store, req.SpentTime.TaskId ?? 0, CurrentUserId(context));
                }
            });
            app.MapPost("/api/Tasks/Task/UpdateSpentTime", (UpdateTaskSpentTimeREQM req, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var spentTime = store.UserSpentTimes.FirstOrDefault(s => s.Id == req.SpentTime.Id && s.UserId == CurrentUserId(context));
                    if (spentTime == null)
                        return Results.NotFound();
                    spentTime.Start = req.SpentTime.Start;
                    spentTime.Stop = req.SpentTime.Stop;
                    spentTime.Billable = req.SpentTime.Billable;
                    spentTime.Comment = req.SpentTime.Comment;
                    return Results.Json(TaskSpentTimes(store, spentTime.TaskId ?? 0, CurrentUserId(context)));
                }
            });
            app.MapPost("/api/Tasks/Task/DeleteSpentTime", (DeleteTaskSpentTimeREQM req, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    store.UserSpentTimes.RemoveAll(s => s.Id == req.SpentTimeId && s.UserId == CurrentUserId(context));
                    return TaskSpentTimes(store, req.TaskId, CurrentUserId(context));
                }
            });

            app.MapGet("/api/Tasks/GetTaskFiles/{taskId}", (int taskId, HttpRequest request, Store store) =>
            {
                lock (store.Lock)
                    return store.Files.Where(f => f.TaskId == taskId).Select(f => ToFileModel(request, f)).ToList();
            });
            // IFileRest sends the bytes as a base64 JSON string and the rest in the query.
            app.MapPost("/api/auth/AddRemoveFile", (string fileName, int taskId, [Microsoft.AspNetCore.Mvc.FromBody] byte[] file, HttpRequest request, Store store) =>
            {
                lock (store.Lock)
                    return ToFileModel(request, AddFile(store, taskId, fileName, file));
            });
            app.MapPost("/api/auth/UploadFile", ([Microsoft.AspNetCore.Mvc.FromBody] byte[] file, int taskId, string extension, HttpRequest request, Store store) =>
            {
                lock (store.Lock)
                    return ToFileModel(request, AddFile(store, taskId, "image" + extension, file));
            });
            app.MapPost("/api/auth/RemoveFile", (FileModel model, Store store) =>
            {
                lock (store.Lock)
                    store.Files.RemoveAll(f => f.Id == model.Id);
            });
            app.MapGet("/files/{id}/{name}", (int id, string name, Store store) =>
            {
                lock (store.Lock)
                {
                    var file = store.Files.FirstOrDefault(f => f.Id == id);
                    if (file == null)
                        return Results.NotFound();
                    new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(file.Name, out var contentType);
                    return Results.File(file.Data, contentType ?? "application/octet-stream", file.Name);
                }
            });

            app.MapGet("/api/ModuleDocument/GetDocuments", (int moduleId, Store store) =>
            {
                lock (store.Lock)
                    return store.Documents.Where(d => d.Document.ModuleId == moduleId).Select(d => d.Document).ToList();
            });
            // A document with roles shows on a task only to the holders of one of them.
            app.MapGet("/api/ModuleDocument/GetTaskModuleDocuments", (int moduleId, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var roleIds = store.Members.Where(m => m.UserId == CurrentUserId(context)).SelectMany(m => m.RoleIds).ToList();
                    return store.Documents.Where(d => d.Document.ModuleId == moduleId && (d.RoleIds.Count == 0 || d.RoleIds.Intersect(roleIds).Any())).Select(d => d.Document).ToList();
                }
            });
            app.MapGet("/api/ModuleDocument/GetDocumentPermissions", (int documentId, Store store) =>
            {
                lock (store.Lock)
                {
                    var document = store.Documents.FirstOrDefault(d => d.Document.Id == documentId);
                    return store.Roles.Where(r => document != null && document.RoleIds.Contains(r.Id)).ToList();
                }
            });
            app.MapPost("/api/ModuleDocument/AddDocument", (AddModuleDocumentDTO dto, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var document = new ModuleDocumentModel
                    {
                        Id = store.Documents.Select(d => d.Document.Id).DefaultIfEmpty().Max() + 1, ModuleId = dto.ModuleId, Name = dto.ModuleDocumentName,
                        Link = dto.ModuleDocumentLink, Submitter = store.Users.First(u => u.Id == CurrentUserId(context)).Email, SubmitDate = DateTime.Now
                    };
                    store.Documents.Add(new StubDocument { Document = document });
                    return document;
                }
            });
            app.MapPut("/api/ModuleDocument/UpdateDocument", (UpdateModuleDocumentDTO dto, Store store) =>
            {
                lock (store.Lock)
                {
                    var document = store.Documents.FirstOrDefault(d => d.Document.Id == dto.ModuleDocumentId);
                    if (document == null)
                        return Results.NotFound();
                    document.Document.Name = dto.ModuleDocumentName;
                    document.Document.Link = dto.ModuleDocumentLink;
                    return Results.Json(document.Document);
                }
            });
            // Gives the role to the document, or takes it when the document has it.
            app.MapPut("/api/ModuleDocument/UpdateDocumentPermission", (int documentId, int roleId, Store store) =>
            {
                lock (store.Lock)
                {
                    var document = store.Documents.FirstOrDefault(d => d.Document.Id == documentId);
                    if (document == null)
                        return Results.NotFound();
                    if (!document.RoleIds.Remove(roleId))
                        document.RoleIds.Add(roleId);
                    return Results.Ok();
                }
            });
            app.MapDelete("/api/ModuleDocument/DeleteDocument", (int documentId, Store store) =>
            {
                lock (store.Lock)
                    store.Documents.RemoveAll(d => d.Document.Id == documentId);
            });
        }

        // The look-ups of the task view's property selects.
        static void MapTaskLookups(WebApplication app)
        {
            app.MapGet("/api/Projects/GetProjectSprints", (int projectId, Store store) =>
            {
                lock (store.Lock)
                    return store.Sprints.Where(s => s.ProjectId == projectId).Select(s => new IdNameDTO(s.Id, s.Name)).ToList();
            });
            app.MapPost("/api/Projects/GetModules", (IDS ids, Store store) =>
            {
                lock (store.Lock)
                    return ids.Ids.SelectMany(p => Store.Of(store.Modules, p)).Where(m => !store.InactiveModules.Contains(m.Id)).Select(m => new IdNameDTO(m.Id, m.Name)).ToList();
            });
            app.MapGet("/api/Projects/GetCustomerUsers/{customerId}", (int customerId, Store store) =>
            {
                lock (store.Lock)
                    return store.Users.Where(u => u.CustomerId == customerId).Select(u => new IdNameDTO(u.Id, store.UserName(u.Id))).ToList();
            });
            foreach (var route in new[] { "GetTaskUsers", "GetTaskFixers", "GetTaskTesters" })
                app.MapGet($"/api/Users/{route}/{{projectId}}", (int projectId, Store store) => { lock (store.Lock) return Members(store, projectId); });
        }

        // The task view sends back the 0 that GetFullTask gives where the task has none.
        static int? Given(int? id) => id == 0 ? null : id;

        static void MapTaskIds<T>(WebApplication app, string route, Func<Store, StubTask, List<T>> items)
        {
            app.MapGet($"/api/Tasks/{route}/{{taskId}}", (int taskId, Store store) =>
            {
                lock (store.Lock)
                {
                    var task = store.FindTask(taskId);
                    return task == null ? new List<T>() : items(store, task);
                }
            });
        }

        static List<IdNameDTO> Members(Store store, int projectId) =>
            store.Members.Where(m => m.ProjectId == projectId).Select(m => new IdNameDTO(m.UserId, store.UserName(m.UserId))).ToList();

        // The recipients are stored as user ids; the task view shows their names.
        static List<Comment> TaskComments(Store store, int taskId) => store.Comments.Where(c => c.TaskId == taskId).OrderByDescending(c => c.SubmitTime)
            .Select(c => new Comment
            {
                Id = c.Id, UserId = c.UserId, UserName = c.UserName, TaskId = c.TaskId, SubmitTime = c.SubmitTime, Text = c.Text, ReplyAwaited = c.ReplyAwaited, IsSystemMessage = c.IsSystemMessage,
                Recipients = string.Join(", ", (c.Recipients ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(r => store.UserName(int.Parse(r))))
            }).ToList();

        // Only its author may change or delete a spent time.
        static List<SpentTime> TaskSpentTimes(Store store, int taskId, int userId) => store.UserSpentTimes.Where(s => s.TaskId == taskId && taskId != 0).OrderBy(s => s.Start)
            .Select(s => new SpentTime { Id = s.Id, TaskId = s.TaskId, UserId = s.UserId, Start = s.Start, Stop = s.Stop, Billable = s.Billable, Comment = s.Comment, Username = store.UserName(s.UserId), Editable = s.UserId == userId ? 1 : 0 })
            .ToList();

        static StubFile AddFile(Store store, int taskId, string name, byte[] data)
        {
            var file = new StubFile { Id = store.Files.Select(f => f.Id).DefaultIfEmpty().Max() + 1, TaskId = taskId, Name = name, Data = data ?? Array.Empty<byte>(), SubmitTime = DateTime.Now };
            store.Files.Add(file);
            return file;
        }

        static FileModel ToFileModel(HttpRequest request, StubFile file) => new FileModel
        {
            Id = file.Id, Name = file.Name, TaskId = file.TaskId, SubmitTime = file.SubmitTime,
            Path = $"{request.Scheme}://{request.Host}/files/{file.Id}/{Uri.EscapeDataString(file.Name)}"
        };

        // As the server answers it: 0 and no name where the task has none.
        static FullTaskRESM FullTask(Store store, StubTask t)
        {
            var sites = Store.Of(store.Sites, t.ProjectId);
            var versions = Store.Of(store.Versions, t.ProjectId);
            return new FullTaskRESM
            {
                Id = t.Id, IdInProject = t.IdInProject, Title = t.Title, Description = t.Description, ProjectId = t.ProjectId, ProjectName = store.Projects.FirstOrDefault(p => p.Id == t.ProjectId)?.Name,
                PriorityId = t.PriorityId, PriorityName = store.Priorities.FirstOrDefault(p => p.Id == t.PriorityId)?.Name,
                TypeId = t.TypeId, TypeName = store.Types.FirstOrDefault(p => p.Id == t.TypeId)?.Name,
                SubmitterId = t.SubmitterId, SubmitterName = store.UserName(t.SubmitterId),
                StateId = t.StateId, StateName = store.States.FirstOrDefault(s => s.Id == t.StateId)?.Name,
                FixerId = t.FixerId ?? 0, FixerName = store.UserName(t.FixerId), TesterId = t.TesterId ?? 0, TesterName = store.UserName(t.TesterId),
                ResolutionId = t.ResolutionId ?? 0, ResolutionName = NameOf(store.Resolutions, t.ResolutionId),
                ModuleId = t.ModuleId, ModuleName = store.ModuleName(t),
                DepartmentId = t.DepartmentId ?? 0, DepartmentName = NameOf(Store.Of(store.Departments, t.ProjectId), t.DepartmentId),
                VersionId = t.VersionId ?? 0, VersionName = NameOf(versions, t.VersionId), FoundInVersionId = t.FoundInVersionId ?? 0, FoundInVersionName = NameOf(versions, t.FoundInVersionId),
                TargetVersionId = t.TargetVersionId ?? 0, TargetVersionName = NameOf(versions, t.TargetVersionId),
                FoundInSiteId = t.FoundInSiteId ?? 0, FoundInSiteName = sites.FirstOrDefault(s => s.Id == t.FoundInSiteId)?.Name,
                TargetSiteId = t.TargetSiteIds.FirstOrDefault(), TargetSiteName = sites.FirstOrDefault(s => s.Id == t.TargetSiteIds.FirstOrDefault())?.Name,
                RequestedByCustomerId = t.RequestedByCustomerId ?? 0, RequestedByCustomerName = NameOf(store.Organizations, t.RequestedByCustomerId),
                ContactId = t.ContactId ?? 0, ContactName = store.UserName(t.ContactId),
                SprintId = t.SprintId ?? 0, SprintName = store.Sprints.FirstOrDefault(s => s.Id == t.SprintId)?.Name,
                PricingMethodId = t.PricingMethodId ?? 0, PricingMethodName = NameOf(store.PricingMethods, t.PricingMethodId),
                InvoiceIssued = t.InvoiceIssued, HourlyRate = t.HourlyRate, ShowInVerContent = t.ShowInVerContent, HourlyReportCompleted = t.HourlyReportCompleted,
                SubmitTime = t.SubmitTime, TargetDate = t.TargetDate, IsApprovalNeeded = t.IsApprovalNeeded, Approved = t.Approved
            };
        }
    }
}
