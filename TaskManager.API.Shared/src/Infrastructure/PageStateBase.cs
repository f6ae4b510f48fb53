/*
 * Holds a page name and a tick-count timestamp, and reports whether that timestamp falls on
 * today's local date.
 */
using System;

namespace TaskManager.API.Shared.Infrastructure
{
    public class PageStateBase
    {
        public string PageName { get; set; }
        public long StateDate { get; set; }

        public bool CheckExpirationDate()
        {
            // Ticks outside DateTime's range throw; 0 gives year 1 and so returns false.
            DateTime expDate = new DateTime(StateDate);
            DateTime curDate = DateTime.Today;
            return expDate.Date == curDate;
        }
    }
}
