/*
 * Request body carrying a token string, a calendar id and a single DateTime.
 */
using System;

namespace TaskManager.API.Shared.REQMs
{
    public class GetGoogleCalendarEventsREQM
    {
        public string Token { get; set; }

        public string CalendarId { get; set; }

        public DateTime Date { get; set; }
    }
}
