/*
 * Builds the report page by hand in BuildRenderTree instead of a Razor template. On first render
 * it sets up the table columns and a date range covering the whole previous calendar month, then
 * loads the saved presets and the reports for the selected preset. Every preset action (select,
 * create, save, rename, delete) and every date change ends in SyncReports. SyncReports sends the
 * selected preset's filter values and the date range to FilterRest and replaces Reports with the
 * result. Rendering reads Reports together with the three hide flags, so ticking a checkbox
 * changes only which rows are emitted, never what was fetched.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Components.Forms;
using TaskManager.API.Client.Components.Headers;
using TaskManager.API.Client.Components.Inputs;
using TaskManager.API.Client.Components.Inputs.Checkbox;
using TaskManager.API.Client.Components.Inputs.DateTimes;
using TaskManager.API.Client.Components.Loaders;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Features;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.Services;
using TaskManager.API.Client.Shared;
using TaskManager.API.Shared;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;
using TaskManager.API.Shared.Infrastructure;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.Models.Reports;

namespace TaskManager.API.Client.Pages.Reports
{
    /// <summary>
    /// Routed at /Reports with EmptyLayout. The sequence numbers passed to the builder are literals
    /// and must stay fixed per call site so Blazor's diffing can match frames between renders.
    /// </summary>
    [Layout(typeof(EmptyLayout))]
    [Route("/Reports")]
    public class ReportsRefactored : ComponentBase
    {
        #region Services
        #region Inject
        [Inject]
        public LocalStorageService localStorageService { get; set; }
        [Inject]
        private EncryptionService EncryptionService { get; set; }
        [Inject]
        private VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject]
        private NavigationService NavigationService { get; set; }
        [Inject]
        private LoadingService LoadingService { get; set; }
        [Inject]
        private IVersionREST VersionREST { get; set; }
        [Inject]
        private IGoogleRest GoogleRest { get; set; }
        [Inject]
        private IProjectRest ProjectRest { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private LocalStorageService LocalStorageService { get; set; }
        [Inject]
        private ITaskRest TaskRest { get; set; }
        /// <summary>
        /// Serves presets, filter option lists and the report data itself; almost every server call
        /// on this page goes through it.
        /// </summary>
        [Inject]
        private IFilterRest FilterRest { get; set; }
        [Inject]
        private IJSInteropService JSInteropService { get; set; }
        [Inject]
        private AlertService AlertService { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }
        /// <summary>
        /// Builds the per-customer Excel download started from the icon in each group row.
        /// </summary>
        [Inject]
        private ITaskExcelService TaskExcelService { get; set; }
        [Inject]
        private IFileRest FileRest { get; set; }
        [Inject]
        private IUserRest UserRest { get; set; }
        [Inject]
        private IModuleDocumentRest ModuleDocumentRest { get; set; }
        [Inject]
        private IJSRuntime JSRunTime { get; set; }
        #endregion
        #endregion

        #region StructuresData
        /// <summary>
        /// Start of the inclusive range sent as FromDate; set on first render, shifted by PrevMonth
        /// and NextMonth, and bound to the From date input.
        /// </summary>
        public DateTime fromDate;
        /// <summary>
        /// End of the range sent as ToDate; kept on the last day of its month by the month-step
        /// methods when it already was.
        /// </summary>
        public DateTime toDate;
        /// <summary>
        /// One ReportModel per group as returned by GetReportsTasks; SyncReports replaces the whole
        /// list and never merges into it.
        /// </summary>
        public List<ReportModel> Reports = new();

        /// <summary>
        /// Sixteen header columns. RenderReport fills them as 1+8+1+2+1+2+1 cells using colspan,
        /// and RenderTask emits sixteen single cells, so adding a column means changing all three
        /// places.
        /// </summary>
        public List<TableColumnInfo<ReportModel>> TasksColumns = new List<TableColumnInfo<ReportModel>>();
        /// <summary>
        /// Maps a task id to a NotificationState; GetTaskStateClass reads it to pick a row colour
        /// class.
        /// </summary>
        public Dictionary<int, NotificationState> ChangedTasks = new Dictionary<int, NotificationState>();
        /// <summary>
        /// List order is the display order used by OnDropPreset; SetSelected keeps exactly one
        /// entry with IsSelected set.
        /// </summary>
        public List<Preset> Presets { get; set; } = new();
        /// <summary>
        /// Supplies the FilterType values (Project, Modules, Fixers and so on) that the code
        /// compares with Equals, and builds new base presets.
        /// </summary>
        public ReportsFilterManager filterManager = new ReportsFilterManager();
        /// <summary>
        /// Passed to TaskModal as MenuItems and replaced whenever DefaultHeader raises
        /// OnMenuItemsChanged.
        /// </summary>
        public MenuItemsModel menuItemsModel = new MenuItemsModel();
        /// <summary>
        /// The three hide flags are bound to the checkboxes and are only read during rendering; the
        /// request to the server ignores them.
        /// </summary>
        public bool hideZeroTime;
        public bool hideZeroSum;
        public bool hideNoneBillable;
        #endregion


        /// <summary>
        /// Counts tasks across all groups rather than the groups themselves, and ignores the hide
        /// flags. For example, groups holding 3 and 4 tasks give 7 even when some of those rows are
        /// hidden.
        /// </summary>
        public int CountReports
        {
            get
            {
                int c = 0;
                foreach(var r in Reports)
                    foreach(var f in r.Tasks)
                        c++;
                return c;

            }
        }

        /// <summary>
        /// Cache of option lists per preset and filter. It is cleared by ProjectChanged because
        /// most lists are fetched for the selected project.
        /// </summary>
        private Dictionary<string, List<IdNameDTO>> filtersOptions = new();
        /// <summary>
        /// Null when the list is empty or no preset is flagged. TaskSyncFilterAllOptions and
        /// ProjectChanged dereference it without a check, so they need a selection to exist.
        /// </summary>
        public Preset selectedPreset => Presets.FirstOrDefault(p => p.IsSelected);
        /// <summary>
        /// First value of the selected preset's Project filter. It is null when there is no preset
        /// or no value, and GetReports and GetOptionsByType then return early.
        /// </summary>
        public IdNameDTO selectedProject => selectedPreset?.GetFilterValues<IdNameDTO>(filterManager.Project).FirstOrDefault();
        /// <summary>
        /// Setup runs only after the first render. That render happens with empty lists and no
        /// selected preset, so the table is not drawn until the loads below finish.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {

                // Width values passed as colWidthMd; columns added without one take the builder's
                // default.
                int colsm = 3;
                int colssm = 2;
                int colssmdl = 8;
                int colmdl = 5;
                TasksColumns = new TableColumnInfoBuilder<ReportModel>()
                                        .Add("", colWidthMd: colsm)
                                        .Add("Module")
                                        .Add("Type", colWidthMd: colssmdl)
                                        .Add("Customer")
                                        .Add("User")
                                        .Add("Resolution",colWidthMd:colssmdl)
                                        .Add("Date", colWidthMd: colssmdl)
                                        .Add("Start",colWidthMd:colmdl)
                                        .Add("End", colWidthMd: colmdl)
                                        .Add("",colWidthMd:colssm)
                                        .Add("Spent Time")
                                        .Add("Rate", colWidthMd: colmdl)
                                        .Add("", colWidthMd: colssm)
                                        .Add("Sum", colWidthMd:colmdl) 
                                        .Add("", colWidthMd: colsm) 
                                        .Add("", colWidthMd: colsm) 



                 .Build();
                 // Steps back one month, then takes day 1 of that month as the start. Adding one
                 // month and subtracting one day gives the last day of the same month: with today
                 // in month 3, fromDate is day 1 of month 2 and toDate is day 28 or 29 of month 2.
                 DateTime now = DateTime.Now.AddMonths(-1);

                 fromDate = new DateTime(now.Year, now.Month, 1);
                 toDate = fromDate.AddMonths(1).AddDays(-1);

                // Presets load before reports because GetReports needs selectedPreset.
                LoadingService.Show();

                // SyncPresets selects nothing itself. The report load uses whichever preset
                // arrives with IsSelected already set, and returns an empty list if none does.
                await SyncPresets();
                await SyncReports();

                LoadingService.Hide();
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Null gives an empty cell; 135 minutes gives 2 and 15, shown as "2h 15m".
        /// </summary>
        private string ConvertMinutesToTimeFormat(int? minutes)
        {
            if (!minutes.HasValue)
                return string.Empty;
            int hours = minutes.Value / 60;
            int minutesPart = minutes.Value % 60;

            return $"{hours}h {minutesPart}m";
        }

        /// <summary>
        /// Shifts both ends one month back and reloads. fromDate keeps its day number, while toDate
        /// is snapped to month end when it was a month end before.
        /// </summary>
        public async Task PrevMonth()
        {
            // Checked before shifting, because AddMonths keeps the day number and would lose the
            // month-end property. For example, day 30 of a 30-day month moved into a 31-day month
            // becomes day 30 unless it is snapped to 31.
            var isEndOfMonth = IsEndOfMonth(toDate);

            fromDate = fromDate.AddMonths(-1);
            toDate = toDate.AddMonths(-1);

            if (isEndOfMonth)
            {
                toDate = new DateTime(toDate.Year, toDate.Month, DateTime.DaysInMonth(toDate.Year, toDate.Month));
            }

            await SyncReports();
        }

        /// <summary>
        /// Mirror of PrevMonth going forward one month, with the same month-end snap on toDate.
        /// </summary>
        public async Task NextMonth()
        {
            var isEndOfMonth = IsEndOfMonth(toDate);

            fromDate = fromDate.AddMonths(1);
            toDate = toDate.AddMonths(1);

            if (isEndOfMonth)
            {
                toDate = new DateTime(toDate.Year, toDate.Month, DateTime.DaysInMonth(toDate.Year, toDate.Month));
            }

            await SyncReports();
        }

        /// <summary>
        /// True on the last calendar day, using DaysInMonth so that leap-year February counts day
        /// 29.
        /// </summary>
        private bool IsEndOfMonth(DateTime date)
            => date.Day == DateTime.DaysInMonth(date.Year, date.Month);

        /// <summary>
        /// Moves a saved preset to index sort; presets without an Id are ignored. The list is
        /// reordered locally before the server call. On a false result only an alert is shown, and
        /// the method returns before StateHasChanged.
        /// </summary>
        public async Task OnDropPreset(Preset preset, int sort)
        {
            if (!preset.Id.HasValue)
                return;
            Presets.RemoveBy(p => p.Id == preset.Id);
            // Insert throws if sort is greater than the list length left after the removal.
            Presets.Insert(sort, preset);
            int newSort = Presets.IndexOf(preset);
            if (!await FilterRest.UpdatePresetSort(preset.Id.Value, newSort))
            {
                AlertService.ShowError("Not changed", false);
                return;
            }
            StateHasChanged();
        }

        public bool viewTaskModalOpened = false;

        /// <summary>
        /// Replaces Presets and hooks ProjectChanged onto every shown Project filter. Changing the
        /// project in any preset then clears the other selections and reloads.
        /// </summary>
        private async Task SyncPresets()
        {
            Presets = await FilterRest.GetReportsPresets();
            foreach (var preset in Presets)
            {
                foreach (var filter in preset.GetShowed())
                {
                    if (filter.FilterType.Equals(filterManager.Project))
                    {
                        preset.SetFilterOnChangeFunc(filter.FilterType, _ => ProjectChanged());
                    }
                }
            }

            StateHasChanged();
        }




        /// <summary>
        /// Runs when a filter is clicked and fills that filter's full option list on the selected
        /// preset. A null result becomes an empty list so UpdateFilterAll always receives a list.
        /// </summary>
        private async Task TaskSyncFilterAllOptions(FilterType filterType)
        {
            var values = await GetOptionsByType(filterType) ?? new List<IdNameDTO>();
            selectedPreset.UpdateFilterAll(filterType, values);
            StateHasChanged();
        }
        /// <summary>
        /// The option lists depend on the project, so the cache is cleared first. Every shown
        /// filter except Project then has its selection reset to empty before the reload.
        /// </summary>
        private async Task ProjectChanged()
        {
            LoadingService.Show();

            filtersOptions.Clear();
            foreach (var filter in selectedPreset.GetShowed())
            {
                if (filter.FilterType.Equals(filterManager.Project))
                    continue;
                selectedPreset.UpdateFilterSelected(filter.FilterType, new List<IdNameDTO>().ToArray());
            }
            await SyncReports();

            StateHasChanged();

            LoadingService.Hide();

        }
        /// <summary>
        /// Returns null with no selected project, or returns the cached list when present; on a
        /// cache hit the loader is never shown. Modules, Fixers, Customers and Versions are fetched
        /// for the project ids. PricingMethods and States are fetched without ids, and Project
        /// returns the user's projects.
        /// </summary>
        private async Task<List<IdNameDTO>> GetOptionsByType(FilterType filter)
        {
            if (selectedProject is null)
                return null;
            var ids = DomainInfo.GetJsonList(selectedProject.Id);
            // The preset Id and filter Name are joined with no separator; for example, Id 12 and a
            // Name of X give "12X".
            string key = $"{selectedPreset.Id}{filter.Name}";
            if (filtersOptions.ContainsKey(key))
            {
                return filtersOptions[key];
            }


            LoadingService.Show();
            List<IdNameDTO> res = null;
            if (filter.Equals(filterManager.Modules))
                res = await FilterRest.GetReportsModules(ids);
            else if (filter.Equals(filterManager.Fixers))
                res = await FilterRest.GetReportsFixers(ids);
            else if (filter.Equals(filterManager.Customers))
                res = await FilterRest.GetReportsCustomers(ids);
            else if (filter.Equals(filterManager.Versions))
                res = await FilterRest.GetReportsVersions(ids);
            if (filter.Equals(filterManager.PricingMethods))
                res = await FilterRest.GetReportsPricingMethods();
            if (filter.Equals(filterManager.States))
                res = await FilterRest.GetIssuesStates();
            else if (filter.Equals(filterManager.Project))
                res = await FilterRest.GetUserProjects();
            // Only non-null results are cached, so a filter type with no matching request is asked
            // again on the next click.
            if (res != null)
                filtersOptions[key] = res;
            LoadingService.Hide();
            return res;
        }
        /// <summary>
        /// Saves on the server, swaps the returned preset into the list by Id, then selects it,
        /// which also reloads the reports.
        /// </summary>
        public async Task SavePresets(Preset preset, bool syncFilters = true)
        {
            LoadingService.Show();
            Preset savedPreset = await FilterRest.SaveReportsPreset(preset);
            savedPreset.SetFilterOnChangeFunc(filterManager.Project, _ => ProjectChanged());
            Presets.ReplaceBy(r => r.Id == savedPreset.Id, savedPreset);
            await SetSelected(savedPreset);
            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Clears every flag before setting this one, keeping a single selection. TimeUse is
        /// stamped locally here and not sent to the server. selectedPreset finds this preset only
        /// if it is in Presets, so callers add or replace it first.
        /// </summary>
        private async Task SetSelected(Preset preset)
        {
            LoadingService.Show();
            Presets.ForEach(a => a.IsSelected = false);
            preset.IsSelected = true;
            preset.TimeUse = DateTime.Now;

            await SyncReports();

            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Picks the preset with the lowest Sort; does nothing when the list is empty.
        /// </summary>
        private async Task SetFirstSelected()
        {

            var preset = Presets.OrderBy(preset => preset.Sort).FirstOrDefault();
            if (preset is null)
                return;
            await SetSelected(preset);
        }
        /// <summary>
        /// A preset without an Id sends 0 through GetValueOrDefault. After a successful delete,
        /// selection moves to the lowest-Sort preset even if a different one had been selected.
        /// </summary>
        public async Task OnDeletePreset(Preset preset)
        {
            if (await FilterRest.DeletePreset(preset.Id.GetValueOrDefault()))
            {
                Presets.RemoveBy(p => p.Id == preset.Id);
                await SetFirstSelected();
            }
            StateHasChanged();

        }

        /// <summary>
        /// Needs at least one project and otherwise stops after hiding the loader. The new preset
        /// starts on the first project. After saving, its Project filter gets the full project list
        /// as options so the user can switch, and the preset is appended and selected.
        /// </summary>
        public async Task OnCreatePreset(string presetName)
        {
            LoadingService.Show();
            var projects = await FilterRest.GetUserProjects();
            if (projects.Count == 0)
            {
                LoadingService.Hide();
                return;
            }

            var preset = filterManager.CreateBasePreset(presetName, projects.First());

            var p = await FilterRest.SaveReportsPreset(preset);
            p.UpdateFilterAll(filterManager.Project, projects);
            p.SetFilterOnChangeFunc(filterManager.Project, _ => ProjectChanged());
            Presets.Add(p);
            await SetSelected(p);
            StateHasChanged();
            LoadingService.Hide();
        }
        /// <summary>
        /// Returns an empty list without touching the loader when no project or preset is selected.
        /// Only the one selected project is sent, and the other id lists come from the preset's
        /// shown filters. SyncReports calls this without changedTasks, so that field is null.
        /// </summary>
        private async Task<List<ReportModel>> GetReports(List<int> changedTasks = null)
        {
            if (selectedProject is null || selectedPreset is null)
                return new List<ReportModel>();

            LoadingService.Show();
            List<int> projectIds = new() { selectedProject.Id };
            List<int> modulesIds = selectedPreset.GetFilterValuesShowCheck<IdNameDTO>(filterManager.Modules).ToIds();
            List<int> fixersIds = selectedPreset.GetFilterValuesShowCheck<IdNameDTO>(filterManager.Fixers).ToIds();
            List<int> customersIds = selectedPreset.GetFilterValuesShowCheck<IdNameDTO>(filterManager.Customers).ToIds();
            List<int> versionsIds = selectedPreset.GetFilterValuesShowCheck<IdNameDTO>(filterManager.Versions).ToIds();
            List<int> methodsIds = selectedPreset.GetFilterValuesShowCheck<IdNameDTO>(filterManager.PricingMethods).ToIds();
            List<int> statesIds = selectedPreset.GetFilterValuesShowCheck<IdNameDTO>(filterManager.States).ToIds();

            var searchModel = new TaskManager.API.Shared.REQMs.GetReportsREQM()
            {
                Projects = projectIds,
                Modules = modulesIds,
                Fixers = fixersIds,
                Customers = customersIds,
                PricingMethods = methodsIds,
                Versions = versionsIds,
                FromDate = fromDate,
                ToDate = toDate,
                States = statesIds,
                 ChangedTasks=changedTasks
            };


            return await FilterRest.GetReportsTasks(searchModel);
        }
        /// <summary>
        /// Hide closes the loader that GetReports opened, and it is called even when GetReports
        /// returned early without showing it.
        /// </summary>
        private async Task SyncReports()
        {
            Reports = await GetReports();
            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Sends the new name by Id. On success it replaces the list entry and reselects it, which
        /// reloads the reports.
        /// </summary>
        public async Task UpdateName(Preset preset)
        {
            if (await FilterRest.UpdatePresetName(preset.Id.GetValueOrDefault(), preset.Name))
            {
                Presets.ReplaceBy(p => p.Id == preset.Id, preset);
                await SetSelected(preset);
            }
            StateHasChanged();
        }






        #region Modal
        /// <summary>
        /// Filled by the reference capture in BuildRenderTree; ViewTask relies on it, so TaskModal
        /// must have rendered once.
        /// </summary>
        public TaskModal taskModal;



        /// <summary>
        /// Closing only resets the flag. InvokeAsync keeps the re-render on the renderer's context,
        /// since these methods are reached from plain Action callbacks.
        /// </summary>
        public async Task RemoveTaskPopup()
        {
            viewTaskModalOpened = false;
            await InvokeAsync(() => StateHasChanged());
        }
        public async Task CloseTaskPopup()
        {
            viewTaskModalOpened = false;
            await InvokeAsync(() => StateHasChanged());
        }
        /// <summary>
        /// Used for save, save-and-close and delete from the modal. None of these calls
        /// SyncReports, so Reports keeps its earlier values until another action reloads.
        /// </summary>
        public async Task UpdatePopupTask()
        {
            viewTaskModalOpened = false;

            await InvokeAsync(() => StateHasChanged());
        }
        public async Task ApplyPopupTask()
        {
            await InvokeAsync(() => StateHasChanged());
        }
        /// <summary>
        /// Renders once with the flag set, then opens the modal for the task's IdInProject and
        /// ProjectId, and renders again so the opened state shows.
        /// </summary>
        public async Task ViewTask(ReportTaskModel report)
        {
            viewTaskModalOpened = true;
            await InvokeAsync(() => StateHasChanged());

            await taskModal.OpenModal(report.IdInProject, report.ProjectId);
            await InvokeAsync(() => StateHasChanged());
        }
        #endregion

        #region Render
        /// <summary>
        /// TaskModal sits outside GlobalLoader so its reference is captured on every render. Each
        /// builder method uses increasing literals, and RenderDateRange takes 34 to 61, the range
        /// RenderPage skips.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TaskModal>(0);
            builder.AddAttribute(1, "OnSaveAction", new Action<FullTaskVM>(_ => UpdatePopupTask()));
            builder.AddAttribute(2, "OnSaveAndCloseAction", new Action<FullTaskVM>(_ => UpdatePopupTask()));
            builder.AddAttribute(3, "OnDeleteAction", new Action<int>(_ => UpdatePopupTask()));
            builder.AddAttribute(4, "MenuItems", menuItemsModel);
            builder.AddComponentReferenceCapture(5, value => taskModal = (TaskModal)value);
            builder.CloseComponent();

            builder.OpenComponent<GlobalLoader>(6);
            builder.AddAttribute(7, "style", "top:5.5rem");
            builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderPage);
            builder.CloseComponent();
        }

        private void RenderPage(RenderTreeBuilder builder)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "container-fluid");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "row");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col");
            builder.OpenComponent<DefaultHeader>(15);
            // New menu items reach TaskModal through its MenuItems attribute on the next render.
            builder.AddAttribute(16, "OnMenuItemsChanged", new Action<MenuItemsModel>(items =>
            {
                menuItemsModel = items;
                StateHasChanged();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "row mb-3");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col");
            builder.OpenComponent<PresetsView>(22);
            builder.AddAttribute(23, "Presets", Presets);
            // These handlers are plain Actions, not EventCallbacks, so the returned Task is
            // dropped and Blazor does not re-render on its own. Each target method therefore calls
            // StateHasChanged itself.
            builder.AddAttribute(24, "OnPresetCreate", new Action<string>(name => OnCreatePreset(name)));
            builder.AddAttribute(25, "OnPresetDelete", new Action<Preset>(preset => OnDeletePreset(preset)));
            builder.AddAttribute(26, "OnChangeLoad", new Action<Preset>(_ => SyncReports()));
            builder.AddAttribute(27, "OnFilterClick", new Action<FilterType>(filterType => TaskSyncFilterAllOptions(filterType)));
            builder.AddAttribute(28, "OnSavePreset", new Action<Preset>(preset => SavePresets(preset, true)));
            builder.AddAttribute(29, "OnPresetEdit", new Action<Preset>(preset => UpdateName(preset)));
            builder.AddAttribute(30, "OnPresetSelect", new Action<Preset>(preset => SetSelected(preset)));
            builder.AddAttribute(31, "OnDropPreset", new Action<(Preset, int)>(drop => OnDropPreset(drop.Item1, drop.Item2)));
            builder.AddAttribute(32, "ShowSearchInput", false);
            // The date range and month arrows are drawn inside PresetsView, in front of its hidden
            // search area.
            builder.AddAttribute(33, "RenderBeforeSearch", (RenderFragment)RenderDateRange);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "row mb-2");
            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "class", "col d-flex align-items-end");
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "d-flex align-items-center mr-2");
            builder.AddContent(69, "Matches ");
            builder.AddContent(70, CountReports);
            builder.AddContent(71, " reports");
            builder.CloseElement();

            builder.OpenComponent<CustomInputCheckbox>(73);
            builder.AddAttribute(74, "Value", hideZeroTime);
            // An EventCallback created with this re-renders after setting the flag, so rows are
            // filtered again without a server call.
            builder.AddAttribute(75, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => hideZeroTime = value));
            builder.CloseComponent();
            builder.OpenComponent<InputLabel>(77);
            builder.AddAttribute(78, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(79, "Hide zero time")));
            builder.CloseComponent();

            builder.OpenComponent<CustomInputCheckbox>(81);
            builder.AddAttribute(82, "class", "ml-3");
            builder.AddAttribute(83, "Value", hideZeroSum);
            builder.AddAttribute(84, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => hideZeroSum = value));
            builder.CloseComponent();
            builder.OpenComponent<InputLabel>(86);
            builder.AddAttribute(87, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(88, "Hide zero sum")));
            builder.CloseComponent();

            builder.OpenComponent<CustomInputCheckbox>(90);
            builder.AddAttribute(91, "class", "ml-3");
            builder.AddAttribute(92, "Value", hideNoneBillable);
            builder.AddAttribute(93, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => hideNoneBillable = value));
            builder.CloseComponent();
            builder.OpenComponent<InputLabel>(95);
            builder.AddAttribute(96, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(97, "Hide non billable")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "class", "row");
            builder.OpenElement(101, "div");
            builder.AddAttribute(102, "class", "col");
            builder.AddAttribute(103, "style", "height:80vh;overflow-y:auto");
            // The table appears only once a preset is selected.
            if (selectedPreset != null)
            {
                builder.OpenComponent<Table<ReportModel>>(104);
                builder.AddAttribute(105, "Items", Reports);
                builder.AddAttribute(106, "Columns", TasksColumns);
                // One ReportModel can emit several tr elements: its group row plus, when expanded,
                // one row per task.
                builder.AddAttribute(107, "RowTemplate", (RenderFragment<ReportModel>)(report => rowBuilder => RenderReport(rowBuilder, report)));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        private void RenderDateRange(RenderTreeBuilder builder)
        {
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "d-flex ");

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "d-flex align-items-end pr-1 cursor-pointer");
            builder.AddAttribute(38, "style", "padding-bottom:4px");
            // An EventCallback bound to PrevMonth, so the page re-renders after the reload
            // completes.
            builder.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PrevMonth));
            builder.AddMarkupContent(40, "<img src=\"images/play-previously.png\" width=\"20\" height=\"20\">");
            builder.CloseElement();

            builder.OpenComponent<CustomInputDate>(42);
            builder.AddAttribute(43, "style", "width:7.5rem;");
            builder.AddAttribute(44, "class", "mr-2");
            builder.AddAttribute(45, "LableText", "From");
            // ValueChanged stores the date and OnChange reloads. SyncReports reads fromDate, so it
            // sees the new value only if the input raises ValueChanged first.
            builder.AddAttribute(46, "OnChange", new Action<DateTime>(_ => SyncReports()));
            builder.AddAttribute(47, "Value", fromDate);
            builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => fromDate = value));
            builder.CloseComponent();

            builder.OpenComponent<CustomInputDate>(50);
            builder.AddAttribute(51, "style", "width:7.5rem;");
            builder.AddAttribute(52, "LableText", "To");
            builder.AddAttribute(53, "OnChange", new Action<DateTime>(_ => SyncReports()));
            builder.AddAttribute(54, "Value", toDate);
            builder.AddAttribute(55, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => toDate = value));
            builder.CloseComponent();

            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "d-flex align-items-end pl-1 cursor-pointer");
            builder.AddAttribute(59, "style", "padding-bottom:4px");
            builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NextMonth));
            builder.AddMarkupContent(61, "<img src=\"images/play-next.png\" width=\"20\" height=\"20\">");
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// The hide checks use the group totals, and a hidden group also hides all of its tasks,
        /// whatever their own values.
        /// </summary>
        private void RenderReport(RenderTreeBuilder builder, ReportModel report)
        {
            if (report.Sum == 0 && hideZeroSum)
                return;
            if (report.SpentTime == 0 && hideZeroTime)
                return;
            if (!report.Billable && hideNoneBillable)
                return;

            builder.OpenElement(108, "tr");
            // IsExpended lives on the ReportModel instance, so a reload that replaces Reports
            // resets it to whatever the server sends.
            builder.AddAttribute(109, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                report.IsExpended = !report.IsExpended;
                StateHasChanged();
            }));
            builder.AddAttribute(110, "class", "tr-hover-d " + GetReportStateClass(report));
            builder.AddAttribute(111, "style", "background-color:#e3e8ea");

            builder.OpenElement(112, "td");
            if (report.IsExpended)
                builder.AddMarkupContent(113, "<img src=\"images/up.png\" width=\"20\" height=\"20\">");
            else
                builder.AddMarkupContent(114, "<img src=\"images/down.png\" width=\"20\" height=\"20\">");
            builder.CloseElement();

            builder.OpenElement(116, "td");
            builder.AddAttribute(117, "colspan", "8");
            builder.OpenElement(118, "div");
            builder.AddAttribute(119, "class", "d-flex");
            builder.AddContent(120, report.Customer);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(122, "td");
            // Red when any task is false and blue only when all are true. A mix of true and null
            // shows an invisible icon that keeps the cell width. An empty Tasks list counts as all
            // true and shows blue.
            if (report.Tasks.Any(t => t.HourlyReportCompleted == false))
                builder.AddMarkupContent(123, "<img src=\"images/time-red.png\" width=\"20\">");
            else if (report.Tasks.All(t => t.HourlyReportCompleted == true))
                builder.AddMarkupContent(124, "<img src=\"images/time-blue.png\" width=\"20\">");
            else
                builder.AddMarkupContent(125, "<img src=\"images/time-red.png\" width=\"20\" class=\"invisible\">");
            builder.CloseElement();

            builder.OpenElement(127, "td");
            builder.AddAttribute(128, "colspan", "2");
            builder.AddContent(129, ConvertMinutesToTimeFormat(report.SpentTime));
            builder.CloseElement();

            builder.OpenElement(131, "td");
            if (report.Tasks.Any(t => t.InvoiceIssued == false))
                builder.AddMarkupContent(132, "<img src=\"images/invoice-red.png\" width=\"20\">");
            else if (report.Tasks.All(t => t.InvoiceIssued == true))
                builder.AddMarkupContent(133, "<img src=\"images/invoice-blue.png\" width=\"20\">");
            else
                builder.AddMarkupContent(134, "<img src=\"images/time-red.png\" width=\"20\" class=\"invisible\">");
            builder.CloseElement();

            builder.OpenElement(136, "td");
            builder.AddAttribute(137, "colspan", "2");
            builder.AddContent(138, report.Sum);
            builder.CloseElement();

            builder.OpenElement(140, "td");
            // The name joins the customer with both dates formatted as day, month and four-digit
            // year without separators.
            string fileName = $"reports_{report.Customer}_{fromDate:ddMMyyyy}_{toDate:ddMMyyyy}";
            builder.OpenElement(141, "div");
            builder.AddAttribute(142, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await TaskExcelService.Download(report, fileName)));
            // Stops the click from reaching the row's onclick, so downloading does not toggle
            // expansion.
            builder.AddEventStopPropagationAttribute(143, "onclick", true);
            builder.AddMarkupContent(144, "<img src=\"images/download_excel.png\" width=\"20\" height=\"20\">");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // Task rows are appended directly after their group row inside the same row template.
            if (report.IsExpended)
            {
                foreach (var task in report.Tasks)
                    RenderTask(builder, report, task);
            }
        }

        /// <summary>
        /// A null Sum or SpentTime counts as 0 for the hide checks. A null Billable is not hidden,
        /// because only false matches.
        /// </summary>
        private void RenderTask(RenderTreeBuilder builder, ReportModel report, ReportTaskModel task)
        {
            if (task.Sum.GetValueOrDefault() == 0 && hideZeroSum)
                return;
            if (task.SpentTime.GetValueOrDefault() == 0 && hideZeroTime)
                return;
            if (task.Billable == false && hideNoneBillable)
                return;

            builder.OpenElement(145, "tr");
            builder.AddAttribute(146, "class", "tr-hover-d tr-task  " + GetTaskStateClass(task.Id));
            // A double-click opens the modal in place, while the link below opens the task page in
            // a new tab.
            builder.AddAttribute(147, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ViewTask(task)));
            builder.AddMarkupContent(148, "<td></td>");

            builder.OpenElement(149, "td");
            builder.OpenElement(150, "div");
            builder.AddAttribute(151, "class", "position-relative d-flex");
            builder.OpenElement(152, "div");
            builder.AddAttribute(153, "style", "position: absolute; top: 0;text-wrap:nowrap; left: 0; width: 100%; ; z-index: 1;");
            builder.OpenElement(154, "a");
            builder.AddAttribute(155, "href", $"/ViewTask/{task.ProjectId}/{task.IdInProject}/Reports");
            builder.AddAttribute(156, "target", "_blank");
            builder.AddContent(157, task.ProjectName);
            builder.AddContent(158, "-");
            builder.AddContent(159, task.IdInProject);
            builder.CloseElement();
            builder.OpenElement(161, "span");
            builder.AddAttribute(162, "style", "color:initial");
            builder.AddContent(163, task.Title);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(165, "div");
            builder.AddAttribute(166, "style", "position: relative; z-index: 0;margin-top:25px");
            builder.AddContent(167, task.Module);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(169, "td");
            builder.AddAttribute(170, "class", "td-task");
            builder.AddContent(171, task.Type);
            builder.CloseElement();

            builder.OpenElement(173, "td");
            builder.AddAttribute(174, "class", "td-task");
            builder.AddContent(175, report.Customer);
            builder.CloseElement();

            builder.OpenElement(177, "td");
            builder.AddAttribute(178, "class", "td-task");
            builder.AddContent(179, task.FixerName);
            builder.CloseElement();

            builder.OpenElement(181, "td");
            builder.AddAttribute(182, "class", "td-task");
            builder.AddContent(183, task.Resolution);
            builder.CloseElement();

            builder.OpenElement(185, "td");
            builder.AddAttribute(186, "class", "td-task");
            builder.AddContent(187, task.Date?.ToString("yyyy-MM-dd"));
            builder.CloseElement();

            builder.OpenElement(189, "td");
            builder.AddAttribute(190, "class", "td-task");
            builder.AddContent(191, task.StartTime?.ToString("HH:mm"));
            builder.CloseElement();

            builder.OpenElement(193, "td");
            builder.AddAttribute(194, "class", "td-task");
            builder.AddContent(195, task.EndTime?.ToString("HH:mm"));
            builder.CloseElement();

            builder.OpenElement(197, "td");
            builder.AddAttribute(198, "class", "td-task");
            // A null flag shows an invisible placeholder so the column keeps its width.
            if (task.HourlyReportCompleted.HasValue)
            {
                if (task.HourlyReportCompleted.Value)
                    builder.AddMarkupContent(199, "<img src=\"images/time-blue.png\" width=\"20\">");
                else
                    builder.AddMarkupContent(200, "<img src=\"images/time-red.png\" width=\"20\">");
            }
            else
            {
                builder.AddMarkupContent(201, "<img src=\"images/time-red.png\" width=\"20\" class=\"invisible\">");
            }
            builder.CloseElement();

            builder.OpenElement(203, "td");
            builder.AddAttribute(204, "class", "td-task");
            builder.AddContent(205, ConvertMinutesToTimeFormat(task.SpentTime));
            builder.CloseElement();

            builder.OpenElement(207, "td");
            builder.AddAttribute(208, "class", "td-task");
            builder.AddContent(209, task.Rate);
            builder.CloseElement();

            builder.OpenElement(211, "td");
            builder.AddAttribute(212, "class", "td-task");
            if (task.InvoiceIssued.HasValue)
            {
                if (task.InvoiceIssued.Value)
                    builder.AddMarkupContent(213, "<img src=\"images/invoice-blue.png\" width=\"20\">");
                else
                    builder.AddMarkupContent(214, "<img src=\"images/invoice-red.png\" width=\"20\">");
            }
            else
            {
                builder.AddMarkupContent(215, "<img src=\"images/time-red.png\" width=\"20\" class=\"invisible\">");
            }
            builder.CloseElement();

            builder.OpenElement(217, "td");
            builder.AddAttribute(218, "class", "td-task");
            builder.AddContent(219, task.Sum);
            builder.CloseElement();

            builder.OpenElement(221, "td");
            builder.AddAttribute(222, "class", "td-task");
            // The dollar icon appears only when Billable is true; false and null leave the cell
            // empty.
            if (task.Billable == true)
                builder.AddMarkupContent(223, "<img class=\"cursor-pointer  hover-gray  rounded-default\" src=\"images/dollar-blue.png\" width=\"24\" height=\"24\">");
            builder.CloseElement();

            builder.AddMarkupContent(224, "<td class=\"td-task\"></td>");
            builder.CloseElement();
        }
        #endregion

        /// <summary>
        /// Untracked ids give an empty class. Added and Deleted have their own classes, and any
        /// other state maps to "updated-task".
        /// </summary>
        private string GetTaskStateClass(int taskId)
        {
            if (!ChangedTasks.ContainsKey(taskId))
                return string.Empty;

            var state = ChangedTasks[taskId];

            if (state == NotificationState.Added)
                return "added-task";
            if (state == NotificationState.Deleted)
                return "deleted-task";
            return "updated-task";
        }
        /// <summary>
        /// Returns the class of the first task for which GetTaskStateClass gives a non-empty value,
        /// or null when none does.
        /// </summary>
        private string GetFixerStateClass(ReportFixerModel fixer)
        {
            foreach (var t in fixer.Tasks)
            {
                var state = GetTaskStateClass(t.Id);
                if (!string.IsNullOrEmpty(state))
                    return state;
            }
            return null;
        }
        /// <summary>
        /// Scans a group's tasks for the first non-empty class; its result is appended to the group
        /// row's class list in RenderReport.
        /// </summary>
        private string GetReportStateClass(ReportModel report)
        {
            foreach (var t in report.Tasks)
            {
                var state = GetTaskStateClass(t.Id);
                if (!string.IsNullOrEmpty(state))
                    return state;
            }
            return null;
        }
    }
}
