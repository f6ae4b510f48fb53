/*
 * Request body that names a calendar event by CalendarId and EventId with a token; the start time
 * is required while the end time may be null.
 */
using System;

namespace TaskManager.API.Shared.REQMs
{
    public class UpdateEventDateTimeREQM
    {
        public string CalendarId { get; set; }

        public string EventId { get; set; }

        public DateTime EventTimeStart { get; set; }

        public DateTime? EventTimeEnd { get; set; }

        public string Token { get; set; }
    }
}
