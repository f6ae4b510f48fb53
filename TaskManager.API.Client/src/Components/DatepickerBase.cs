/*
 * Backs a Blazor date picker bound to a SpentTime entry: the date part and the start and stop
 * times are read from that entry and written back into it, and each write raises SpentTimeChanged
 * so the parent's copy stays current. Typed text goes through InputChange into DisplayedDate,
 * whose getter parses it and updates the date. The pop-up calendar stages a pick in tempDate and
 * commits it through AcceptChanges. Calendar helpers work on the month that lies nextMonth months
 * from today. SpentTime must be supplied before the first render, because OnInitialized and most
 * properties read it without a null check.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Components
{
    public class DatepickerBase : ComponentBase
    {
        public DatepickerBase()
        {

        }

        /// <summary>
        /// Signature of the Close parameter; OnInitialized chains CloseDatepicker onto whatever
        /// handler the parent supplies.
        /// </summary>
        public delegate void OnClose();

        public enum TextDirection
        {
            FromLeftToRight = 0,
            FromRightToLeft = 1
        }

        public bool allowClose = true;

        #region IDisposable
        /// <summary>
        /// Built from CultureInfoName in OnInitialized, so both fields are null until then; dtfi
        /// supplies the month names used by GetMonthName.
        /// </summary>
        public System.Globalization.CultureInfo ci;
        public System.Globalization.DateTimeFormatInfo dtfi;
        #endregion

        #region Counting days  

        private DateTime selectedDate;


        [Parameter]
        public string CultureInfoName { get; set; } = "en-US";
        


        /// <summary>
        /// Staged calendar choice: it is seeded from SelectedDate on init and by CancelChanges, and
        /// AcceptChanges copies it into SelectedDate.
        /// </summary>
        public DateTime tempDate;

        
        /// <summary>
        /// True while the text box holds typed text not yet turned into the committed date; it
        /// switches DisplayedDate from formatting SelectedDate to parsing the typed text.
        /// </summary>
        public bool isInputValueChanged = false;

        private string inputedDate;



        /// <summary>
        /// Set by the DisplayedDate getter when typed text is non-empty but not a valid
        /// day/month/year date; InputFocusOut skips its commit while this is true.
        /// </summary>
        public bool dateError = false;

        /// <summary>
        /// Reading this has side effects: with pending input it re-parses the text on every render
        /// and writes the result into SelectedDate, so the SpentTime entry can change just by
        /// rendering. The setter only stores the raw text.
        /// </summary>
        public string DisplayedDate {
            get {
                if (isInputValueChanged) {

                    // Only exactly ten characters in strict dd/MM/yyyy form pass, so an unpadded
                    // single-digit day or month fails and sets the error flag.
                    if (inputedDate?.Length == 10 
                        && DateTime.TryParseExact(inputedDate, "dd'/'MM'/'yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime inputedDateInDateTimeFormat)) {
                        dateError = false;
                        SelectedDate = inputedDateInDateTimeFormat;
                        return inputedDateInDateTimeFormat.ToString("dd/MM/yyyy");
                    }
                    else {
                        if (!string.IsNullOrEmpty(inputedDate)) {
                            dateError = true;
                        }
                        else {
                            dateError = false;
                        }
                        // On empty or bad text the date part falls back to today, keeping the
                        // existing times, and the raw text is returned so the user's input stays
                        // visible.
                        if (SelectedDate.Date != DateTime.Today) {
                            SelectedDate = DateTime.Now;
                        }
                        return inputedDate;
                    }

                }
                else {
                    return SelectedDate.ToString("dd/MM/yyyy");
                }

            }
            set {
                inputedDate = value;

            }
        }

        /// <summary>
        /// Case-insensitive match on four culture names; every other name renders left to right.
        /// </summary>
        public TextDirection CurrentTextDirection {
            get {
                if (string.Equals(CultureInfoName, "ar-AE", StringComparison.OrdinalIgnoreCase) || string.Equals(CultureInfoName, "he-IL", StringComparison.OrdinalIgnoreCase) || string.Equals(CultureInfoName, "ur-PK", StringComparison.OrdinalIgnoreCase) || string.Equals(CultureInfoName, "syr-SY", StringComparison.OrdinalIgnoreCase)) {
                    return TextDirection.FromRightToLeft;
                }
                return TextDirection.FromLeftToRight;
            }
        }
        #endregion
        /// <summary>
        /// Date part of SpentTime.Start. The setter replaces only the year, month and day of Start,
        /// and of Stop when present, and keeps each time of day: Start at 09:30 and Stop at 17:00
        /// moved to another day still read 09:30 and 17:00. Every set raises SpentTimeChanged
        /// without awaiting it.
        /// </summary>
        [Parameter]
        public DateTime SelectedDate {
            get { return SpentTime.Start ; }
            set {
                selectedDate = value;
                SpentTime.Start = new DateTime(selectedDate.Year, selectedDate.Month, selectedDate.Day, SpentTime.Start.Hour, SpentTime.Start.Minute, SpentTime.Start.Second);
                if(SpentTime.Stop != null) {
                    SpentTime.Stop = new DateTime(selectedDate.Year, selectedDate.Month, selectedDate.Day, SpentTime.Stop?.Hour ?? 0, SpentTime.Stop?.Minute ?? 0, SpentTime.Stop?.Second ?? 0);
                }
                SpentTimeChanged.InvokeAsync(SpentTime);
            }
        }
        [Parameter]
        public Action OnDateChange { get; set; }

        [Parameter]
        public EventCallback<DateTime> SelectedDateChanged { get; set; }

        [Parameter]
        public OnClose Close { get; set; }

        [Parameter]
        public bool IsDisabled { get; set; }

        [Parameter]
        public int TabIndex { get; set; }

        [Parameter]
        public bool Displayed { get; set; }

        [Parameter]
        public EventCallback<bool> DisplayedChanged { get; set; }

        [Parameter]
        public TimeSpan? Start {get;set;}
        [Parameter]
        public TimeSpan? Stop { get; set; }
        
        [Parameter]
        public EventCallback<TimeSpan?> StartChanged { get; set; }

        [Parameter]
        public EventCallback<TimeSpan?> StopChanged { get; set; }

        [Parameter]
        public DateTime DTStart {
            get; set;
        }

        [Parameter]
        public DateTime? DTStop {
            get; set;
        }

        [Parameter]
        public EventCallback<DateTime> DTStartChanged {
            get; set;
        }

        [Parameter]
        public EventCallback<DateTime?> DTStopChanged {
            get; set;
        }

        [Parameter]
        public SpentTime SpentTime {
            get; set;
        }

       
        [Parameter]
        public EventCallback<SpentTime> SpentTimeChanged { get; set; }

        /// <summary>
        /// Null while Start holds the default DateTime. Setting a value goes through StartProxy as
        /// hour:minute:second text, so only the time of day is kept and it is re-attached to the
        /// current date.
        /// </summary>
        public DateTime? StartTime {
            get {
                if(SpentTime.Start==default) {
                    return null;
                } else {
                    return SpentTime.Start; 
                }
            }
            set {
                if(value ==null) {
                    StartProxy = "";
                    return;
                }
                
                StartProxy = $"{value.GetValueOrDefault().Hour}:{value.GetValueOrDefault().Minute}:{value.GetValueOrDefault().Second}";
            }
        }

        /// <summary>
        /// Time-of-day text without zero padding: 9:05 reads as 9:5, and TimeSpan.TryParse still
        /// reads that back as nine hours five minutes.
        /// </summary>
        public string StartProxy {
            get {

                if(SpentTime.Start == default) {
                    return "";
                }
                return $"{SpentTime.Start.Hour}:{SpentTime.Start.Minute}";
            }
            set {
                // Unparseable or empty text leaves ts at zero, the same result as an explicit
                // midnight, and both put Start at midnight of the selected date.
                TimeSpan ts = default;
                TimeSpan.TryParse(value, out ts);
                if(ts==default) {
                    SpentTime.Start = SelectedDate.Date;
                } else {
                    SpentTime.Start = SelectedDate.Date.Add(ts);
                }

                SpentTimeChanged.InvokeAsync(SpentTime);
            }
        }
        [Parameter]
        public EventCallback<string> StartProxyChanged { get; set; }

        /// <summary>
        /// Mirrors StartTime for the optional stop time; a null value clears Stop through
        /// StopProxy.
        /// </summary>
        public DateTime? StopTime {
            get {
                if(SpentTime.Stop == null) { 
                    return null; 
                } else { 
                return SpentTime.Stop; }
            }
            set {
                if(value == null) {
                    StopProxy = "";
                    return;
                }
                StopProxy = $"{value.GetValueOrDefault().Hour}:{value.GetValueOrDefault().Minute}:{value.GetValueOrDefault().Second}";
            }
        }

        public string StopProxy {
            get {
                if(SpentTime.Stop == null) {
                    return "";
                }
                return $"{SpentTime.Stop?.Hour}:{SpentTime.Stop?.Minute}";
            }
            set {
                // Here a zero result sets Stop to null instead of midnight, so a stop time of
                // exactly 0:00 clears the field.
                TimeSpan ts = default;
                TimeSpan.TryParse(value, out ts);
                if(ts == default) {
                    SpentTime.Stop = default;
                } else {
                    SpentTime.Stop = SelectedDate.Date.Add(ts);
                }
                SpentTimeChanged.InvokeAsync(SpentTime);
            }
        }

        [Parameter]
        public EventCallback<string> StopProxyChanged { get; set; }

        /// <summary>
        /// Invokes the Close delegate, which after OnInitialized includes CloseDatepicker, so the
        /// parent's handler and this component's own closing both run.
        /// </summary>
        public void NotifyFilterClosed() {
            Close?.Invoke();
        }

        /// <summary>
        /// The getter yields Stop, or midnight of the selected date when there is none. The setter
        /// puts Stop at the given hours and minutes on the selected date: a value of 10:45 puts
        /// Stop at 10:45 whatever Start's time of day is. A value of 00:00 clears
        /// Stop. Unlike the proxies, this raises no SpentTimeChanged.
        /// </summary>
        public DateTime SomeTime {
            get {
                if ( SpentTime.Stop == null) {
                    return SelectedDate.Date;
                }
                return SpentTime.Stop.GetValueOrDefault();
            }
            set {
                if(value.Hour==0 && value.Minute == 0) {
                    SpentTime.Stop = null;
                } else {
                    SpentTime.Stop = SelectedDate.Date.Add(new TimeSpan(value.Hour, value.Minute, 0));
                }
            }
        }


        /// <summary>
        /// Subscribes CloseDatepicker to Close, builds the culture used for month names and seeds
        /// tempDate; SpentTime must already be set because SelectedDate reads it, and an unknown
        /// CultureInfoName throws.
        /// </summary>
        protected override void OnInitialized() {
            Close += CloseDatepicker;
            ci = new CultureInfo(CultureInfoName);
            dtfi = ci.DateTimeFormat;
            tempDate = SelectedDate;
        }

        protected override void OnParametersSet() {
            Close -= CloseDatepicker;
            Close += CloseDatepicker;
        }

        /// <summary>
        /// Removes the handler added in OnInitialized.
        /// </summary>
        public void Dispose() {
            Close -= CloseDatepicker;
        }
        /// <summary>
        /// Checks the weekday of the last day of the given date's month and returns 4 only when
        /// that day is a Sunday, otherwise 5.
        /// </summary>
        public int GetWeeksCount(DateTime date)
        {
            int month = date.Month;
            int year = date.Year;
            int daysInMonth = DateTime.DaysInMonth(year, month);
            DateTime lastDay = new DateTime(year, month, daysInMonth);

            if (lastDay.DayOfWeek != DayOfWeek.Sunday)
                return 5;
            else
                return 4;
            
        }
        /// <summary>
        /// Returns the first date strictly after date that falls on day, one to seven days ahead:
        /// from a Monday, Tuesday gives (2-1+6)%7+1 = 1 day and Monday gives (0+6)%7+1 = 7 days.
        /// </summary>
        public DateTime NextDayOfWeek(DateTime date, DayOfWeek day)
        {
            int dayOfWeekOffset = ((int)day - (int)date.DayOfWeek + 6) % 7;
            return date.AddDays(dayOfWeekOffset + 1);

        }
        /// <summary>
        /// Walks day by day from the first of the shown month, collects every date on dayOfWeek,
        /// carries on into the next month and stops after adding its first match. A month with four
        /// Saturdays therefore yields five dates, the last one in the following month. The dates
        /// are also written to the console.
        /// </summary>
        public List<DateTime> GetDaysInMonth(DayOfWeek dayOfWeek)
        {
            DateTime SelectedDate = DateTime.Today.AddMonths(nextMonth);
            List<DateTime> saturdays = new List<DateTime>();
            int month = SelectedDate.Month;
            int year = SelectedDate.Year;
            int daysInMonth = DateTime.DaysInMonth(year, month);
            DateTime dateFirst = new DateTime(year, month, 1);
            DateTime lastDay = new DateTime(year, month, daysInMonth);

            while (true)
            {
                bool last = false;
                if (dateFirst.Month != month)
                    last = true;
                if (dateFirst.DayOfWeek == dayOfWeek)
                {
                    saturdays.Add(dateFirst);
                    if (last)
                    {
                        foreach(var le in saturdays)
                        {
                            Console.WriteLine(le);
                        }
                        break;
                    }


                }
                dateFirst = dateFirst.AddDays(1);
            }
            return saturdays;
        }

        /// <summary>
        /// Offset in months from today of the month the calendar shows; 0 is the current month.
        /// </summary>
        public int nextMonth;

        /// <summary>
        /// Localized full name of the shown month, using the culture set in OnInitialized.
        /// </summary>
        public string GetMonthName()
        {
            DateTime date = DateTime.Today;
            return dtfi.GetMonthName(date.AddMonths(nextMonth).Month);
        }
        /// <summary>
        /// Last two digits of the shown month's year, as an int, so leading zeros are dropped.
        /// </summary>
        public int GetYear()
        {
            DateTime date = DateTime.Today;
            return date.AddMonths(nextMonth).Year % 100;
        }
        /// <summary>
        /// A calendar click commits at once: the staged date goes straight through AcceptChanges
        /// instead of waiting for a separate accept step.
        /// </summary>
        public void ChangeTemp(DateTime date)
        {
            tempDate = date;
            AcceptChanges();
        }    
        public async void Display() {

            Displayed = true;
            await DisplayedChanged.InvokeAsync(Displayed);
            await InvokeAsync(() => StateHasChanged());
        }
        /// <summary>
        /// Discards the staged date by resetting tempDate to the committed date, then hides the
        /// pop-up and tells the parent.
        /// </summary>
        public async void CancelChanges()
        {
            tempDate = SelectedDate;
            Displayed = false;
            await DisplayedChanged.InvokeAsync(Displayed);
            await InvokeAsync(()=>StateHasChanged());
        }
 
        /// <summary>
        /// Setting SelectedDate rewrites SpentTime and raises SpentTimeChanged, then
        /// SelectedDateChanged follows. Clearing isInputValueChanged makes DisplayedDate format the
        /// committed date again instead of showing stale typed text.
        /// </summary>
        public async  void AcceptChanges()
        {
            SelectedDate = tempDate;
            await SelectedDateChanged.InvokeAsync(SelectedDate);
            isInputValueChanged = false;
            await InvokeAsync(() => StateHasChanged()); 
        }
        /// <summary>
        /// Remembers whether the pop-up was open before hiding it, because the focus-out commit
        /// runs only for a picker that was actually open. Setting isInputValueChanged makes the
        /// next DisplayedDate read parse the typed text.
        /// </summary>
        public async void CloseDatepicker() {
            bool focusOut = Displayed;
            Displayed = false;
            await DisplayedChanged.InvokeAsync(Displayed);
            await InvokeAsync(()=>StateHasChanged());
            isInputValueChanged = true;
            if(focusOut)
                InputFocusOut();
        }

        /// <summary>
        /// Tab closes the picker so focus can leave without it staying open; other keys are
        /// ignored.
        /// </summary>
        public void GetKey(string key) {
            if(key == "Tab") {
                CloseDatepicker();
            }
        }

        /// <summary>
        /// Tries a culture-dependent parse first and updates the date only on success;
        /// SelectedDateChanged is raised either way. The raw text is then stored for DisplayedDate,
        /// whose stricter parse on the next render decides the error state.
        /// </summary>
        public async void InputChange(string value) {
            DateTime date = default;
            DateTime.TryParse(value, out date);
            if(date!=default) {
                SelectedDate = date;
                await SelectedDateChanged.InvokeAsync(SelectedDate);
            } else {
                await SelectedDateChanged.InvokeAsync(SelectedDate);
            }
            isInputValueChanged = true;
            DisplayedDate = value;
            await InvokeAsync(()=>StateHasChanged());
        }

        /// <summary>
        /// Pushes the date to the parent and fires OnDateChange only when text was typed and the
        /// last parse found no error.
        /// </summary>
        public async void InputFocusOut() {
            if(isInputValueChanged && !dateError) {
                isInputValueChanged = false;
                await SelectedDateChanged.InvokeAsync(SelectedDate);
                OnDateChange?.Invoke();
                isInputValueChanged = false;
                await InvokeAsync(()=>StateHasChanged());
            }
        }
        
        [Parameter]
        public string CancelText { get; set; } = "Cancel";
        [Parameter]
        public string AcceptText { get; set; } = "Accept";
        
        
        [Parameter]
        public string Classes { get; set; } = "";

        /// <summary>
        /// Steps back dayOfWeek days from the given date and checks whether that day lies in the
        /// shown month, comparing month numbers only.
        /// </summary>
        public bool IsCurrentMonthDay(DateTime saturday, int dayOfWeek) {
            DateTime date = DateTime.Today;
            return saturday.AddDays(0-dayOfWeek).Month ==  date.AddMonths(nextMonth).Month;
        }
    }
}
