/*
 * Backs a date input with a drop-down calendar, keeping one date in selectedDate that the parent
 * binds through either SelectedDate or SelectedDateNullable. Typed text goes from InputChange into
 * inputedDate, and the DisplayedDate getter parses it again on each render, updating the value and
 * dateError as it does. Calendar clicks go through ChangeTemp and AcceptChanges. Each committing
 * path raises the change callback for the bound parameter and then OnDateChange. The calendar page
 * is the stored date, or today, shifted by nextMonth months. OnInitialized must run before
 * GetMonthName because it builds dtfi.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TaskManager.API.Client.Components
{
    public class DateInputBase : ComponentBase, IDisposable
    {
        public enum TextDirection
        {
            FromLeftToRight,
            FromRightToLeft
        }

        public delegate void OnClose();

        public CultureInfo ci;
        public DateTimeFormatInfo dtfi;

        private DateTime? selectedDate;

        [Parameter]
        public string CultureInfoName { get; set; } = "en-US";
        [Parameter]
        public string CancelText { get; set; } = "Cancel";
        [Parameter]
        public string AcceptText { get; set; } = "Accept";

        public readonly List<DayOfWeek> weekDays = new List<DayOfWeek>()
        {
            DayOfWeek.Sunday,
            DayOfWeek.Monday,
            DayOfWeek.Tuesday,
            DayOfWeek.Wednesday,
            DayOfWeek.Thursday,
            DayOfWeek.Friday,
            DayOfWeek.Saturday
        };

        /// <summary>
        /// Pending pick that AcceptChanges commits; OnInitialized and CancelChanges reset it to the
        /// stored date, or to DateTime.MinValue when none is stored.
        /// </summary>
        public DateTime tempDate;
        public bool isInputValueChanged = false;
        private string inputedDate { get; set; }

        public string DisplayedDate
        {
            get
            {
                //if input value changed, show typed value
                if (isInputValueChanged)
                {
                    // Only exactly ten characters with literal slashes count, parsed independently
                    // of culture: 05/03/2024 becomes 5 March 2024, while 5/3/2024 is rejected. A
                    // valid entry is written straight into the bound value.
                    if (inputedDate.Length == 10 && DateTime.TryParseExact(inputedDate, "dd'/'MM'/'yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedDate))
                    {
                        dateError = false;
                        NullableToValue = parsedDate;
                        return parsedDate.ToString("dd/MM/yyyy");
                    }

                    // Unparseable text sets the error flag, but an emptied box does not; both
                    // cases clear the stored value and echo the text as typed.
                    if (!String.IsNullOrEmpty(inputedDate))
                    {
                        dateError = true;
                    }
                    else
                    {
                        dateError = false;
                    }
                    NullableToValue = default(DateTime?);
                    return inputedDate;
                }

                //Else, just show normally
                return NullableToValue?.ToString("dd/MM/yyyy");
            }
            set
            {
                inputedDate = value;
            }
        }
        [Parameter]
        public string Classes { get; set; } = "";
        public TextDirection CurrentTextDirection
        {
            get
            {
                // Only ar-AE is matched ignoring case; the other three names must match exactly,
                // and every other culture reads left to right.
                if (string.Equals(CultureInfoName, "ar-AE", StringComparison.OrdinalIgnoreCase) || CultureInfoName == "he-IL" || CultureInfoName == "ur-PK" || CultureInfoName == "syr-SY")
                {
                    return TextDirection.FromRightToLeft;
                }
                else
                {
                    return TextDirection.FromLeftToRight;
                }
            }
        }
        /// <summary>
        /// Both date parameters read and write the same field, so whichever one the parent binds
        /// drives the single stored value.
        /// </summary>
        [Parameter]
        public DateTime? SelectedDate
        {
            get { return selectedDate; }
            set { selectedDate = value; }
        }

        [Parameter]
        public DateTime? SelectedDateNullable
        {
            get { return selectedDate; }
            set
            {
                // Any assignment here, even of null, switches the component to nullable mode for
                // good; NullableToValue and the change notifications then go through this
                // parameter.
                isNullable = true;
                selectedDate = value;
            }
        }
        public DateTime? NullableToValue
        {
            get
            {
                if (isNullable)
                {
                    return SelectedDateNullable;
                }
                else
                {
                    return SelectedDate;
                }
            }
            set
            {
                if (isNullable)
                {
                    SelectedDateNullable = value;
                }
                else
                {
                    SelectedDate = value;
                }
            }
        }

        [Parameter]
        public Action OnDateChange { get; set; } = null!;
        [Parameter]
        public EventCallback<DateTime> SelectedDateChanged { get; set; }
        [Parameter]
        public EventCallback<DateTime?> SelectedDateNullableChanged { get; set; }
        [Parameter]
        public OnClose Close { get; set; } = null!;
        [Parameter]
        public bool IsDisabled { get; set; } = false;
        [Parameter]
        public int TabIndex { get; set; } = 0;

        public string datepickerDisplay = "none";
        public bool dateError = false;
        /// <summary>
        /// Month offset of the shown calendar page from the stored date or today; AcceptChanges
        /// resets it to 0.
        /// </summary>
        public int nextMonth = 0;
        public bool isNullable = false;
        public bool allowClose = true;

        public void NotifyFilterClosed()
        {
            Close?.Invoke();
        }

        protected override void OnInitialized()
        {
            // Chaining CloseDatepicker onto the parent's delegate makes NotifyFilterClosed both
            // notify the parent and hide the calendar; Dispose removes it again.
            Close += CloseDatepicker;

            ci = new CultureInfo(CultureInfoName);
            dtfi = ci.DateTimeFormat;
            tempDate = NullableToValue.GetValueOrDefault();
        }

        public void Dispose()
        {
            Close -= CloseDatepicker;
        }

        public int GetWeeksCount(DateTime date)
        {
            int month = date.Month;
            int year = date.Year;
            int daysInMonth = DateTime.DaysInMonth(year, month);

            DateTime lastDayOfMonth = new DateTime(year, month, daysInMonth);

            return (int)lastDayOfMonth.DayOfWeek == 0 ? 4 : 5;
        }

        public DateTime NextDayOfWeek(DateTime date, DayOfWeek day)
        {
            // The difference lies in -6..6, so adding 6 keeps the modulo non-negative, and with
            // the final +1 the result is one to seven days later. From a Monday, asking for Monday
            // gives (0+6)%7+1 = 7 days, which is the following Monday; asking for Tuesday gives
            // 0+1 = 1 day.
            int daysToAdd = ((int)day - (int)date.DayOfWeek + 6) % 7;
            return date.AddDays(daysToAdd + 1);
        }

        public List<DateTime> GetDaysInMonth(DayOfWeek dayOfWeek)
        {
            //Datetime selected by the user
            DateTime date = NullableToValue != null ? ((DateTime)NullableToValue).AddMonths(nextMonth) : DateTime.Today.AddMonths(nextMonth);
            List<DateTime> datesToReturn = new List<DateTime>();

            int month = date.Month;
            int year = date.Year;
            int daysInMonth = DateTime.DaysInMonth(year, month);

            DateTime firstDayOfMonth = new DateTime(year, month, 1 );
            DateTime lastDayOfMonth = new DateTime(year, month, daysInMonth );

            // Walks day by day from the 1st and keeps every date that falls on the wanted weekday.
            // Once past the month, it keeps only the first match in the next month and then stops.
            // For June 2024 and Sunday this gives June 2, 9, 16, 23, 30 and July 7.
            while (true)
            {
                bool endWork = false;

                if(firstDayOfMonth.Month != month)
                {
                    endWork = true;
                }
                if (firstDayOfMonth.DayOfWeek == dayOfWeek)
                {
                    DateTime tempDate = firstDayOfMonth;
                    datesToReturn.Add(tempDate);

                    if (endWork)
                    {
                        break;
                    }
                }

                firstDayOfMonth = firstDayOfMonth.AddDays(1);
            }

            return datesToReturn;
        }

        public string GetMonthName()
        {
            return dtfi.GetMonthName(NullableToValue == null ?
                DateTime.Today.AddMonths(nextMonth).Month :
                ((DateTime)NullableToValue).AddMonths(nextMonth).Month);
        }

        public int GetYear()
        {
            return NullableToValue == null ?
                DateTime.Today.AddMonths(nextMonth).Year :
                ((DateTime)NullableToValue).AddMonths(nextMonth).Year;
        }

        public void ChangeTemp(DateTime date)
        {
            // Picking a day commits it immediately through AcceptChanges.
            tempDate = date;
            AcceptChanges();
        }

        public void CancelChanges()
        {
            tempDate = NullableToValue.GetValueOrDefault();
            datepickerDisplay = "none";
            StateHasChanged();
        }

        public void AcceptChanges()
        {
            // Commits the pending date and returns the calendar to its own month. It then notifies
            // the parent through the callback of the bound parameter, calls OnDateChange, and
            // leaves typed-text mode so the value is shown formatted.
            NullableToValue = tempDate;
            nextMonth = 0;

            if (isNullable)
            {
                SelectedDateNullableChanged.InvokeAsync(NullableToValue);
            }
            else
            {
                SelectedDateChanged.InvokeAsync((DateTime)NullableToValue);
            }
            OnDateChange?.Invoke();

            isInputValueChanged = false;

            datepickerDisplay = "none";
            StateHasChanged();
        }

        public void CloseDatepicker()
        {
            datepickerDisplay = "none";
            StateHasChanged();
        }

        public void GetKey(string key)
        {
            // Tab moves focus away, so the calendar is hidden instead of staying open.
            if(key == "Tab")
            {
                CloseDatepicker();
            }
        }

        public async void InputChange(string value)
        {
            DateTime date = default;
            // A failed parse leaves date at DateTime.MinValue, so typing 01/01/0001 is handled the
            // same as invalid text.
            DateTime.TryParseExact(value, "dd'/'MM'/'yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);

            if (date != default)
            {
                NullableToValue = date;
                if (isNullable)
                {
                    SelectedDateNullableChanged.InvokeAsync(NullableToValue);
                }
                else
                {
                    SelectedDateChanged.InvokeAsync((DateTime)NullableToValue);
                }
            }
            else
            {
                // For unparseable text, non-nullable mode sends DateTime.MinValue to the parent,
                // while nullable mode sends null.
                NullableToValue = date;
                if (isNullable)
                {
                    SelectedDateNullableChanged.InvokeAsync(null);
                }
                else
                {
                    SelectedDateChanged.InvokeAsync((DateTime)NullableToValue);
                }
            }

            // Typed-text mode makes the next render's DisplayedDate getter revalidate this text
            // and set dateError.
            isInputValueChanged = true;

            DisplayedDate = value;

            await InvokeAsync(() => { StateHasChanged(); });
        }

        public void InputFocusOut()
        {
            // Commits only text that the DisplayedDate getter accepted or found empty; invalid
            // text stays in the box with its error until it is corrected.
            if (isInputValueChanged && !dateError)
            {
                isInputValueChanged = false;

                if (isNullable)
                {
                    SelectedDateNullableChanged.InvokeAsync(NullableToValue);
                }
                else
                {
                    SelectedDateChanged.InvokeAsync(NullableToValue.GetValueOrDefault());
                }

                OnDateChange?.Invoke();

                isInputValueChanged = false;
                datepickerDisplay = "none";
                StateHasChanged();
            }
        }

        public bool IsCurrentMonthDay(DateTime saturday, int dayOfWeek)
        {
            // True when the date lies in the shown page's month and its day number is above
            // dayOfWeek.
            var currentDate = NullableToValue == null ? DateTime.Today : NullableToValue;
            return saturday.Month == ((DateTime)currentDate).AddMonths(nextMonth).Month && saturday.Day > dayOfWeek;
        }
    }
}
