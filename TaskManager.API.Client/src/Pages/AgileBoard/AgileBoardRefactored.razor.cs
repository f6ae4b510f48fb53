/*
 * Renders the agile board page at "/" and "/AgileBoard" by building its render tree in code. It
 * keeps the task list in step with the server through REST calls and, when the server reports
 * SignalR as enabled, through a hub connection. After the first render it loads the task states,
 * then the user's filter presets, then the tasks and backlog of the selected preset's project and
 * sprint. selectedPreset, selectedProject and selectedSprint are derived from Presets on every
 * read, so each load and each push handler uses whichever preset is flagged as selected at that
 * moment. Preset, sprint and task-modal actions change data on the server, then reload Tasks
 * through SyncTasks or patch it in place. ChangedTasks records what hub pushes added, updated or
 * removed, so AgileTasksView can mark those tasks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.JSInterop;
using Refit;
using TaskManager.API.Client.Components;
using TaskManager.API.Client.Components.Headers;
using TaskManager.API.Client.Components.Inputs;
using TaskManager.API.Client.Components.Loaders;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Features;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.EnumModels;
using TaskManager.API.Shared.Filters;

using TaskManager.API.Shared.Infrastructure;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Client.Pages.AgileBoard
{
    /// <summary>
    /// Uses the empty layout and answers at both "/AgileBoard" and the site root, so this board is
    /// also the landing page.
    /// </summary>
    [Microsoft.AspNetCore.Components.Layout(typeof(Shared.EmptyLayout))]
    [Microsoft.AspNetCore.Components.Route("/AgileBoard")]
    [Microsoft.AspNetCore.Components.Route("/")]
    public class AgileBoardRefactored : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// The injected services below are set by the framework after construction, so field
        /// initializers and the constructor cannot use them; the lifecycle methods can.
        /// </summary>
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
        [Inject]
        private IFilterRest FilterRest { get; set; }

        [Inject]
        private IJSInteropService JSInteropService { get; set; }
        [Inject]
        private AlertService AlertService { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }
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
        //list of all
        public List<SprintTaskDTO> Tasks = new List<SprintTaskDTO>();
        /// <summary>
        /// Task states in the order the server sorts them. They are loaded once after the first
        /// render and passed to the board without the entry whose Id is -1.
        /// </summary>
        public List<State> States = new List<State>();
        /// <summary>
        /// For each task Id, how the last hub push affected it: Added, Updated or Removed. It is
        /// cleared whenever GetTasks or GetBacklog runs a full reload, so a mark only lasts until
        /// the next full reload.
        /// </summary>
        public Dictionary<int, NotificationState> ChangedTasks = new Dictionary<int, NotificationState>();
        /// <summary>
        /// Saved filter presets from the server. SetSelected clears IsSelected on every entry
        /// before setting it on one, and selectedPreset takes the first entry that is flagged.
        /// </summary>
        public List<Preset> Presets { get; set; } = new List<Preset>();

        /// <summary>
        /// Supplies the FilterType instances (Project, Sprint, Modules and the rest) that preset
        /// filters are keyed by. The code below compares filter types against these with Equals.
        /// </summary>
        public AgileFilterManager filterManager = new AgileFilterManager();
        /// <summary>
        /// Replaced whenever DefaultHeader raises OnMenuItemsChanged. It is passed to TaskModal,
        /// and its IsGuestReporter flag decides whether the board lets the user create tasks.
        /// </summary>
        public MenuItemsModel menuItemsModel = new MenuItemsModel();
        /// <summary>
        /// Cache of filter option lists, keyed by preset Id and filter name (see GetOptionsByType).
        /// It is emptied on every project change.
        /// </summary>
        private Dictionary<string, List<IdNameDTO>> filtersOptions = new Dictionary<string, List<IdNameDTO>>();

        /// <summary>
        /// Cleared by the task popup handlers when the task modal closes.
        /// </summary>
        public bool viewTaskModalOpened;
        /// <summary>
        /// Toggled by the backlog button in the toolbar. It is passed to AgileTasksView and adds
        /// the "clicked" class to that button.
        /// </summary>
        public bool showBacklog;

        /// <summary>
        /// Filled in over the transfer flow: OldSprintId when the Transfer button is clicked,
        /// NewSprintId from the sprint select, and ProjectId just before the request is sent.
        /// </summary>
        public TransferSprintTasksDTO transferSprintTasksDTO { get; set; } = new TransferSprintTasksDTO();
        /// <summary>
        /// Bound to the new-sprint form. AddSprint does not reset it, so the popup reopens with the
        /// values entered last time.
        /// </summary>
        public AddSprintDTO addSprintDTO { get; set; } = new AddSprintDTO();
        /// <summary>
        /// Replaced with a fresh instance, filled from the server's copy of the current sprint,
        /// each time OpenUpdateSprint runs.
        /// </summary>
        public EditSprintDTO editSprintDTO { get; set; } = new EditSprintDTO();

        /// <summary>
        /// Null unless the server reported SignalR as enabled during initialization; DisposeAsync
        /// checks for null before disposing it.
        /// </summary>
        private HubConnection hubConnection;
        /// <summary>
        /// Both the new-sprint form and the edit-sprint form capture their Validator into this one
        /// field, so it holds whichever was rendered last.
        /// </summary>
        public Validator serverSideValidator;
        /// <summary>
        /// Supplies the hub URL used when the connection is built in OnInitializedAsync.
        /// </summary>
        [Inject]
        private SignarHubConfiguration signarHubConfiguration { get; set; }
        /// <summary>
        /// Shared with the sprint select in the transfer popup. TransferSprintTasks calls
        /// TriggerValidation on it and stops when that returns false. The select may hand back a
        /// new instance through ValidationTriggerChanged, which replaces this one.
        /// </summary>
        private ValidationTrigger transferTrigger = new ValidationTrigger();
        /// <summary>
        /// Holds a non-null value until the first render, when the reference capture in
        /// BuildRenderTree replaces it with the rendered TaskModal that CreateTask and ViewTask
        /// open.
        /// </summary>
        private TaskModal taskModal = new TaskModal();
        /// <summary>
        /// Recomputed on every read: the first preset with IsSelected set, or null when none is
        /// flagged or Presets is empty.
        /// </summary>
        public Preset selectedPreset { get { return Presets.FirstOrDefault(p => p.IsSelected); } }

        /// <summary>
        /// First value of the selected preset's Project filter, or null when no preset is selected
        /// or the filter yields nothing. Because it is derived, changing that filter changes this
        /// value immediately.
        /// </summary>
        public IdNameDTO selectedProject { get { return selectedPreset?.GetFilterValues<IdNameDTO>(filterManager.Project)?.FirstOrDefault(); } }

        /// <summary>
        /// First value of the selected preset's Sprint filter, or null in the same cases as
        /// selectedProject. SyncTasks, GetTasks and GetBacklog load nothing while it is null.
        /// </summary>
        public IdNameDTO selectedSprint { get { return selectedPreset?.GetFilterValues<IdNameDTO>(filterManager.Sprint)?.FirstOrDefault(); } }

        /// <summary>
        /// IdInProject of the task last selected on the board; it is passed to DefaultHeader.
        /// </summary>
        public int? SelectedTask { get; set; }
        /// <summary>
        /// Asks the server whether SignalR is enabled and, only then, builds and starts the hub
        /// connection. Data loading waits for OnAfterRenderAsync.
        /// </summary>
        protected override async Task OnInitializedAsync()

        {
            var signarInfo = await UserRest.GetSignarInfo();
            if (signarInfo != null && signarInfo.Enabled)
            {
                this.hubConnection = new HubConnectionBuilder()
                    .WithUrl(signarHubConfiguration.Url)
                    .Build();
                // Each ReceiveTasksUpdate message carries the changed task Ids, a project Id and
                // the kind of change. The handler runs outside the renderer's context, so
                // InvokeAsync moves the work onto the component's dispatcher before it touches
                // Tasks or calls StateHasChanged.
                this.hubConnection.On<List<int>, int, NotificationState>("ReceiveTasksUpdate", (updatedList, projectId, entityNotificationState) =>
                {
                    this.InvokeAsync(() => this.RecivedUpdateTasks(updatedList, projectId, entityNotificationState));
                });

                // An exception from StartAsync is not caught here, so it leaves
                // OnInitializedAsync.
                await this.hubConnection.StartAsync();
            }
        }

        /// <summary>
        /// Disposes the hub connection when the page is torn down, so pushes stop reaching this
        /// component. It does nothing when SignalR was off.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if(this.hubConnection != null)
            {
                await this.hubConnection.DisposeAsync();
            }
        }

        /// <summary>
        /// Loads data only on the first render, in a fixed order. States come first, then presets,
        /// because the selected preset decides the project and sprint. Tasks come last; SyncTasks
        /// skips loading when no preset, project or sprint is selected.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            if (firstRender)
            {
                this.LoadingService.Show();
                this.States = await TaskRest.GetSortedTaskStates();
                await this.SyncPresets();
                await this.SyncTasks();
                this.LoadingService.Hide();
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Merges a hub push into Tasks. It fetches only the changed Ids, from both the sprint
        /// board and the backlog. When nothing comes back, the Ids still on screen are marked
        /// Removed. Otherwise each returned task replaces its on-screen copy (Updated) or is
        /// appended (Added). Example: a push of [5, 9] for the shown project, with 5 on screen and
        /// only 9 returned, appends 9 as Added. Task 5 stays unmarked, because the Removed branch
        /// runs only when the whole fetch is empty.
        /// </summary>
        private async Task RecivedUpdateTasks(List<int> changedTasksIds, int projectId, NotificationState notificationState)
        {
            // An empty push is ignored without any server call.
            if (changedTasksIds.Count == 0)
            {
                return;
            }

            //If changes of another project on screen
            if (this.selectedProject == null || this.selectedProject.Id != projectId)
            {
                return;
            }

            // Snapshot of the on-screen Ids, taken before merging. ToDictionary throws if Tasks
            // holds the same Id twice.
            Dictionary<int, SprintTaskDTO> tasksOnScreen = this.Tasks.ToDictionary(t => t.Id);
            // Passing a non-null Id list makes the server return only those tasks and keeps
            // GetTasks from clearing ChangedTasks.
            List<SprintTaskDTO> tasksFromDb = await this.GetTasks(changedTasksIds);
            // Backlog matches are added too, so a task is found whether it now sits in the sprint
            // or in the backlog.
            List<SprintTaskDTO> backlog = await this.GetBacklog(changedTasksIds);
            tasksFromDb.AddRange(backlog);
            //if changed tasks are no longer in database -> mark the ones on screen as removed
            if (tasksFromDb.Count == 0)
            {
                // Only Ids still on screen get a Removed mark; Ids that were never shown are
                // skipped.
                foreach (int changedTaskId in changedTasksIds)
                {
                    if (tasksOnScreen.ContainsKey(changedTaskId))
                    {
                        if (ChangedTasks.ContainsKey(changedTaskId))
                        {
                            ChangedTasks[changedTaskId] = NotificationState.Removed;
                        }
                        else
                        {
                            ChangedTasks.Add(changedTaskId, NotificationState.Removed);
                        }
                    }
                    
                }
                this.StateHasChanged();
                return;
            }


            foreach (SprintTaskDTO taskFromDb in tasksFromDb) //foreach tasks that was changed
            {
                if (tasksOnScreen.ContainsKey(taskFromDb.Id)) // if changed task is on screen -> Update it
                {
                    // The fetched object replaces the on-screen copy at the same index, so the
                    // task keeps its position in the list.
                    var taskOnScreen = Tasks.First(t => t.Id == taskFromDb.Id);
                    // The indexer overwrites any earlier Added or Removed mark for this Id.
                    ChangedTasks[taskFromDb.Id] = NotificationState.Updated;
                    var index = this.Tasks.IndexOf(taskOnScreen);
                    if (index != -1)
                    {
                        this.Tasks[index] = taskFromDb;
                    }
                }
                else // New Task that has arrived <- has been changed by another user
                {
                    // A task not yet on screen is appended to the end of Tasks.
                    ChangedTasks[taskFromDb.Id] = NotificationState.Added;
                    this.Tasks.Add(taskFromDb);
                }
            }
            
            this.StateHasChanged();
        }

        /// <summary>
        /// Replaces Presets with the server's list. For each preset whose shown filters include
        /// Project, it attaches ProjectChanged as that filter's change handler, so picking a
        /// project reloads the sprint options and tasks. Presets that do not show the Project
        /// filter get no handler.
        /// </summary>
        private async Task SyncPresets()
        {
            Presets = await FilterRest.GetAgilePresets();
            foreach (Preset preset in Presets)
            {
                foreach (PresetFilter presetFilter in preset.GetShowed())
                {
                    if (presetFilter.FilterType.Equals(this.filterManager.Project))
                    {
                        preset.SetFilterOnChangeFunc(presetFilter.FilterType, (e) => ProjectChanged());
                    }
                }
            }
            this.StateHasChanged();
        }

        /// <summary>
        /// Fills one filter's full option list on the selected preset, using the cache in
        /// GetOptionsByType. A null result becomes an empty list before it is stored. A preset must
        /// be selected, because selectedPreset is dereferenced.
        /// </summary>
        private async Task TaskSyncFilterAllOptions(FilterType filterType)
        {
            List<IdNameDTO> options = await this.GetOptionsByType(filterType) ?? new List<IdNameDTO>();
            this.selectedPreset.UpdateFilterAll(filterType, options);
            this.StateHasChanged();
        }

        /// <summary>
        /// Runs when a preset's Project filter changes. The option cache is dropped first, because
        /// its keys do not include the project. The sprint options are then reloaded for the new
        /// project and the first sprint is selected. Every other shown filter except Project and
        /// Sprint gets an empty selection, and the tasks reload.
        /// </summary>
        private async Task ProjectChanged()
        {
            this.LoadingService.Show();
            this.filtersOptions.Clear();

            await this.TaskSyncFilterAllOptions(this.filterManager.Sprint);
            // The first sprint in the fresh options becomes the selection; it is null when the new
            // project has no sprints.
            var defaultOption = this.selectedPreset.GetFilterOptions<IdNameDTO>(filterManager.Sprint).FirstOrDefault();
            this.selectedPreset.UpdateFilterSelected(this.filterManager.Sprint, defaultOption);

            foreach (PresetFilter preset in this.selectedPreset.GetShowed())
            {
                if (!preset.FilterType.Equals(filterManager.Project) && !preset.FilterType.Equals(filterManager.Sprint))
                {
                    // An empty array is passed as the new selection for this filter.
                    this.selectedPreset.UpdateFilterSelected(preset.FilterType, new List<IdNameDTO>().ToArray());
                }
            }
            await this.SyncTasks();
            this.StateHasChanged();
            this.LoadingService.Hide();
        }

        /// <summary>
        /// Returns the option list for one filter type. It reads the cache first and, on a miss,
        /// calls the FilterRest endpoint for that type. Most endpoints receive the model built from
        /// the selected project's Id; Priorities, Resolutions and Project do not. It returns null
        /// when no project is selected or when the type matches no branch. Null results are not
        /// cached, so they are requested again on the next call.
        /// </summary>
        private async Task<List<IdNameDTO>> GetOptionsByType(FilterType filter)
        {
            if(this.selectedProject == null)
            {
                return null;
            }
            var model = DomainInfo.GetJsonList(selectedProject.Id);

            // The key joins the preset Id and the filter name, for example preset 12 with the
            // filter named "Sprint" gives "12Sprint". The project is not part of the key, which is
            // why ProjectChanged clears the cache.
            string key = $"{selectedPreset.Id}{filter.Name}";
            if (filtersOptions.ContainsKey(key))
            {
                return filtersOptions[key];
            }
            // The loader is shown only on a cache miss.
            LoadingService.Show();
            List<IdNameDTO> options = null;
            if (filter.Equals(filterManager.Modules))
            {
                options = await FilterRest.GetAgileModules(model);
            }
            else if (filter.Equals(filterManager.SubSystems))
            {
                options = await FilterRest.GetAgileSubsystems(model);
            }
            else if (filter.Equals(filterManager.Departments))
            {
                options = await FilterRest.GetAgileDepartments(model);
            }
            else if (filter.Equals(filterManager.Testers))
            {
                options = await FilterRest.GetAgileTesters(model);
            }
            else if (filter.Equals(filterManager.Fixers))
            {
                options = await FilterRest.GetAgileFixers(model);
            }
            else if (filter.Equals(filterManager.ShowToCustomers) || filter.Equals(filterManager.Customers))
            {
                // ShowToCustomers and Customers use the same customer list.
                options = await FilterRest.GetAgileCustomers(model);
            }
            else if (filter.Equals(filterManager.CustomerDepartments))
            {
                options = await FilterRest.GetAgileCustomersDepartments(model);
            }
            else if (filter.Equals(filterManager.Priorities))
            {
                options = await FilterRest.GetAgilePriorities();
            }
            else if (filter.Equals(filterManager.Resolutions))
            {
                options = await FilterRest.GetAgileResolutions();
            }
            else if (filter.Equals(filterManager.Sprint))
            {
                options = await FilterRest.GetAgileSprints(model);
            }
            else if (filter.Equals(filterManager.Project))
            {
                // Project options are the user's projects and do not depend on the project
                // currently selected.
                options = await FilterRest.GetUserProjects();
            }


            if (options != null)
            {
                this.filtersOptions[key] = options;
            }
            this.LoadingService.Hide();
            return options;
        }


        /// <summary>
        /// Saves the preset on the server and swaps the returned copy into Presets by Id. The
        /// returned object carries no handler, so the Project change handler is attached again
        /// before it is selected and the tasks reload.
        /// </summary>
        public async Task SavePresets(Preset preset, bool syncFilters = true)
        {
            LoadingService.Show();
            Preset savedPreset = await FilterRest.SaveAgilePresets(preset);
            savedPreset.SetFilterOnChangeFunc(filterManager.Project, (e) => ProjectChanged());
            this.Presets.ReplaceBy(r => r.Id == savedPreset.Id, savedPreset);

            await this.SetSelected(savedPreset);
            LoadingService.Hide();
            this.StateHasChanged();
        }

        /// <summary>
        /// Makes the given preset the only selected one, stamps TimeUse with local time, and
        /// reloads tasks for its project and sprint. Callers pass an item already in Presets or one
        /// they have just put there, so selectedPreset resolves to it afterwards.
        /// </summary>
        private async Task SetSelected(Preset preset)
        {
            LoadingService.Show();

            this.Presets.ForEach(a => a.IsSelected = false);
            preset.IsSelected = true;
            preset.TimeUse = DateTime.Now;
            await this.SyncTasks();

            LoadingService.Hide();
            this.StateHasChanged();
        }

        /// <summary>
        /// Selects the preset with the lowest Sort. When the list is empty it returns and leaves no
        /// preset selected.
        /// </summary>
        private async Task SetFirstSelected()
        {
            var firstOrDefault = this.Presets.OrderBy(preset => preset.Sort).FirstOrDefault();
            if(firstOrDefault == null)
            {
                return;
            }
            await this.SetSelected(firstOrDefault);
        }

        /// <summary>
        /// Deletes the preset on the server by Id, using 0 when it has none. Only on success is it
        /// removed locally and the first preset by Sort selected, whichever preset was selected
        /// before.
        /// </summary>
        public async Task OnDeletePreset(Preset preset)
        {
            if (await FilterRest.DeletePreset(preset.Id.GetValueOrDefault()))
            {
                this.Presets.RemoveBy(p => p.Id == preset.Id);
                await this.SetFirstSelected();
            }
            this.StateHasChanged();
        }

        /// <summary>
        /// Creates a preset that defaults to the user's first project and that project's first
        /// sprint. It stops without a message when the user has no projects or the first project
        /// has no sprints. The saved copy gets both option lists filled and the Project handler
        /// attached, and is then added and selected.
        /// </summary>
        public async Task OnCreatePreset(string presetName)
        {
            LoadingService.Show();

            var projects = await FilterRest.GetUserProjects();

            if(projects.Count == 0)
            {
                LoadingService.Hide();
                return;
            }

            // GetAgileSprints takes the project Id wrapped in an IDS model.
            var model = new IDS(projects.First().Id);

            var sprints = await FilterRest.GetAgileSprints(model);
            if(sprints.Count == 0)
            {
                LoadingService.Hide();
                return;
            }
            

            var preset = filterManager.CreateBasePreset(presetName, projects.First(), sprints.First());
            var savedPreset = await FilterRest.SaveAgilePresets(preset);
            // The project and sprint option lists fetched above are set on the saved copy, so its
            // filters have choices without another request.
            savedPreset.UpdateFilterAll(filterManager.Project, projects);
            savedPreset.UpdateFilterAll(filterManager.Sprint, sprints);
            savedPreset.SetFilterOnChangeFunc(filterManager.Project, (e) => ProjectChanged());

            this.Presets.Add(savedPreset);
            await this.SetSelected(savedPreset);
            this.StateHasChanged();
            LoadingService.Hide();
        }

        /// <summary>
        /// Returns the backlog tasks for the selected preset; given changedTasks, it asks for only
        /// those Ids. A null list means a full reload and also clears ChangedTasks. It returns an
        /// empty list when the project, sprint or preset is missing.
        /// </summary>
        private async Task<List<SprintTaskDTO>> GetBacklog(List<int> changedTasks = null)
        {
            var preset = this.selectedPreset;
            if (this.selectedProject == null || this.selectedSprint == null || preset == null)
            {
                return new List<SprintTaskDTO>();
            }

            var model = new GetTasksByPresetREQM() { Preset = preset, ChangedTasks = changedTasks };
            if (changedTasks == null)
            {
                this.ChangedTasks.Clear();
            }
            LoadingService.Hide();
            return await FilterRest.GetAgileTasksBacklogByPreset(model);
        }

        /// <summary>
        /// Sprint-board counterpart of GetBacklog, with the same guards and the same clearing of
        /// ChangedTasks on a full reload.
        /// </summary>
        private async Task<List<SprintTaskDTO>> GetTasks(List<int> changedTasks = null)
        {
            var preset = this.selectedPreset;
            if(this.selectedProject == null || this.selectedSprint == null || preset == null)
            {
                return new List<SprintTaskDTO>();
            }
            var model = new GetTasksByPresetREQM() { ChangedTasks = changedTasks, Preset = preset };
            if (changedTasks == null)
            {
                this.ChangedTasks.Clear();
            }

            return await FilterRest.GetAgileTasksByPreset(model);
        }

        /// <summary>
        /// Full reload: Tasks is replaced with the sprint tasks, then SyncBackLog adds the backlog
        /// to that same list. Running the steps the other way round would lose the backlog when
        /// Tasks is replaced.
        /// </summary>
        private async Task SyncTasks()
        {
            if(this.selectedProject == null ||this.selectedSprint == null || this.selectedPreset == null)
            {
                return;
            }
            LoadingService.Show();
            this.Tasks = await this.GetTasks();
            await this.SyncBackLog();
            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Refreshes only the backlog entries in Tasks. Entries flagged IsBacklog are removed and
        /// the server's backlog is appended, so sprint tasks stay untouched. It does not check the
        /// sprint itself, but GetBacklog returns nothing without one; in that case the backlog
        /// entries are only removed.
        /// </summary>
        public async Task SyncBackLog()
        {
            if (this.selectedProject == null || this.selectedPreset == null )
            {
                return;
            }
            LoadingService.Show();
            List<SprintTaskDTO> backLogTasks = await this.GetBacklog();
            this.Tasks.ClearWhere(w => w.IsBacklog);
            this.Tasks.AddRange(backLogTasks);
            LoadingService.Hide();
            this.StateHasChanged();
        }

        /// <summary>
        /// Renames the preset on the server. On success it puts the passed object into Presets by
        /// Id and selects it, which reloads the tasks.
        /// </summary>
        public async Task UpdateName(Preset preset)
        {
            if (await FilterRest.UpdatePresetName(preset.Id.GetValueOrDefault(), preset.Name))
            {
                this.Presets.ReplaceBy(p => p.Id == preset.Id, preset);
                await this.SetSelected(preset);
            }
            this.StateHasChanged();
        }


        /// <summary>
        /// Moves the preset to position sort in the local list, then sends the index it ended up
        /// at. Example: with [A, B, C], dropping C at sort 0 removes C, inserts it first to give
        /// [C, A, B], and sends 0. The local order is kept even when the server refuses; only an
        /// alert is shown. sort must lie between 0 and the count after removal, or Insert throws.
        /// </summary>
        public async Task OnDropPreset(Preset preset, int sort)
        {
            if (!preset.Id.HasValue)
            {
                return;
            }
            this.Presets.RemoveBy(p => p.Id == preset.Id);
            this.Presets.Insert(sort, preset);
            var newSort = this.Presets.IndexOf(preset);
            bool updateSort = await FilterRest.UpdatePresetSort(preset.Id.Value, newSort);
            if (!updateSort)
            {
                this.AlertService.ShowError("Not changed", false);
                return;
            }
            this.StateHasChanged();
        }

        //Sprint
        public bool EditPopup { get; set; }
        /// <summary>
        /// These three flags control the sprint popups. Each popup writes its flag back through
        /// DisplayChanged, and each Cancel button clears its own flag.
        /// </summary>
        public bool TransferPopup { get; set; }
        public bool NewSprintPopup { get; set; }

        /// <summary>
        /// Creates a sprint for the selected project from the form. The new sprint is added to the
        /// preset's sprint options and selected, the tasks reload, the preset is flagged IsEdited
        /// and the popup closes. On an API error the problem details go to the browser console and
        /// an alert, and the popup stays open.
        /// </summary>
        public async Task AddSprint()
        {
            if (this.selectedPreset == null)
            {
                return;
            }
            if (this.selectedProject == null)
            {
                return;
            }
            this.selectedPreset.GetFilterValues<IdNameDTO>(filterManager.Project);
            this.addSprintDTO.ProjectId = this.selectedProject.Id;
            try
            {
                // The value returned by AddSprint is used as the new sprint's Id in the option
                // list.
                var projectId = await this.ProjectRest.AddSprint(this.addSprintDTO);

                var sprint = new IdNameDTO(projectId, this.addSprintDTO.SprintName);
                // The new sprint is appended to the current options, and the list is passed back
                // together with the new selection in a single call.
                var sprints = this.selectedPreset.GetFilterOptions<IdNameDTO>(filterManager.Sprint);
                sprints.Add(sprint);
                this.selectedPreset.UpdateFilterAllAndSelected(this.filterManager.Sprint, sprints, sprint);
                await this.SyncTasks();
                this.selectedPreset.IsEdited = true;
                NewSprintPopup = false;
                // The final render goes through InvokeAsync, so it is queued on the component's
                // dispatcher after the flag change.
                await this.InvokeAsync(() =>
                {
                    //Close modal
                    this.StateHasChanged();
                });

            }
            catch (ApiException e)
            {
                // The error body is read as ProblemDetails. Its Detail goes to the browser console
                // and its Title to the user.
                ProblemDetails problems = await e.GetContentAsAsync<ProblemDetails>();
                await this.JSInteropService.ConsoleShowError(problems.Detail);
                this.AlertService.ShowError(problems.Title, false);
            }
        }

        /// <summary>
        /// Loads the sprint selected in the preset from the server and fills a new editSprintDTO
        /// with its name and dates before showing the edit popup. It does nothing if the server
        /// returns no sprint. Besides the preset checked here, a project and a sprint must be
        /// selected, because both are dereferenced.
        /// </summary>
        public async Task OpenUpdateSprint()
        {
            if (this.selectedPreset == null)
            {
                return;
            }

            var sprint = await this.ProjectRest.GetCurrentSprint(this.selectedProject.Id, this.selectedSprint.Id);
            if (sprint == null)
            {
                return;
            }
            this.EditPopup = true;
            this.editSprintDTO = new EditSprintDTO() { SprintId = sprint.Id, End = sprint.EndDate, SprintName = sprint.Name, Start = sprint.StartDate };
            this.StateHasChanged();
        }

        /// <summary>
        /// Sends the edited sprint, reporting an API error the same way AddSprint does. After
        /// success or an API error it reloads the project's sprint options, keeps the current
        /// sprint selected (or the first one if none is), and closes the popup.
        /// </summary>
        public async Task UpdateSprint()
        {
            try
            {
                await this.TaskRest.UpdateSprint(this.editSprintDTO);
            }
            catch (ApiException e)
            {
                ProblemDetails problems = await e.GetContentAsAsync<ProblemDetails>();
                await this.JSInteropService.ConsoleShowError(problems.Detail);
                this.AlertService.ShowError(problems.Title, false);
            }

            var sprints = await this.FilterRest.GetAgileSprints(new IDS(this.selectedProject.Id));
            // selectedSprint is read before the new options are set, so the sprint chosen earlier
            // stays selected.
            var selected = this.selectedSprint ?? sprints.FirstOrDefault();
            this.selectedPreset.UpdateFilterAllAndSelected(filterManager.Sprint, sprints, selected);
            this.EditPopup = false;
            await this.InvokeAsync(() =>
            {
                //Close Modal
                this.StateHasChanged();
            });
        }

        /// <summary>
        /// Refreshes the selected preset's sprint options from the server, keeping the current
        /// sprint or falling back to the first. Without a selected project it only re-renders.
        /// </summary>
        public async Task SyncProjectSprints()
        {
            if (this.selectedPreset == null)
            {
                return;
            }
            if (this.selectedProject is not null)
            {
                var sprints = await this.FilterRest.GetAgileSprints(new IDS(this.selectedProject.Id));
                var selected = this.selectedSprint ?? sprints.FirstOrDefault();
                this.selectedPreset.UpdateFilterAllAndSelected(this.filterManager.Sprint, sprints, selected);
                
            }
            this.StateHasChanged();
        }

        /// <summary>
        /// Moves tasks from the sprint stored in OldSprintId to the sprint picked in the popup. The
        /// target sprint is then selected in the preset, the tasks reload and both sprint popups
        /// close. The sprint select is validated first, and nothing is sent if validation fails.
        /// </summary>
        public async Task TransferSprintTasks()
        {
            if (this.selectedPreset == null)
            {
                return;
            }

            if (!this.transferTrigger.TriggerValidation())
            {
                return;
            }

            this.transferSprintTasksDTO.ProjectId = this.selectedProject.Id;
            await this.TaskRest.TransferSprintTasks(this.transferSprintTasksDTO);
            // First throws if NewSprintId is not among the preset's sprint options; the Transfer
            // button requests those options before the popup opens.
            var newSelectedSprint = this.selectedPreset.GetFilterOptions<IdNameDTO>(filterManager.Sprint).First(f => f.Id == this.transferSprintTasksDTO.NewSprintId);
            this.selectedPreset.UpdateFilterSelected(filterManager.Sprint, newSelectedSprint);
            await this.SyncTasks();
            this.EditPopup = false;
            this.TransferPopup = false;
            await this.InvokeAsync(() =>
            {
                //Close modal
                this.StateHasChanged();
            });
        }

        /// <summary>
        /// Reloads the tasks after a task is removed and closes the task modal.
        /// </summary>
        public async Task RemoveTaskPopup()
        {
            await this.SyncTasks();
            this.viewTaskModalOpened = false;
            await this.InvokeAsync(() =>
            {
                //Close modal
                this.StateHasChanged();
            });
        }

        /// <summary>
        /// Closes the task modal without reloading the tasks.
        /// </summary>
        public async Task CloseTaskPopup()
        {
            this.viewTaskModalOpened = false;
            await this.InvokeAsync(() =>
            {
                //Close modal
                this.StateHasChanged();
            });
        }

        /// <summary>
        /// Handles all three TaskModal callbacks (save, save and close, delete): it reloads the
        /// tasks and clears viewTaskModalOpened.
        /// </summary>
        public async Task UpdatePopupTask()
        {
            await this.SyncTasks();
            this.viewTaskModalOpened = false;
            await this.InvokeAsync(() =>
            {
                //Close modal
                this.StateHasChanged();
            });
        }

        /// <summary>
        /// Reloads the tasks but leaves viewTaskModalOpened unchanged.
        /// </summary>
        public async Task ApplyPopupTask()
        {
            await this.SyncTasks();
            await this.InvokeAsync(() =>
            {
                //Close modal
                this.StateHasChanged();
            });
        }

        /// <summary>
        /// Called when a task is dropped on the backlog. The request names no sprint. Afterwards
        /// the local copy is flagged IsBacklog and replaced by Id, so the board moves the task
        /// without a full reload.
        /// </summary>
        public async Task UpdateTaskStateBacklog(SprintTaskDTO task)
        {
            LoadingService.Show();
            var request = new UpdateTaskSprintREQM() { TaskId = task.Id, TaskStateId = task.StateId, ProjectId = task.ProjectId };
            await TaskRest.TaskUpdateSprint(request); //MOVE TO BACKLOG
            task.IsBacklog = true;
            this.Tasks.ReplaceBy(t => t.Id == task.Id, task);
            this.StateHasChanged();
            LoadingService.Hide();
        }

        /// <summary>
        /// Called when a task is dropped on a state column. For the TimeByStaff pricing method, a
        /// move into Fixed, FinalTesting or Closed is refused until the hourly report is complete;
        /// both false and null count as incomplete. A backlog task is moved into the selected
        /// sprint with its new state in one request, while a sprint task only changes state. The
        /// local copy is then updated in place.
        /// </summary>
        public async Task UpdateTaskState(SprintTaskDTO task, State state)
        {
            //Check if time by staff pricing method
            if (task.PricingMethodId == (int)PricingMethodTypeEnum.MethodEnum.TimeByStaff)
            {
                //Check if move to state Fixed or Finaltesting or Closed
                if (state.Id == (int)TaskStateEnum.State.Fixed || state.Id == (int)TaskStateEnum.State.FinalTesting || state.Id == (int)TaskStateEnum.State.Closed)
                {
                    //Check if we reported our time
                    if(task.HourlyReportCompleted == false || task.HourlyReportCompleted == null)
                    {
                        //Show alert error that we need to complete time report
                        AlertService.ShowError("Please complete the work time report",false);
                        // Returns before the loader is shown and before any request, so the local
                        // task data stays unchanged.
                        return;
                    }
                }
            }

            LoadingService.Show();
            if (task.IsBacklog)
            {
                // This branch needs a selected sprint, because its Id becomes the target sprint.
                var request = new UpdateTaskSprintREQM() { ProjectId = task.ProjectId, SprintId = this.selectedSprint.Id, TaskId = task.Id, TaskStateId = state.Id }; //MOVE TO SPRINT
                await TaskRest.TaskUpdateSprint(request);
            }
            else
            {
                var request = new UpdateTaskStateREQM() { Task = task, StateId = state.Id };
                await TaskRest.UpdateTaskSate(request); //CHANGE STATE
            }
            // Local fields change only after the server call returns; the task leaves the backlog
            // either way.
            task.IsBacklog = false;
            task.StateId = state.Id;
            this.Tasks.ReplaceBy(t => t.Id == task.Id, task);
            this.StateHasChanged();
            LoadingService.Hide();
        }

        /// <summary>
        /// Opens the task modal in create mode for the selected project, with the column's state
        /// preselected. It does nothing unless both a project and a sprint are selected.
        /// </summary>
        public async Task CreateTask(State state)
        {
            if (this.selectedProject == null || this.selectedSprint == null)
            {
                return;
            }
            await this.taskModal.OpenCreateModal(this.selectedProject?.Id, state.Id);
        }
        
        /// <summary>
        /// Opens the modal using the task's number within its project together with the project Id,
        /// not the task's own Id.
        /// </summary>
        public async Task ViewTask(SprintTaskDTO sprintTaskDTO)
        {
            await this.taskModal.OpenModal(sprintTaskDTO.IdInProject, sprintTaskDTO.ProjectId);
        }

        /// <summary>
        /// Builds the page by hand: the task modal, then the three sprint popups, then the page
        /// body inside GlobalLoader. Sequence numbers identify each source position for Blazor's
        /// diffing, so each call site must keep its own fixed number; new elements need new numbers
        /// rather than reused ones. Most child callbacks are plain Action delegates that start the
        /// async methods above without awaiting them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TaskModal>(0);
            // Save, save and close, and delete all route to UpdatePopupTask.
            builder.AddAttribute(1, "OnSaveAction", new Action<FullTaskVM>(e => UpdatePopupTask()));
            builder.AddAttribute(2, "OnSaveAndCloseAction", new Action<FullTaskVM>(e => UpdatePopupTask()));
            builder.AddAttribute(3, "OnDeleteAction", new Action<int>(e => UpdatePopupTask()));
            builder.AddAttribute(4, "MenuItems", menuItemsModel);
            // Stores the rendered modal in taskModal for CreateTask and ViewTask.
            builder.AddComponentReferenceCapture(5, value => taskModal = (TaskModal)value);
            builder.CloseComponent();

            // addSprintDTO starts out non-null, so the three popups render unless it is set to
            // null.
            if (addSprintDTO != null)
            {
                //New sprint
                builder.OpenComponent<Popup>(6);
                builder.AddAttribute(7, "Title", "Create new sprint");
                // Display and DisplayChanged together form a two-way binding to NewSprintPopup.
                builder.AddAttribute(8, "Display", NewSprintPopup);
                builder.AddAttribute(9, "DisplayChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { NewSprintPopup = value; }));
                builder.AddAttribute(10, "ChildContent", (RenderFragment)(popupBuilder =>
                {
                    popupBuilder.OpenComponent<EditForm>(11);
                    popupBuilder.AddAttribute(12, "Model", addSprintDTO);
                    // OnValidSubmit fires only after DataAnnotationsValidator passes, so AddSprint
                    // receives a model that has passed validation.
                    popupBuilder.AddAttribute(13, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, AddSprint));
                    popupBuilder.AddAttribute(14, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
                    {
                        formBuilder.OpenComponent<DataAnnotationsValidator>(15);
                        formBuilder.CloseComponent();
                        formBuilder.OpenComponent<ValidationSummary>(17);
                        formBuilder.CloseComponent();
                        formBuilder.OpenComponent<Validator>(19);
                        formBuilder.AddComponentReferenceCapture(20, value => serverSideValidator = (Validator)value);
                        formBuilder.CloseComponent();

                        formBuilder.OpenElement(22, "div");
                        formBuilder.OpenElement(23, "table");
                        formBuilder.AddAttribute(24, "class", "table table-striped");

                        formBuilder.OpenElement(25, "tr");
                        formBuilder.AddMarkupContent(26, "<td>Project:</td>");
                        formBuilder.OpenElement(27, "td");
                        if (selectedProject != null)
                        {
                            formBuilder.AddContent(28, selectedProject.Name);
                        }
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(30, "tr");
                        formBuilder.AddMarkupContent(31, "<td>Sprint name:</td>");
                        formBuilder.OpenElement(32, "td");
                        formBuilder.OpenElement(33, "input");
                        formBuilder.AddAttribute(34, "class", "form-control");
                        // value, onchange and SetUpdatesAttributeName together are the expanded
                        // form of @bind; the text is written back when the input changes.
                        formBuilder.AddAttribute(35, "value", BindConverter.FormatValue(addSprintDTO.SprintName));
                        formBuilder.AddAttribute(36, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addSprintDTO.SprintName = value, addSprintDTO.SprintName));
                        formBuilder.SetUpdatesAttributeName("value");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(38, "tr");
                        formBuilder.AddMarkupContent(39, "<td>Start:</td>");
                        formBuilder.OpenElement(40, "td");
                        formBuilder.OpenElement(41, "input");
                        formBuilder.AddAttribute(42, "class", "form-control");
                        formBuilder.AddAttribute(43, "type", "date");
                        formBuilder.AddAttribute(44, "placeholder", "Start");
                        // Dates are formatted and parsed as yyyy-MM-dd in the invariant culture,
                        // the format an HTML date input uses.
                        formBuilder.AddAttribute(45, "value", BindConverter.FormatValue(addSprintDTO.Start, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        formBuilder.AddAttribute(46, "onchange", EventCallback.Factory.CreateBinder(this, (DateTime value) => addSprintDTO.Start = value, addSprintDTO.Start, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        formBuilder.SetUpdatesAttributeName("value");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(48, "tr");
                        formBuilder.AddMarkupContent(49, "<td>End:</td>");
                        formBuilder.OpenElement(50, "td");
                        formBuilder.OpenElement(51, "input");
                        formBuilder.AddAttribute(52, "class", "form-control");
                        formBuilder.AddAttribute(53, "type", "date");
                        formBuilder.AddAttribute(54, "placeholder", "Start");
                        formBuilder.AddAttribute(55, "value", BindConverter.FormatValue(addSprintDTO.End, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        formBuilder.AddAttribute(56, "onchange", EventCallback.Factory.CreateBinder(this, (DateTime value) => addSprintDTO.End = value, addSprintDTO.End, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        formBuilder.SetUpdatesAttributeName("value");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(58, "tr");
                        formBuilder.AddMarkupContent(59, "<td>Add unresolved tasks:</td>");
                        formBuilder.OpenElement(60, "td");
                        formBuilder.OpenElement(61, "input");
                        formBuilder.AddAttribute(62, "type", "checkbox");
                        formBuilder.AddAttribute(63, "placeholder", "Start");
                        formBuilder.AddAttribute(64, "style", "display: block;");
                        // The checkbox binds through checked rather than value.
                        formBuilder.AddAttribute(65, "checked", BindConverter.FormatValue(addSprintDTO.AddUnresolved));
                        formBuilder.AddAttribute(66, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => addSprintDTO.AddUnresolved = value, addSprintDTO.AddUnresolved));
                        formBuilder.SetUpdatesAttributeName("checked");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(68, "div");
                        formBuilder.AddAttribute(69, "class", "popup_buttonsToolbar");
                        // Save is a real submit button, so the EditForm validates before AddSprint
                        // runs. Cancel is a div that only hides the popup.
                        formBuilder.AddMarkupContent(70, "<button type=\"submit\" class=\"btn btn-d btn-d-blue mr-2\">Save</button>\r\n                ");
                        formBuilder.OpenElement(71, "div");
                        formBuilder.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { NewSprintPopup = false; }));
                        formBuilder.AddAttribute(73, "class", "btn btn-d btn-d-white");
                        formBuilder.AddMarkupContent(74, "Cancel");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                    }));
                    popupBuilder.CloseComponent();
                }));
                builder.CloseComponent();

                //Edit sprint
                builder.OpenComponent<Popup>(76);
                builder.AddAttribute(77, "Title", "Edit sprint");
                builder.AddAttribute(78, "Display", EditPopup);
                builder.AddAttribute(79, "DisplayChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { EditPopup = value; }));
                builder.AddAttribute(80, "ChildContent", (RenderFragment)(popupBuilder =>
                {
                    popupBuilder.OpenComponent<EditForm>(81);
                    popupBuilder.AddAttribute(82, "Model", editSprintDTO);
                    // The edit form calls UpdateSprint only after validation passes.
                    popupBuilder.AddAttribute(83, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, UpdateSprint));
                    popupBuilder.AddAttribute(84, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
                    {
                        formBuilder.OpenComponent<DataAnnotationsValidator>(85);
                        formBuilder.CloseComponent();
                        formBuilder.OpenComponent<ValidationSummary>(87);
                        formBuilder.CloseComponent();
                        formBuilder.OpenComponent<Validator>(89);
                        formBuilder.AddComponentReferenceCapture(90, value => serverSideValidator = (Validator)value);
                        formBuilder.CloseComponent();

                        formBuilder.OpenElement(92, "div");
                        formBuilder.OpenElement(93, "table");
                        formBuilder.AddAttribute(94, "class", "table table-striped");

                        formBuilder.OpenElement(95, "tr");
                        formBuilder.AddMarkupContent(96, "<td>Sprint name:</td>");
                        formBuilder.OpenElement(97, "td");
                        formBuilder.OpenElement(98, "input");
                        formBuilder.AddAttribute(99, "class", "form-control");
                        formBuilder.AddAttribute(100, "value", BindConverter.FormatValue(editSprintDTO.SprintName));
                        formBuilder.AddAttribute(101, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => editSprintDTO.SprintName = value, editSprintDTO.SprintName));
                        formBuilder.SetUpdatesAttributeName("value");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(103, "tr");
                        formBuilder.AddMarkupContent(104, "<td>Start:</td>");
                        formBuilder.OpenElement(105, "td");
                        formBuilder.OpenElement(106, "input");
                        formBuilder.AddAttribute(107, "class", "form-control");
                        formBuilder.AddAttribute(108, "type", "date");
                        formBuilder.AddAttribute(109, "placeholder", "Start");
                        formBuilder.AddAttribute(110, "value", BindConverter.FormatValue(editSprintDTO.Start, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        formBuilder.AddAttribute(111, "onchange", EventCallback.Factory.CreateBinder(this, (DateTime value) => editSprintDTO.Start = value, editSprintDTO.Start, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        formBuilder.SetUpdatesAttributeName("value");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(113, "tr");
                        formBuilder.AddMarkupContent(114, "<td>End:</td>");
                        formBuilder.OpenElement(115, "td");
                        formBuilder.OpenElement(116, "input");
                        formBuilder.AddAttribute(117, "class", "form-control");
                        formBuilder.AddAttribute(118, "type", "date");
                        formBuilder.AddAttribute(119, "placeholder", "Start");
                        formBuilder.AddAttribute(120, "value", BindConverter.FormatValue(editSprintDTO.End, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        formBuilder.AddAttribute(121, "onchange", EventCallback.Factory.CreateBinder(this, (DateTime value) => editSprintDTO.End = value, editSprintDTO.End, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        formBuilder.SetUpdatesAttributeName("value");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.CloseElement();
                        formBuilder.CloseElement();

                        formBuilder.OpenElement(123, "div");
                        formBuilder.AddAttribute(124, "class", "popup_buttonsToolbar");
                        formBuilder.AddMarkupContent(125, "<button type=\"submit\" class=\"btn btn-d btn-d-blue mr-2\">Save</button>\r\n                ");
                        formBuilder.OpenElement(126, "div");
                        formBuilder.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { EditPopup = false; }));
                        formBuilder.AddAttribute(128, "class", "btn btn-d btn-d-white");
                        formBuilder.AddMarkupContent(129, "Cancel");
                        formBuilder.CloseElement();
                        formBuilder.CloseElement();
                    }));
                    popupBuilder.CloseComponent();
                }));
                builder.CloseComponent();

                //Transfer tasks
                builder.OpenComponent<Popup>(131);
                // This popup has no EditForm. Save calls TransferSprintTasks directly, which
                // validates through transferTrigger.
                builder.AddAttribute(132, "Title", "Transfer tasks");
                builder.AddAttribute(133, "Display", TransferPopup);
                builder.AddAttribute(134, "DisplayChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { TransferPopup = value; }));
                builder.AddAttribute(135, "ChildContent", (RenderFragment)(popupBuilder =>
                {
                    popupBuilder.OpenElement(136, "div");
                    popupBuilder.OpenElement(137, "table");
                    popupBuilder.AddAttribute(138, "class", "table ");
                    popupBuilder.OpenElement(139, "tr");
                    popupBuilder.AddMarkupContent(140, "<td>Select sprint:</td>");
                    popupBuilder.OpenElement(141, "td");
                    // The sprint select is rendered only while a preset is selected.
                    if (selectedPreset != null)
                    {
                        List<IdNameDTO> sprintOptions = selectedPreset?.GetFilterOptions<IdNameDTO>(filterManager.Sprint);
                        popupBuilder.OpenComponent<CustomInputSelect<IdNameDTO>>(142);
                        popupBuilder.AddAttribute(143, "Required", true);
                        popupBuilder.AddAttribute(144, "Options", sprintOptions);
                        // Shows the option whose Id matches NewSprintId, and nothing while none
                        // matches.
                        popupBuilder.AddAttribute(145, "Value", sprintOptions.FirstOrDefault(s => s?.Id == transferSprintTasksDTO.NewSprintId));
                        popupBuilder.AddAttribute(146, "InputDisplayTextSelector", new Func<IdNameDTO, string>(v => v.Name));
                        popupBuilder.AddAttribute(147, "OnChange", new Action<IdNameDTO>(e =>
                        {
                            // Picking a sprint stores only its Id in the transfer model.
                            transferSprintTasksDTO.NewSprintId = e.Id;
                            StateHasChanged();
                        }));
                        popupBuilder.AddAttribute(148, "ValidationTrigger", transferTrigger);
                        popupBuilder.AddAttribute(149, "ValidationTriggerChanged", EventCallback.Factory.Create<ValidationTrigger>(this, (ValidationTrigger value) => { transferTrigger = value; }));
                        popupBuilder.CloseComponent();
                    }
                    popupBuilder.CloseElement();
                    popupBuilder.CloseElement();
                    popupBuilder.CloseElement();
                    popupBuilder.CloseElement();

                    popupBuilder.OpenElement(151, "div");
                    popupBuilder.AddAttribute(152, "class", "popup_buttonsToolbar");
                    popupBuilder.OpenElement(153, "button");
                    popupBuilder.AddAttribute(154, "type", "submit");
                    popupBuilder.AddAttribute(155, "class", "btn btn-d btn-d-blue mr-2");
                    popupBuilder.AddAttribute(156, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TransferSprintTasks));
                    popupBuilder.AddMarkupContent(157, "Save");
                    popupBuilder.CloseElement();
                    popupBuilder.AddMarkupContent(158, "\r\n            ");
                    popupBuilder.OpenElement(159, "div");
                    popupBuilder.AddAttribute(160, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { TransferPopup = false; }));
                    popupBuilder.AddAttribute(161, "class", "btn btn-d btn-d-white");
                    popupBuilder.AddMarkupContent(162, "Cancel");
                    popupBuilder.CloseElement();
                    popupBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }

            // GlobalLoader wraps the whole page body below the modals.
            builder.OpenComponent<GlobalLoader>(163);
            builder.AddAttribute(164, "style", "top:5.5rem");
            builder.AddAttribute(165, "ChildContent", (RenderFragment)(loaderBuilder =>
            {
                loaderBuilder.OpenElement(166, "div");
                loaderBuilder.AddAttribute(167, "class", "container-fluid");

                loaderBuilder.OpenElement(168, "div");
                loaderBuilder.AddAttribute(169, "class", "row");
                loaderBuilder.OpenElement(170, "div");
                loaderBuilder.AddAttribute(171, "class", "col");
                loaderBuilder.OpenComponent<DefaultHeader>(172);
                loaderBuilder.AddAttribute(173, "IsAgile", true);
                loaderBuilder.AddAttribute(174, "OnMenuItemsChanged", new Action<MenuItemsModel>(e =>
                {
                    menuItemsModel = e;
                    StateHasChanged();
                }));
                // The header receives the selected project and task, and reports its menu items
                // back through OnMenuItemsChanged.
                loaderBuilder.AddAttribute(175, "SelectedProjectId", selectedProject?.Id);
                loaderBuilder.AddAttribute(176, "SelectedTaskId", SelectedTask);
                loaderBuilder.CloseComponent();
                loaderBuilder.CloseElement();
                loaderBuilder.CloseElement();

                loaderBuilder.OpenElement(178, "div");
                loaderBuilder.AddAttribute(179, "class", "row mb-3");
                loaderBuilder.OpenElement(180, "div");
                loaderBuilder.AddAttribute(181, "class", "col");
                loaderBuilder.OpenComponent<PresetsView>(182);
                // PresetsView receives the same list instance, so changes made here appear there
                // after a re-render. Each callback maps one preset action to a method above.
                loaderBuilder.AddAttribute(183, "Presets", Presets);
                loaderBuilder.AddAttribute(184, "OnPresetCreate", new Action<string>(e => OnCreatePreset(e)));
                loaderBuilder.AddAttribute(185, "OnPresetDelete", new Action<Preset>(e => OnDeletePreset(e)));
                // OnChangeLoad reloads the tasks without changing which preset is selected.
                loaderBuilder.AddAttribute(186, "OnChangeLoad", new Action<Preset>(e => SyncTasks()));
                // Opening a filter loads its options, from the cache when they are already there.
                loaderBuilder.AddAttribute(187, "OnFilterClick", new Action<FilterType>(e => TaskSyncFilterAllOptions(e)));
                loaderBuilder.AddAttribute(188, "OnSavePreset", new Action<Preset>(e => SavePresets(e, true)));
                loaderBuilder.AddAttribute(189, "OnPresetEdit", new Action<Preset>(e => UpdateName(e)));
                loaderBuilder.AddAttribute(190, "OnPresetSelect", new Action<Preset>(e => SetSelected(e)));
                loaderBuilder.AddAttribute(191, "OnDropPreset", new Action<(Preset, int)>(e => OnDropPreset(e.Item1, e.Item2)));
                loaderBuilder.CloseComponent();
                loaderBuilder.CloseElement();
                loaderBuilder.CloseElement();

                // The toolbar with the backlog toggle and the sprint buttons appears only while a
                // preset is selected.
                if (selectedPreset != null)
                {
                    loaderBuilder.OpenElement(192, "div");
                    loaderBuilder.AddAttribute(193, "class", "row");
                    loaderBuilder.OpenElement(194, "div");
                    loaderBuilder.AddAttribute(195, "class", "col");
                    loaderBuilder.OpenElement(196, "div");
                    loaderBuilder.AddAttribute(197, "class", "task_toolbar align-items-center");

                    loaderBuilder.OpenElement(198, "div");
                    loaderBuilder.AddAttribute(199, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                    {
                        showBacklog = !showBacklog;
                        StateHasChanged();
                    }));
                    loaderBuilder.AddAttribute(200, "class", "task_tool mr-2 " + (showBacklog ? "clicked" : ""));
                    loaderBuilder.AddMarkupContent(201, "<svg version=\"1.1\" id=\"Layer_1\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" x=\"0px\" y=\"0px\" viewBox=\"7.988 8.941 16 14.081\" enable-background=\"new 7.988 8.941 16 14.081\" xml:space=\"preserve\"><g><path d=\"M23.953,17.085c0-0.018-0.017-0.034-0.017-0.052S20.7,9.269,20.7,9.269c-0.104-0.189-0.311-0.327-0.535-0.327h-8.378 c-0.224,0-0.432,0.12-0.535,0.327l-3.194,7.73c-0.018,0.052-0.035,0.068-0.035,0.086c-0.017,0.069-0.034,0.121-0.034,0.189v5.145 c0,0.327,0.275,0.604,0.604,0.604h14.792c0.328,0,0.604-0.275,0.604-0.604v-5.145C23.988,17.206,23.971,17.137,23.953,17.085z M19.628,17.005c-0.172,0-0.344,0.086-0.466,0.207c-0.12,0.138-0.172,0.31-0.138,0.483c0.034,0.258,0.052,0.947-0.206,1.241 c-0.069,0.069-0.172,0.155-0.432,0.155h-3.345h-1.414c-0.258,0-0.362-0.086-0.432-0.155c-0.258-0.293-0.241-0.965-0.207-1.241 c0.034-0.173-0.017-0.362-0.138-0.483s-0.293-0.207-0.466-0.207H9.223l3.059-7.071h7.655h0.002l2.854,7.071H19.628z\"></path>\r\n                            <circle cx=\"12.907\" cy=\"14.126\" r=\"0.852\"></circle>\r\n                            <circle cx=\"16.004\" cy=\"14.126\" r=\"0.852\"></circle>\r\n                            <circle cx=\"19.094\" cy=\"14.126\" r=\"0.852\"></circle></g></svg>");
                    loaderBuilder.CloseElement();

                    loaderBuilder.OpenElement(202, "div");
                    loaderBuilder.AddAttribute(203, "class", "d-flex align-items-center mr-2");
                    loaderBuilder.OpenElement(204, "button");
                    loaderBuilder.AddAttribute(205, "class", "btn btn-d btn-d-white");
                    loaderBuilder.AddAttribute(206, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { NewSprintPopup = true; }));
                    loaderBuilder.AddContent(207, "New Sprint");
                    loaderBuilder.CloseElement();
                    loaderBuilder.CloseElement();

                    loaderBuilder.OpenElement(209, "div");
                    loaderBuilder.AddAttribute(210, "class", "d-flex align-items-center");
                    loaderBuilder.OpenElement(211, "button");
                    loaderBuilder.AddAttribute(212, "class", "btn btn-d btn-d-white mr-2");
                    // Edit fetches the sprint's current data through OpenUpdateSprint before
                    // showing the popup.
                    loaderBuilder.AddAttribute(213, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OpenUpdateSprint(); }));
                    loaderBuilder.AddContent(214, "Edit");
                    loaderBuilder.CloseElement();
                    loaderBuilder.CloseElement();

                    loaderBuilder.OpenElement(216, "div");
                    loaderBuilder.AddAttribute(217, "class", "d-flex align-items-center");
                    loaderBuilder.OpenElement(218, "button");
                    loaderBuilder.AddAttribute(219, "class", "btn btn-d btn-d-white mr-2");
                    loaderBuilder.AddAttribute(220, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                    {
                        // Records the current sprint as the source, or 0 when none is selected,
                        // and requests the sprint options before showing the transfer popup.
                        transferSprintTasksDTO.OldSprintId = selectedSprint?.Id ?? 0;
                        TaskSyncFilterAllOptions(filterManager.Sprint);
                        TransferPopup = true;
                    }));
                    loaderBuilder.AddContent(221, "Transfer");
                    loaderBuilder.CloseElement();
                    loaderBuilder.CloseElement();

                    loaderBuilder.CloseElement();
                    loaderBuilder.CloseElement();
                    loaderBuilder.CloseElement();
                }

                loaderBuilder.OpenElement(222, "div");
                loaderBuilder.AddAttribute(223, "class", "row");
                loaderBuilder.OpenElement(224, "div");
                loaderBuilder.AddAttribute(225, "class", "col");
                if (selectedPreset != null)
                {
                    // The board itself. Its drop callbacks map to UpdateTaskStateBacklog and
                    // UpdateTaskState, and a single Tasks list holds both sprint and backlog
                    // tasks, told apart by IsBacklog.
                    loaderBuilder.OpenComponent<AgileTasksView>(226);
                    loaderBuilder.AddAttribute(227, "OnDropBackLogTask", new Action<SprintTaskDTO>(e => UpdateTaskStateBacklog(e)));
                    loaderBuilder.AddAttribute(228, "OnDropTask", new Action<SprintTaskDTO, State>((taskView, state) => UpdateTaskState(taskView, state)));
                    loaderBuilder.AddAttribute(229, "OnTaskAdd", new Action<State>(e => CreateTask(e)));
                    loaderBuilder.AddAttribute(230, "OnTaskDbClick", new Action<SprintTaskDTO>(e => ViewTask(e)));
                    loaderBuilder.AddAttribute(231, "Tasks", this.Tasks);
                    // The state with Id -1 is left out of the board's columns.
                    loaderBuilder.AddAttribute(232, "States", States.Where(s => s.Id != -1).ToList());
                    loaderBuilder.AddAttribute(233, "ShowBacklog", showBacklog);
                    loaderBuilder.AddAttribute(234, "ChangedTasks", ChangedTasks);
                    // Guest reporters are not allowed to create tasks from the board.
                    loaderBuilder.AddAttribute(235, "IsUserCanCreate", !menuItemsModel.IsGuestReporter);
                    loaderBuilder.AddAttribute(236, "OnSelectedTaskChanged", new Action<SprintTaskDTO>(e =>
                    {
                        // Stores the selected task's IdInProject, which is passed on to the
                        // header.
                        SelectedTask = e.IdInProject;
                        StateHasChanged();
                    }));
                    loaderBuilder.CloseComponent();
                }
                loaderBuilder.CloseElement();
                loaderBuilder.CloseElement();

                loaderBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
