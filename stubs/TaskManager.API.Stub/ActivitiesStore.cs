// Stand-in of the task manager API server's activity data (the users' spent times, the customers) and of Google's
// sign-in and calendar for the signed-in user (refresh and access tokens, calendars, events): all in memory, seeded at start.
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models;

namespace TaskManager.API.Stub
{
    public class StubCalendarEvent
    {
        public string CalendarId { get; set; }
        public string EventId { get; set; }
        public string Summary { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }

    public partial class Store
    {
        public List<UserSpentTime> UserSpentTimes { get; } = new();
        public List<CalendarModel> GoogleCalendars { get; } = new();
        public List<StubCalendarEvent> GoogleEvents { get; } = new();
        // A Google sign-in gives a refresh token, taken by the next user who asks for it; refresh → access tokens.
        public string GooglePendingRefresh { get; set; }
        public Dictionary<int, string> GoogleRefreshTokens { get; } = new();
        public Dictionary<string, string> GoogleAccessTokens { get; } = new();

        static void SeedActivities(Store store)
        {
            store.Tasks[0].RequestedByCustomerId = 1;
            store.Tasks[1].RequestedByCustomerId = 2;
            var today = DateTime.Today;
            store.UserSpentTimes.Add(new UserSpentTime { Id = 1, UserId = 1, TaskId = 1, IdInProject = 1, ProjectId = 1, ModuleId = 2, CustomerId = 1, Start = today.AddHours(9), Stop = today.AddHours(10.5), Billable = true, Comment = "Fixed the login error" });
            var monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            store.UserSpentTimes.Add(new UserSpentTime { Id = 2, UserId = 1, ModuleId = 1, Start = monday.AddHours(7), Stop = monday.AddHours(8), Comment = "Code review" });
            store.UserSpentTimes.Add(new UserSpentTime { Id = 3, UserId = 1, Start = monday.AddDays(-3).AddHours(14), Stop = monday.AddDays(-3).AddHours(16), Comment = "Planning meeting" });
            store.GoogleCalendars.AddRange(new[] { new CalendarModel { Id = "work", Summary = "Work" }, new CalendarModel { Id = "personal", Summary = "Personal" } });
            store.GoogleEvents.Add(new StubCalendarEvent { CalendarId = "work", EventId = "ev1", Summary = "Daily stand-up", Start = today.AddHours(9.5), End = today.AddHours(9.75) });
            store.GoogleEvents.Add(new StubCalendarEvent { CalendarId = "work", EventId = "ev2", Summary = "Sprint review", Start = today.AddHours(15), End = today.AddHours(16) });
            store.GoogleEvents.Add(new StubCalendarEvent { CalendarId = "work", EventId = "ev3", Summary = "Release planning", Start = today.AddDays(1).AddHours(11), End = today.AddDays(1).AddHours(12) });
            store.GoogleEvents.Add(new StubCalendarEvent { CalendarId = "personal", EventId = "ev4", Summary = "Dentist", Start = today.AddHours(17), End = today.AddHours(18) });
        }
    }
}
