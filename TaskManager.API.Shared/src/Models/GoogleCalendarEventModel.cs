using System;

namespace TaskManager.API.Shared.Models
{
    /// <summary>
    /// A calendar event's id, summary, optional start and end times, and a link to the event's
    /// page.
    /// </summary>
    public class GoogleCalendarEventModel
    {
        public string EventId { get; set; }
        public string Summary { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string HtmlLink { get; set; }
    }
}
