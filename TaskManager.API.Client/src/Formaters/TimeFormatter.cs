/*
 * Extension helpers that show dates and times of day in the current culture and join a date with a
 * time of day; a null input gives null.
 */
using System;
using System.Globalization;

namespace TaskManager.API.Client.Formaters
{
    public static class TimeFormatter
    {
        public static string ToDateOnlyString(this DateTime date) => date.ToString("d", CultureInfo.CurrentCulture);

        public static string ToDateOnlyString(this DateTime? date) => date.HasValue ? ToDateOnlyString(date.Value) : null;

        /// <summary>
        /// Uses only the hours and minutes components: a span of 1.02:30 gives "02:30", dropping
        /// the day.
        /// </summary>
        public static string ToString(TimeSpan time) => time.ToString("hh\\:mm");

        public static string ToString(TimeSpan? time) => time.HasValue ? ToString(time.Value) : null;

        public static TimeSpan ToTimeSpan(DateTime date) => date.TimeOfDay;

        public static TimeSpan? ToTimeSpan(DateTime? date) => date?.TimeOfDay;

        /// <summary>
        /// Drops any time already on date before adding time.
        /// </summary>
        public static DateTime ToDateTime(DateTime date, TimeSpan time) => date.Date + time;
    }
}
