// Stand-in of the task manager API server's activity routes (the user's spent times, tasks to attach, the filters the
// Activities page reads) and of Google's sign-in and calendar, which the real server reaches for the user.
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.Models.Activities;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Stub
{
    public partial class ApiStub
    {
        static void MapActivities(WebApplication app)
        {
            // The projects whose team the signed-in user is in.
            app.MapGet("/api/Filters/Shared/GetUserProjects", (HttpContext context, Store store) =>
            {
                lock (store.Lock)
                    return store.Projects.Where(p => store.Members.Any(m => m.ProjectId == p.Id && m.UserId == CurrentUserId(context))).Select(p => new IdNameDTO(p.Id, p.Name)).ToList();
            });
            // The customers who requested tasks in the projects.
            foreach (var route in new[] { "/api/Filters/Agile/GetAgileCustomers", "/api/Filters/Issues/GetCustomers", "/api/Filters/Reports/GetCustomers", "/api/Filters/VersionReports/GetCustomers" })
                app.MapPost(route, (IDS ids, Store store) =>
                {
                    lock (store.Lock)
                        return store.Organizations.Where(o => store.Tasks.Any(t => ids.Ids.Contains(t.ProjectId) && t.RequestedByCustomerId == o.Id)).ToList();
                });

            app.MapGet("/api/Tasks/ActivitiesReporting/GetUserSpentTimes", (HttpContext context, Store store) =>
            {
                lock (store.Lock)
                    return store.UserSpentTimes.Where(s => s.UserId == CurrentUserId(context)).ToList();
            });
            app.MapPost("/api/Tasks/ActivitiesReporting/AddUpdateUserSpentTime", (AddUpdateUserSpentTimeREQM req, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    var spentTime = req.SpentTimeId == null
                        ? new UserSpentTime { Id = store.UserSpentTimes.Select(s => s.Id).DefaultIfEmpty().Max() + 1, UserId = CurrentUserId(context) }
                        : store.UserSpentTimes.FirstOrDefault(s => s.Id == req.SpentTimeId && s.UserId == CurrentUserId(context));
                    if (spentTime == null)
                        return Results.NotFound();
                    var task = store.Tasks.FirstOrDefault(t => t.Id == req.TaskId);
                    spentTime.TaskId = task?.Id;
                    spentTime.IdInProject = task?.IdInProject;
                    spentTime.ProjectId = task?.ProjectId;
                    spentTime.ModuleId = req.ModuleId;
                    spentTime.CustomerId = req.CustomerId;
                    spentTime.Start = req.StartTime ?? DateTime.Now;
                    spentTime.Stop = req.EndTime;
                    spentTime.Billable = req.Billable;
                    spentTime.Comment = req.Comment;
                    spentTime.Username = store.Users.First(u => u.Id == spentTime.UserId).Email;
                    if (req.SpentTimeId == null)
                        store.UserSpentTimes.Add(spentTime);
                    return Results.Json(spentTime);
                }
            });
            app.MapPost("/api/Tasks/ActivitiesReporting/DeleteUserSpentTime", (DeleteUserSpentTimeREQM req, HttpContext context, Store store) =>
            {
                lock (store.Lock)
                    return store.UserSpentTimes.RemoveAll(s => s.Id == req.SpentTimeId && s.UserId == CurrentUserId(context)) == 0 ? Results.NotFound() : Results.Ok();
            });
            app.MapPost("/api/Tasks/ActivitiesReporting/GetAttachTasks", (GetAttachTasksREQM req, Store store) =>
            {
                lock (store.Lock)
                    return store.Tasks
                        .Where(t => t.ProjectId == req.SelectedProject)
                        .Where(t => req.SelectedModules.Count == 0 || req.SelectedModules.Contains(t.ModuleId))
                        .Where(t => req.SelectedCustomers.Count == 0 || t.RequestedByCustomerId != null && req.SelectedCustomers.Contains(t.RequestedByCustomerId.Value))
                        .Where(t => string.IsNullOrEmpty(req.Criteria) || t.Title.Contains(req.Criteria, StringComparison.OrdinalIgnoreCase) || t.IdInProject.ToString() == req.Criteria)
                        .Select(t => new AttachTaskRESM
                        {
                            Id = t.Id,
                            IdInProject = t.IdInProject,
                            ProjectName = store.Projects.First(p => p.Id == t.ProjectId).Name,
                            Title = t.Title,
                            ModuleId = t.ModuleId,
                            Module = store.ModuleName(t),
                            CustomerId = t.RequestedByCustomerId,
                            RequestedByCustomer = store.Organizations.FirstOrDefault(o => o.Id == t.RequestedByCustomerId)?.Name
                        }).ToList();
            });

            // Google's sign-in: it signs the user in at once and sends the browser back with a refresh token waiting.
            app.MapGet("/api/auth/google-login", (string redirectUri, Store store) =>
            {
                lock (store.Lock)
                    store.GooglePendingRefresh = "refresh-" + Guid.NewGuid().ToString("N");
                return Results.Redirect(redirectUri);
            });
            app.MapGet("/api/Users/GetGoogleAuthToken", (HttpContext context, Store store) =>
            {
                lock (store.Lock)
                {
                    if (store.GooglePendingRefresh != null)
                        store.GoogleRefreshTokens[CurrentUserId(context)] = store.GooglePendingRefresh;
                    store.GooglePendingRefresh = null;
                    return Results.Text(store.GoogleRefreshTokens.GetValueOrDefault(CurrentUserId(context)) ?? "");
                }
            });
            app.MapPost("/api/Google/GetAccessTokenByRefresh", (string refresh, Store store) =>
            {
                lock (store.Lock)
                {
                    if (!store.GoogleRefreshTokens.ContainsValue(refresh))
                        return Results.BadRequest();
                    var access = "access-" + Guid.NewGuid().ToString("N");
                    // Access tokens made here never expire, unlike Google's, which stop working
                    // after a limited time.
                    store.GoogleAccessTokens[access] = refresh;
                    return Results.Text(access);
                }
            });
            app.MapPost("/api/Google/GetGoogleCalendars", (GetGoogleCalendarsREQM req, Store store) =>
            {
                lock (store.Lock)
                    return store.GoogleAccessTokens.ContainsKey(req.Token ?? "") ? Results.Json(store.GoogleCalendars) : Results.BadRequest();
            });
            app.MapPost("/api/Google/GetGoogleCalendarEvents", (GetGoogleCalendarEventsREQM req, HttpRequest request, Store store) =>
            {
                lock (store.Lock)
                {
                    if (!store.GoogleAccessTokens.ContainsKey(req.Token ?? ""))
                        return Results.BadRequest();
                    // Each event link points at this stub's own host, so the page route below
                    // answers it, whereas a real Google event link leads to Google's calendar
                    // site.
                    return Results.Json(store.GoogleEvents.Where(e => e.CalendarId == req.CalendarId && e.Start.Date == req.Date.Date).OrderBy(e => e.Start)
                        .Select(e => new GoogleCalendarEventModel { EventId = e.EventId, Summary = e.Summary, StartTime = e.Start, EndTime = e.End, HtmlLink = $"{request.Scheme}://{request.Host}/google/calendar/event/{e.EventId}" }).ToList());
                }
            });
            app.MapPost("/api/Google/UpdateEventDateTime", (UpdateEventDateTimeREQM req, Store store) =>
            {
                lock (store.Lock)
                {
                    var calendarEvent = store.GoogleEvents.FirstOrDefault(e => e.CalendarId == req.CalendarId && e.EventId == req.EventId);
                    if (!store.GoogleAccessTokens.ContainsKey(req.Token ?? "") || calendarEvent == null)
                        return Results.BadRequest();
                    calendarEvent.Start = req.EventTimeStart;
                    calendarEvent.End = req.EventTimeEnd ?? req.EventTimeStart;
                    return Results.Json(true);
                }
            });
            // The event's page in Google's calendar, where the event's link leads.
            app.MapGet("/google/calendar/event/{eventId}", (string eventId, Store store) =>
            {
                lock (store.Lock)
                {
                    var calendarEvent = store.GoogleEvents.FirstOrDefault(e => e.EventId == eventId);
                    return calendarEvent == null ? Results.NotFound() : Results.Text($"{calendarEvent.Summary}: {calendarEvent.Start:g} - {calendarEvent.End:t}");
                }
            });
        }
    }
}
