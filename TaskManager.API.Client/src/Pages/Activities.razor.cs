/*
 * Blazor page code-behind that lists the user's spent-time entries and lets them add, edit, delete
 * and attach tasks to them, alongside an optional Google Calendar view. On first render it checks
 * for a stored Google token and loads the entries. If a token is present it loads the calendars
 * and reopens the last chosen one. It then loads the user's projects, and the modules and
 * customers for those projects. Calendar operations first trade the stored refresh token for an
 * access token through GetAccessTokenByRefresh, and an empty result leads to Logout. A single
 * attach-task modal serves both the add form and editing, and _isAttachModalOpenedForEdit decides
 * which model AttachTask writes into.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.Models.Activities;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Client.Pages
{
    public partial class Activities : ComponentBase
    {

        /// <summary>
        /// Local copy of the user's entries. Add, edit and delete patch this list after the server
        /// call succeeds instead of reloading it.
        /// </summary>
        private List<UserSpentTimeVM> SpentTimes { get; set; } = new();

        private List<IdNameDTO> AllModules { get; set; } = new();
        private List<IdNameDTO> AllProjects { get; set; } = new();
        private List<IdNameDTO> AllCustomers { get; set; } = new();
        /// <summary>
        /// Model behind the add form. Start defaults to the current time and is reset only after a
        /// successful add.
        /// </summary>
        UserSpentTimeVM addSpentTime = new() { Start = DateTime.Now };
        /// <summary>
        /// Entry chosen for editing through the attach modal, set by ShowAttachModalForEdit and
        /// read by AttachTask.
        /// </summary>
        UserSpentTimeVM editSpentTime = new();

        /// <summary>
        /// All loading runs once, on the first render. The order matters: SyncUserGoogleAuthed must
        /// set isAuthed before it is tested, and OpenLastCalendar looks up the calendars that
        /// SyncCalendars loaded. StateHasChanged at the end redraws the page with the data fetched
        /// after rendering.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                LoadingService.Show();
                await SyncUserGoogleAuthed();
                SpentTimes = await TaskRest.GetUserSpentTimes();
                if (isAuthed)
                {
                    await SyncCalendars();

                    await OpenLastCalendar();
                }

                AllProjects = await FilterRest.GetUserProjects();
                // Built from the project ids so that modules and customers come only from the
                // user's projects. With no projects an empty list is sent.
                IDS ids = new (AllProjects.Select(s => s.Id).ToList());

                AllModules = await FilterRest.GetWaitListModules(ids);
                AllCustomers = await FilterRest.GetAgileCustomers(ids);
                LoadingService.Hide();
                StateHasChanged();
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        #region Google calendar
        [Inject] public IAuthenticationService authenticationService { get; set; }

        /// <summary>
        /// calendars is filled by SyncCalendars and eventModels by OnCalendarChange. Logout clears
        /// both.
        /// </summary>
        List<CalendarModel> calendars = new();
        List<GoogleCalendarEventModel> eventModels = new();
        private DateTime selectedDateCalendar = DateTime.Now;
        /// <summary>
        /// A missing access token logs the user out. A failed load shows an alert and leaves the
        /// previous calendars list in place.
        /// </summary>
        private async Task SyncCalendars(bool refresh = false)
        {
            string accessToken = await GetAccessTokenByRefresh();

            if (string.IsNullOrEmpty(accessToken))
            {
                await Logout();
                return;
            }

            try
            {
                GetGoogleCalendarsREQM req = new() { Token = accessToken };
                calendars = await GoogleRest.GetCalendars(req);
                StateHasChanged();

            }
            catch (System.Exception)
            {
                AlertService.ShowError("Fail to load calendars try refresh page");


            }
        }
        /// <summary>
        /// Restores the calendar saved by OnCalendarChange. When nothing is stored,
        /// lastSelected?.Id is null, so the saved key is dropped unless some calendar has a null
        /// Id.
        /// </summary>
        private async Task OpenLastCalendar()
        {
            CalendarModel lastSelected = await LocalStorageService.GetItemAsync<CalendarModel>("selectedCalendar");

            // if last selected calendar is removed unselected in local
            if (!calendars.Any(c => c.Id == lastSelected?.Id))
            {
                await LocalStorageService.RemoveItemAsync("selectedCalendar");
                selectedCalendar = null;
                return;
            }

            await OnCalendarChange(lastSelected);
        }
        /// <summary>
        /// The token is checked before the null model, so a missing token logs out even when
        /// calendarModel is null. The selection is saved to local storage for OpenLastCalendar, and
        /// events are requested for selectedDateCalendar.
        /// </summary>
        private async Task OnCalendarChange(CalendarModel calendarModel)
        {

            LoadingService.Show();
            string accessToken = await GetAccessTokenByRefresh();
            if (string.IsNullOrEmpty(accessToken))
            {
                await Logout();
                LoadingService.Hide();
                return;
            }
            try
            {

                if (calendarModel is null)
                {
                    LoadingService.Hide();
                    return;
                }

                selectedCalendar = calendarModel;
                LoadingService.Show();
                await LocalStorageService.SetItemAsync("selectedCalendar", calendarModel);
                GetGoogleCalendarEventsREQM req = new() { CalendarId = calendarModel.Id, Token = accessToken, Date = selectedDateCalendar };
                eventModels = await GoogleRest.GetGoogleCalendarEvents(req);
                LoadingService.Hide();

            }
            catch (System.Exception)
            {
                LoadingService.Hide();
                AlertService.ShowError("Fail to load calendar events");
            }
            StateHasChanged();
        }
        /// <summary>
        /// Sends an event's new start and optional end to Google for the selected calendar.
        /// selectedCalendar must already be set. The local eventModels are not updated, and a
        /// failure only shows an alert.
        /// </summary>
        private async Task OnEventDateTimeChange(string eventId, DateTime startTime, DateTime? endTime)
        {
            string accessToken = await GetAccessTokenByRefresh();

            if (string.IsNullOrEmpty(accessToken))
            {
                await Logout();
                return;
            }


            UpdateEventDateTimeREQM req = new() { CalendarId = selectedCalendar.Id, EventId = eventId, EventTimeEnd = endTime, EventTimeStart = startTime, Token = accessToken };

            try
            {
                await GoogleRest.UpdateEventDateTime(req);
            }
            catch (System.Exception)
            {
                AlertService.ShowError("Fail to change");
            }

        }
        /// <summary>
        /// Turns a calendar event into a spent-time entry, using its summary as the comment and its
        /// start and end times. Events without a summary are skipped, and no task, module or
        /// customer is attached.
        /// </summary>
        private async Task AddSpentTimeByEvent(GoogleCalendarEventModel model)
        {
            if (string.IsNullOrEmpty(model.Summary))
            {
                return;
            }

            LoadingService.Show();
            AddUpdateUserSpentTimeREQM req = new() { Comment = model.Summary, EndTime = model.EndTime, StartTime = model.StartTime };
            try
            {
                UserSpentTimeVM result = await TaskRest.AddUpdateUserSpentTime(req);

                SpentTimes.Add(result);
            }
            catch (System.Exception)
            {
                AlertService.ShowError("Not added");
            }

            LoadingService.Hide();
            StateHasChanged();
        }
        private CalendarModel selectedCalendar;
        /// <summary>
        /// True only when a token string is stored, as set by SyncUserGoogleAuthed. It says nothing
        /// about whether that token still works.
        /// </summary>
        bool isAuthed = false;


        /// <summary>
        /// Forces a full page load to the Google login URL and passes "/Activities" as the page to
        /// come back to.
        /// </summary>
        private void NavigateToLoginGoogle()
        {
            string url = authenticationService.GetUrlLoginGoogle("/Activities");
            Navigation.NavigateTo(url, true);
        }
        /// <summary>
        /// Removing googleToken and then rerunning SyncUserGoogleAuthed is what sets isAuthed to
        /// false.
        /// </summary>
        private async Task Logout()
        {
            calendars.Clear();
            eventModels.Clear();
            await LocalStorageService.RemoveItemAsync("googleToken");

            await SyncUserGoogleAuthed();
            StateHasChanged();
        }
        private void ClickOnEvent(GoogleCalendarEventModel e)
        {
            NavigationService.OpenInNewTab(e.HtmlLink);
        }
        private async Task SyncUserGoogleAuthed()
        {
            // Read with useEncryption true, so this must match the way the token is written.
            string userToken = await LocalStorageService.GetItemAsync<string>("googleToken", useEncryption: true);
            isAuthed = !string.IsNullOrEmpty(userToken);
            StateHasChanged();
        }
        /// <summary>
        /// Returns null both when no token is stored and on any exception, so callers treat either
        /// case as being logged out.
        /// </summary>
        private async Task<string> GetAccessTokenByRefresh()
        {
            try
            {
                string googleToken = await LocalStorageService.GetItemAsync<string>("googleToken", useEncryption: true);
                if (string.IsNullOrEmpty(googleToken))
                {
                    return null;
                }

                return await GoogleRest.GetAccessTokenByRefresh(googleToken);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        #endregion

        #region Spent Times
        private bool isEventsShowed = false;
        private AttachTaskModal attachTaskModal { get; set; }
        /// <summary>
        /// Holds the list item itself, so the changes AttachTask makes show up in the displayed
        /// entry. The entry's current project, task, module and customer are passed to the modal to
        /// preselect them.
        /// </summary>
        private async Task ShowAttachModalForEdit(UserSpentTimeVM spentTime)
        {
            editSpentTime = spentTime;
            _isAttachModalOpenedForEdit = true;
            await attachTaskModal.OpenModal(
                spentTime.ProjectId,
                spentTime.TaskId,
                spentTime.ModuleId,
                spentTime.CustomerId
            );
        }
        private async Task ShowAttachModalForAdd()
        {
            _isAttachModalOpenedForEdit = false;
            await attachTaskModal.OpenModal();
        }
        bool _isAttachModalOpenedForEdit;
        /// <summary>
        /// Callback from the modal. A null attachTaskRESM clears all four fields through the
        /// null-conditional reads. In edit mode the entry is marked IsEdited, replaced in the list
        /// and saved at once. In add mode the values stay on the form until AddSpentTime.
        /// </summary>
        private async void AttachTask(AttachTaskRESM attachTaskRESM)
        {
            LoadingService.Show();
            if (_isAttachModalOpenedForEdit)
            {
                editSpentTime.TaskId = attachTaskRESM?.Id;
                editSpentTime.IdInProject = attachTaskRESM?.IdInProject;
                editSpentTime.ModuleId = attachTaskRESM?.ModuleId;
                editSpentTime.CustomerId = attachTaskRESM?.CustomerId;
                editSpentTime.IsEdited = true;
                SpentTimes.ReplaceBy(
                    e => e.Id == editSpentTime.Id, editSpentTime
                );
                try
                {
                    // EditSpentTime has no catch of its own, so this catch is what reports its
                    // failures. If the comment is empty, EditSpentTime returns without saving.
                    await EditSpentTime(editSpentTime);
                }
                catch (System.Exception)
                {
                    AlertService.ShowError("Not saved");
                }
            }
            else
            {
                addSpentTime.TaskId = attachTaskRESM?.Id;
                addSpentTime.IdInProject = attachTaskRESM?.IdInProject;
                addSpentTime.ModuleId = attachTaskRESM?.ModuleId;
                addSpentTime.CustomerId = attachTaskRESM?.CustomerId;
            }

            LoadingService.Hide();
            StateHasChanged();
        }
        /// <summary>
        /// Nothing is sent when the comment is empty. On success the server's copy is appended and
        /// the form is reset. On failure the form keeps its values so the user can retry.
        /// </summary>
        private async Task AddSpentTime()
        {
            if (string.IsNullOrEmpty(addSpentTime.Comment))
            {
                return;
            }
            LoadingService.Show();

            AddUpdateUserSpentTimeREQM req = new()
            {
                Billable = addSpentTime.Billable,
                Comment = addSpentTime.Comment,
                EndTime = addSpentTime.Stop,
                StartTime = addSpentTime.Start,
                TaskId = addSpentTime.TaskId,
                CustomerId = addSpentTime.CustomerId,
                ModuleId = addSpentTime.ModuleId
            };
            try
            {
                UserSpentTimeVM result = await TaskRest.AddUpdateUserSpentTime(req);

                SpentTimes.Add(result);

                addSpentTime = new() { Start = DateTime.Now };
            }
            catch (System.Exception)
            {
                AlertService.ShowError("Not added");
            }

            LoadingService.Hide();
            StateHasChanged();
        }
        /// <summary>
        /// Same request as an add, but SpentTimeId tells the server to update the existing entry.
        /// The list item is replaced by the server's copy. Exceptions reach the caller, and
        /// LoadingService.Hide is then skipped here, so AttachTask hides the loader itself.
        /// </summary>
        private async Task EditSpentTime(UserSpentTimeVM spentTimeVM)
        {
            if (string.IsNullOrEmpty(spentTimeVM.Comment))
            {
                return;
            }

            LoadingService.Show();
            AddUpdateUserSpentTimeREQM req = new()
            {
                Billable = spentTimeVM.Billable,
                Comment = spentTimeVM.Comment,
                EndTime = spentTimeVM.Stop,
                StartTime = spentTimeVM.Start,
                TaskId = spentTimeVM.TaskId,
                SpentTimeId = spentTimeVM.Id,
                CustomerId = spentTimeVM.CustomerId,
                ModuleId = spentTimeVM.ModuleId

            };


            UserSpentTimeVM result = await TaskRest.AddUpdateUserSpentTime(req);

            SpentTimes.ReplaceBy(s => s.Id == result.Id, result);

            LoadingService.Hide();
            StateHasChanged();

        }
        /// <summary>
        /// The entry is removed from the list only after the server confirms the delete. On failure
        /// the list is left unchanged.
        /// </summary>
        private async Task DeleteSpentTime(UserSpentTimeVM spentTimeVM)
        {
            LoadingService.Show();
            DeleteUserSpentTimeREQM req = new()
            {
                SpentTimeId = spentTimeVM.Id,
            };

            try
            {
                await TaskRest.DeleteUserSpentTime(req);
            }
            catch (System.Exception)
            {

                AlertService.ShowError("Not deleted");
                LoadingService.Hide();
                return;
            }


            // Removes the matching entry or entries from SpentTimes by Id.
            SpentTimes.RemoveBy(validator => validator.Id == spentTimeVM.Id);

            LoadingService.Hide();
            StateHasChanged();
        }
        #endregion

        /// <summary>
        /// Counts entries that start today. An entry with no Stop time counts up to the current
        /// time. Hours come from TotalHours, so values over 24 are kept. Example: 1h30 plus 45m
        /// gives "02:15". An entry that started yesterday is left out even if it ran into today.
        /// </summary>
        public string GetTotalTimeForToday()
        {
            var today = DateTime.Today;

            var todaySpentTimes = SpentTimes.Where(t => t.Start.Date == today);
            TimeSpan totalDuration = TimeSpan.Zero;

            foreach (var spentTime in todaySpentTimes)
            {
                var endTime = spentTime.Stop ?? DateTime.Now;
                totalDuration += endTime - spentTime.Start;
            }
            return string.Format("{0:D2}:{1:D2}", (int)totalDuration.TotalHours, totalDuration.Minutes);

        }
        /// <summary>
        /// Weeks start on Monday. Sunday, value 0, maps to 6 days back, and Wednesday, value 3,
        /// maps to 2. Entries whose start date falls after today are left out.
        /// </summary>
        public string GetTotalTimeForThisWeek()
        {
            var today = DateTime.Today;
            var dayOfWeek = today.DayOfWeek;
            int daysSinceMonday = dayOfWeek == DayOfWeek.Sunday ? 6 : (int)dayOfWeek - 1;
            var startOfWeek = today.AddDays(-daysSinceMonday);

            var weekSpentTimes = SpentTimes.Where(t => t.Start.Date >= startOfWeek && t.Start.Date <= today);

            TimeSpan totalDuration = TimeSpan.Zero;

            foreach (var spentTime in weekSpentTimes)
            {
                var endTime = spentTime.Stop ?? DateTime.Now;
                totalDuration += endTime - spentTime.Start;
            }

            return string.Format("{0:D2}:{1:D2}", (int)totalDuration.TotalHours, totalDuration.Minutes);

        }
    }
}
