/*
 * Shows one month as a grid and lets the user pick a day no earlier than MinDate, reporting the
 * pick through DateChanged. The month on screen (CurrentYear, CurrentMonth) is kept apart from the
 * bound Date, so paging with NextMonth and PreviousMonth never changes the selection.
 * OnParametersSet moves the view back to Date's month each time the parent supplies parameters.
 * The markup asks GetDaysFromPreviousMonthToShow how many leading cells to leave blank,
 * IsDateDisabled whether a day is before MinDate, and GetSelectedClass whether to highlight it;
 * clicks go to SelectDate.
 */
using System;
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace TaskManager.API.Client.Components.Forms
{
    public partial class Calendar : ProjectComponent
    {
        int DaysInMonth => DateTime.DaysInMonth(CurrentYear, CurrentMonth);
        int FirstDayOfMonthDayOfWeek => (int)new DateTime(CurrentYear, CurrentMonth, 1).DayOfWeek;
        DayOfWeek FirstDayOfWeek => CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
        int CurrentYear { get; set; } = DateTime.Today.Year;
        int CurrentMonth { get; set; } = DateTime.Today.Month;

        string CurrentMonthYear => new DateTime(CurrentYear, CurrentMonth, 1).ToString("MMMM yyyy");
        int SelectedDay { get; set; } = DateTime.Today.Day;
        /// <summary>
        /// January looks up December of the same year, which is correct because December always has
        /// 31 days.
        /// </summary>
        int DaysInPreviousMonth => DateTime.DaysInMonth(CurrentYear, CurrentMonth - 1 == 0 ? 12 : CurrentMonth - 1);
        string FormattedSelectedDate => Date.ToString("yyyy-MM-dd");

        [Parameter] public DateTime Date { get; set; }
        [Parameter] public DateTime MinDate { get; set; }
        [Parameter] public EventCallback<DateTime> DateChanged { get; set; }
        [Parameter] public Action AfterDateChangedAction { get; set; }


        /// <summary>
        /// Runs whenever the parent passes parameters, so any months the user paged through are
        /// replaced by Date's month.
        /// </summary>
        protected override void OnParametersSet()
        {
            CurrentYear = Date.Year;
            CurrentMonth = Date.Month;
            SelectedDay = Date.Day;
        }
        int GetFirstDayOfWeek()
        {
            DateTime d = new DateTime(CurrentYear, CurrentMonth, 1);
            return (int)d.DayOfWeek;
        }

        void SelectDate(int day, bool isDisabled, int? month = null, int? year = null)
        {
            if (isDisabled) return;
            // The DateTime constructor throws if day is past the month's end. The markup only
            // passes days up to DaysInMonth.
            Date = new DateTime(year ?? CurrentYear, month ?? CurrentMonth, day);
            DateChanged.InvokeAsync(Date);
            SelectedDay = day;
            CurrentYear = year ?? CurrentYear;
            CurrentMonth = month ?? CurrentMonth;
            // Runs after the parent's DateChanged callback has been started, so the parent can act
            // on the new date.
            AfterDateChangedAction?.Invoke();
            StateHasChanged();
        }
        int GetDaysFromPreviousMonthToShow()
        {
            // Counts the cells between the culture's first weekday and the 1st. Example: a month
            // starting on Sunday (0) in a Monday-first culture (1) gives 0 - 1 = -1, which wraps
            // to 6 blank cells.
            int daysFromPreviousMonthToShow = (int)new DateTime(CurrentYear, CurrentMonth, 1).DayOfWeek - (int)FirstDayOfWeek;
            daysFromPreviousMonthToShow = daysFromPreviousMonthToShow < 0 ? daysFromPreviousMonthToShow + 7 : daysFromPreviousMonthToShow;
            return daysFromPreviousMonthToShow;
        }
        void SelectDateFromPreviousMonth(int date, bool isDisabled)
        {
            if (isDisabled) return;

            var prevMonth = CurrentMonth == 1 ? 12 : CurrentMonth - 1;
            var prevYear = CurrentMonth == 1 ? CurrentYear - 1 : CurrentYear;
            // Passes false because the disabled check has already run above.
            SelectDate(date, false, prevMonth, prevYear);

        }
        /// <summary>
        /// Only moves the view. Blazor re-renders after the click handler, and December rolls over
        /// to January of the next year.
        /// </summary>
        void NextMonth()
        {
            if (CurrentMonth == 12)
            {
                CurrentMonth = 1;
                CurrentYear += 1;
                return;
            }
            CurrentMonth += 1;
        }

        void PreviousMonth()
        {
            if (CurrentMonth == 1)
            {
                CurrentMonth = 12;
                CurrentYear -= 1;
                return;
            }
            CurrentMonth -= 1;
        }


        void SelectDateFromNextMonth(int date, bool isDisabled)
        {
            if (isDisabled) return;

            var nextMonth = CurrentMonth == 12 ? 1 : CurrentMonth + 1;
            var nextYear = CurrentMonth == 12 ? CurrentYear + 1 : CurrentYear;
            SelectDate(date, false, nextMonth, nextYear);

        }
        bool IsDateDisabled(int day, int? month = null, int? year = null)
        {
            // The day is built at midnight and compared with all of MinDate, time of day included.
            // So a MinDate of today at 14:00 disables today as well.
            DateTime date = new DateTime(year ?? CurrentYear, month ?? CurrentMonth, day);
            return date < MinDate;
        }
        string GetSelectedClass(int date)
        {
            // Month and year are checked too, so paging to another month does not highlight the
            // same day number there.
            if (Date.Day == date && Date.Month == CurrentMonth && Date.Year == CurrentYear)
            {
                return "selected";
            }
            return "";
        }
        string GetDisabledClass(bool isDisabled) =>
              isDisabled ? "disabled" : "";

    }
}
