/*
 * Drives a Blazor issues page that lists tasks matching a user's saved filter presets and lets the
 * user manage those presets and act on the listed tasks. After the first render it loads the
 * presets from IFilterRest, then the tasks for whichever preset is marked selected, and then
 * builds the table columns. The selected preset and the value of its Project filter gate every
 * task and option request. Preset actions (create, save, rename, delete, reorder, select) go
 * through the server and then select a preset, which reloads Tasks. Rendering is done by hand in
 * BuildRenderTree and its helpers, which read Tasks, selectedTasks and ChangedTasks to draw a
 * toolbar and one row per task, while filter option lists are cached per preset and filter and
 * dropped whenever the project changes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Client.Components.Forms;
using TaskManager.API.Client.Components.Headers;
using TaskManager.API.Client.Components.Inputs.Checkbox;
using TaskManager.API.Client.Components.Loaders;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;
using TaskManager.API.Shared.Infrastructure;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.REQMs;
using System.Linq;
using Microsoft.JSInterop;

namespace TaskManager.API.Client.Pages.Tasks
{
    /// <summary>
    /// Markup comes from the BuildRenderTree override below; the page uses the empty layout and
    /// answers at /Issues.
    /// </summary>
    [Layout(typeof(Shared.EmptyLayout))]
    [Route("/Issues")]
    public class IssuesNew : ComponentBase
    {

        [Inject]
        EncryptionService EncryptionService { get; set; }
        [Inject]
        VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject]
        NavigationService NavigationService { get; set; }
        [Inject]
        LoadingService LoadingService { get; set; }
        [Inject]
        IVersionREST VersionREST { get; set; }
        [Inject]
        IGoogleRest GoogleRest { get; set; }
        [Inject]
        IProjectRest ProjectRest { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] LocalStorageService LocalStorageService { get; set; }
        [Inject] ITaskRest TaskRest { get; set; }
        [Inject] IFilterRest FilterRest { get; set; }
        [Inject] IJSInteropService JSInteropService { get; set; }
        [Inject] AlertService AlertService { get; set; }
        [Inject] IJSRuntime JSRuntime { get; set; }
        [Inject] ITaskExcelService TaskExcelService { get; set; }
        [Inject] IFileRest FileRest { get; set; }
        [Inject] IUserRest UserRest { get; set; }
        [Inject] IModuleDocumentRest ModuleDocumentRest { get; set; }
        [Inject] IJSRuntime JSRunTime { get; set; }

        /// <summary>
        /// Rows shown in the table. SyncTasks replaces the whole list, and RecivedUpdateTasks
        /// patches it in place.
        /// </summary>
        public List<TaskDTO> Tasks = new List<TaskDTO>();
        /// <summary>
        /// Empty until the first render finishes, when OnAfterRenderAsync builds it.
        /// </summary>
        public List<TableColumnInfo<TaskDTO>> TasksColumns = new List<TableColumnInfo<TaskDTO>>();
        public List<Preset> Presets { get; set; } = new List<Preset>();
        /// <summary>
        /// Highlight state keyed by task Id; GetChangedTaskClass turns each entry into a row CSS
        /// class.
        /// </summary>
        public Dictionary<int, NotificationState> ChangedTasks = new Dictionary<int, NotificationState>(); 
        /// <summary>
        /// Supplies the FilterType instances that preset and option logic compares against with
        /// Equals, and builds new base presets.
        /// </summary>
        public IssuesFilterManager filterManager = new IssuesFilterManager();
        /// <summary>
        /// Passed to the task modal on every render, and replaced when the header reports new menu
        /// items.
        /// </summary>
        public MenuItemsModel menuItemsModel = new MenuItemsModel();

        /// <summary>
        /// Option lists cached under a key made of the preset id followed by the filter name (see
        /// GetOptionsByType). The key does not include the project, so ProjectChanged clears the
        /// whole cache.
        /// </summary>
        private Dictionary<string, List<IdNameDTO>> filtersOptions = new Dictionary<string, List<IdNameDTO>>();

        /// <summary>
        /// Id of the most recently checked task; reset to 0 when a task is unchecked.
        /// </summary>
        public int LastSelected;
        /// <summary>
        /// Captured from the rendered TaskModal in BuildRenderTree, so it stays null until the
        /// first render has run.
        /// </summary>
        public TaskModal taskModal;

        /// <summary>
        /// CSS emitted as raw markup at the top of each render. The tr-checkbox and tr-priority
        /// rules swap a row's priority letter for its checkbox while the row is hovered. The
        /// priority-named classes style the cells and labels marked by GetPriorityCellClass and
        /// GetPriorityClass.
        /// </summary>
        private const string TaskTableStyles =
            "<style>\r\n" +
            "    .td-task{\r\n        vertical-align:bottom!important;\r\n    }\r\n\r\n" +
            "    .td-task-center {\r\n        vertical-align: middle !important;\r\n    }\r\n\r\n" +
            "    .tr-checkbox{\r\n        display:none!important;\r\n    }\r\n\r\n" +
            "    .tr-priority{\r\n        display:block;\r\n    }\r\n\r\n" +
            "    .tr-hover-d:hover .tr-checkbox {\r\n        display: block !important;\r\n    }\r\n\r\n" +
            "    .tr-hover-d:hover .tr-priority {\r\n        display: none !important;\r\n    }\r\n\r\n" +
            "    .border-show-stopper {\r\n        border-bottom-color: #E30000 !important;\r\n        border-bottom-width: 3px !important;\r\n        color: #E30000 !important;\r\n    }\r\n\r\n" +
            "    .critical {\r\n        border-bottom-color: #DC0083 !important;\r\n        border-bottom-width: 3px !important;\r\n        color: #DC0083 !important;\r\n    }\r\n\r\n" +
            "    .major {\r\n        border-bottom-color: #FFEE9C !important;\r\n        border-bottom-width: 3px !important;\r\n        color: #B45F06 !important;\r\n    }\r\n\r\n" +
            "    .normal {\r\n        border-bottom-color: #E6F6CF !important;\r\n        border-bottom-width: 3px !important;\r\n        color: #4DA400;\r\n        !important;\r\n    }\r\n\r\n" +
            "    .minor {\r\n        border-bottom-color: #E6E6E6 !important;\r\n        border-bottom-width: 3px !important;\r\n        color: #888888 !important;\r\n    }\r\n\r\n" +
            "    .no-fix-planned {\r\n        border-bottom-color: #1A1A1A !important;\r\n        border-bottom-width: 3px !important;\r\n        color: #1A1A1A !important;\r\n    }\r\n\r\n" +
            "</style>\r\n\r\n";


        /// <summary>
        /// Loading waits for the first render. Presets must load before tasks because SyncTasks
        /// reads the selected preset; with no selected preset or project it returns without a
        /// request.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await SyncPresets();
                await SyncTasks();
                // The first column has an empty title and no value selector; it holds the priority
                // letter and checkbox drawn in BuildTaskRow. The other columns follow the same
                // order as the cells that BuildTaskRow emits.
                TasksColumns = new TableColumnInfoBuilder<TaskDTO>()
                    .Add("", null, 4)
                    .Add("Priority", v => v.Priority)
                    .Add("State", v => v.State)
                    .Add("Type", v => v.Type)
                    .Add("Module", v => v.Module)
                    .Add("Version", v => v.Version)
                    .Add("Customer", v => v.RequestedByCustomer)
                    .Add("Submitter", v => v.Submitter)
                    .Add("Fixer", v => v.Fixer)
                    .Add("Tester", v => v.Tester)
                    .Add("Resolution", v => v.Resolution)
                    .Build();
                // Needed because the column list is replaced after the render that triggered this
                // call.
                StateHasChanged();
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Merges a change notification for the given task ids into the current list and marks each
        /// affected row in ChangedTasks. The ids are requested through GetTasks together with the
        /// selected preset. If the reply is empty, every listed id still on screen is marked
        /// Deleted but stays in Tasks. Otherwise each returned task replaces its on-screen copy and
        /// is marked Updated, or it is appended and marked Added. Example: rows 1 and 2 are on
        /// screen and ids 2 and 5 are notified. A reply with 2 and 5 replaces row 2 and appends 5;
        /// an empty reply marks only 2 Deleted.
        /// </summary>
        private async Task RecivedUpdateTasks(List<int> changedTasksIds, NotificationState notificationState)
        {
            if (changedTasksIds.Count == 0)
            {
                return;
            }
            // ToDictionary throws on duplicate keys, so Tasks must hold each Id only once.
            var tasksOnScreen = Tasks.ToDictionary(t => t.Id);
            var tasksFromNotification = await GetTasks(changedTasksIds);
            if (tasksFromNotification.Count == 0)
            {
                foreach (var taskChangedId in changedTasksIds)
                {
                    if (tasksOnScreen.ContainsKey(taskChangedId))
                    {
                        if(ChangedTasks.ContainsKey(taskChangedId))
                        {
                            ChangedTasks[taskChangedId] = NotificationState.Deleted;
                        }
                        else
                        {
                            ChangedTasks.Add(taskChangedId, NotificationState.Deleted);
                        }
                    }
                }
                StateHasChanged();
                return;
            }
            foreach (var taskFromDb in tasksFromNotification)
            {
                if (tasksOnScreen.ContainsKey(taskFromDb.Id))
                {
                    // Replacement goes through IndexOf on the found object, so the updated task
                    // keeps its row position.
                    var taskOnScreen = Tasks.First(t => t.Id == taskFromDb.Id);
                    ChangedTasks[taskFromDb.Id] = NotificationState.Updated;
                    var indxOlelmentTask = Tasks.IndexOf(taskOnScreen);

                    if (indxOlelmentTask != -1)
                    {
                        Tasks[indxOlelmentTask] = taskFromDb;
                    }
                    continue;
                }
                ChangedTasks[taskFromDb.Id] = NotificationState.Added;
                Tasks.Add(taskFromDb);

            }
            StateHasChanged();
            return;

        }

        /// <summary>
        /// Moves a preset to position sort in the local list and sends that position to the server;
        /// a preset without an id is ignored. Example: [A,B,C] with C dropped at 0 gives [C,A,B],
        /// and index 0 is sent for C. Insert throws if sort exceeds the count left after the
        /// removal. If the server refuses, an error is shown and the local order stays as moved.
        /// </summary>
        public async Task OnDropPreset(Preset preset, int sort)
        {
            if(!preset.Id.HasValue)
            {
                return;
            }
            Presets.RemoveBy(p => p.Id == preset.Id);
            Presets.Insert(sort, preset);
            var indx = Presets.IndexOf(preset);
            var updated = await FilterRest.UpdatePresetSort(preset.Id.Value, indx);
            if(!updated)
            {
                AlertService.ShowError("Not changed", false);
                return;
            }
            StateHasChanged();
        }

        /// <summary>
        /// Replaces the preset list from the server and wires each preset's shown Project filter to
        /// ProjectChanged, so picking another project clears the other filters and reloads tasks.
        /// SavePresets and OnCreatePreset attach the same callback to the presets they receive.
        /// </summary>
        private async Task SyncPresets()
        {
            this.Presets = await FilterRest.GetIssuesPresets();
            foreach(var preset in Presets)
            {
                foreach(var filter in preset.GetShowed())
                {
                    if(filter.FilterType.Equals(filterManager.Project))
                    {
                        preset.SetFilterOnChangeFunc(filter.FilterType, e => ProjectChanged());
                    }
                }
            }
            StateHasChanged();
        }


        /// <summary>
        /// Runs when the user opens a filter. It loads the full option list for that filter and
        /// gives it to the selected preset; a null result (no project, or an unmatched filter)
        /// becomes an empty list.
        /// </summary>
        private async Task TaskSyncFilterAllOptions(FilterType filterType)
        {
            var allOptions = await GetOptionsByType(filterType) ?? new List<IdNameDTO>();
            selectedPreset.UpdateFilterAll(filterType, allOptions);
            StateHasChanged();
        }

        /// <summary>
        /// The first preset flagged IsSelected, or null when none is. SetSelected keeps at most one
        /// flag set.
        /// </summary>
        public Preset selectedPreset
        {
            get
            {
                return Presets.FirstOrDefault(p => p.IsSelected);
            }
        }

        /// <summary>
        /// The first value of the selected preset's Project filter. It is null when no preset is
        /// selected or the filter has no value, and task and option loading both stop early in that
        /// case.
        /// </summary>
        public IdNameDTO selectedProject
        {
            get
            {
                var preset = selectedPreset;
                return preset?.GetFilterValues<IdNameDTO>(filterManager.Project).FirstOrDefault();
            }
        }

        /// <summary>
        /// Runs when the Project filter changes. Cached options are dropped because they were
        /// fetched for the old project, every shown filter except Project has its selection
        /// cleared, and the task list is reloaded.
        /// </summary>
        private async Task ProjectChanged()
        {
            LoadingService.Show();
            this.filtersOptions.Clear();
            foreach (var selectedFilter in selectedPreset.GetShowed())
            {
                if (selectedFilter.FilterType.Equals(filterManager.Project))
                {
                    continue;
                }
                // An empty array clears the filter's selected values.
                selectedPreset.UpdateFilterSelected(selectedFilter.FilterType, new List<IdNameDTO>().ToArray());
            }
            await SyncTasks();
            StateHasChanged();
            LoadingService.Hide();
        }

        /// <summary>
        /// Returns the option list for one filter of the selected preset, or null when no project
        /// is selected. A cache hit returns before the loader is shown or the server is called.
        /// Project-scoped lists are requested with the ids built by DomainInfo. States, types,
        /// priorities, resolutions, pricing methods and projects are requested without them.
        /// </summary>
        private async Task<List<IdNameDTO>> GetOptionsByType(FilterType filter)
        {
            if (selectedProject == null)
            {
                return null;
            }
            var ids = DomainInfo.GetJsonList(selectedProject.Id);
            // Example: preset id 7 and a filter whose Name is Modules give the key 7Modules.
            var uniqueKey = $"{selectedPreset.Id}{filter.Name}";
            if (filtersOptions.ContainsKey(uniqueKey))
            {
                return filtersOptions[uniqueKey];
            }
            LoadingService.Show();
            List<IdNameDTO> allOptions = null;

            if (filter.Equals(filterManager.Modules))
            {
                allOptions = await FilterRest.GetIssuesModules(ids);
            }
            else if (filter.Equals(filterManager.States))
            {
                allOptions = await FilterRest.GetIssuesStates();
            }
            else if (filter.Equals(filterManager.Types))
            {
                allOptions = await FilterRest.GetIssuesTypes();
            }
            else if (filter.Equals(filterManager.SubSystems))
            {
                allOptions = await FilterRest.GetIssuesSubSystems(ids);
            }
            else if (filter.Equals(filterManager.Departments))
            {
                allOptions = await FilterRest.GetIssuesDepartments(ids);
            }
            else if (filter.Equals(filterManager.CustomerDepartments))
            {
                allOptions = await FilterRest.GetIssuesCustomerDepartments(ids);
            }
            else if (filter.Equals(filterManager.Submitters))
            {
                allOptions = await FilterRest.GetIssuesSubmitters(ids);
            }
            else if (filter.Equals(filterManager.Testers))
            {
                allOptions = await FilterRest.GetIssuesTesters(ids);
            }
            else if (filter.Equals(filterManager.Fixers))
            {
                allOptions = await FilterRest.GetIssuesFixers(ids);
            }
            else if (filter.Equals(filterManager.Versions))
            {
                allOptions = await FilterRest.GetIssuesVersions(ids);
            }
            else if (filter.Equals(filterManager.TargetVersions))
            {
                allOptions = await FilterRest.GetIssuesTargetVersions(ids);
            }
            else if (filter.Equals(filterManager.Sprints))
            {
                allOptions = await FilterRest.GetIssuesSprints(ids);
            }
            else if (filter.Equals(filterManager.ShowInVerContents))
            {
                allOptions = await FilterRest.GetIssuesShowInVerContents(ids);
            }
            else if (filter.Equals(filterManager.Sites))
            {
                allOptions = await FilterRest.GetIssuesSites(ids);
            }
            else if (filter.Equals(filterManager.Customers))
            {
                allOptions = await FilterRest.GetIssuesCustomers(ids);
            }
            else if (filter.Equals(filterManager.Priorities))
            {
                allOptions = await FilterRest.GetIssuesPriorities();
            }
            else if (filter.Equals(filterManager.Resolutions))
            {
                allOptions = await FilterRest.GetIssuesResolutions();
            }
            // Starts a second if chain, separate from the one above; it assigns only for
            // PricingMethods or Project.
            if (filter.Equals(filterManager.PricingMethods))
            {
                allOptions = await FilterRest.GetIssuesPricingMethods();
            }
            else if (filter.Equals(filterManager.Project))
            {
                allOptions = await FilterRest.GetUserProjects();
            }

            // A filter that matches no branch leaves null, which is not cached, so it is requested
            // again next time.
            if (allOptions != null)
            {
                filtersOptions[uniqueKey] = allOptions;
            }

            LoadingService.Hide();
            return allOptions;
        }

        /// <summary>
        /// Saves the preset, attaches the Project callback to the returned copy and replaces the
        /// local preset with the same Id. It then selects that preset, which reloads the tasks.
        /// </summary>
        public async Task SavePresets(Preset preset, bool syncFilters = true)
        {
            LoadingService.Show();
            var savedPreset = await FilterRest.SaveIssuesPresets(preset);
            savedPreset.SetFilterOnChangeFunc(filterManager.Project, e => ProjectChanged());
            Presets.ReplaceBy(r => r.Id == savedPreset.Id, savedPreset);
            await SetSelected(savedPreset);
            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Marks only the given preset as selected, stamps when it was used and reloads its tasks.
        /// Clearing every flag first keeps selectedPreset unambiguous.
        /// </summary>
        private async Task SetSelected(Preset preset)
        {
            LoadingService.Show();
            Presets.ForEach(a => { a.IsSelected = false; });
            preset.IsSelected = true;
            // DateTime.Now is local time, not UTC.
            preset.TimeUse = DateTime.Now;
            await SyncTasks();
            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Selects the preset with the lowest Sort value; does nothing when the list is empty.
        /// </summary>
        private async Task SetFirstSelected()
        {
            var preset = Presets.OrderBy(preset => preset.Sort).FirstOrDefault();
            if (preset == null)
            {
                return;
            }
            await SetSelected(preset);
        }

        /// <summary>
        /// Deletes on the server. Only when that succeeds is the preset removed locally and the
        /// lowest-sorted remaining preset selected. A preset without an id is sent as id 0.
        /// </summary>
        public async Task OnDeletePreset(Preset preset)
        {
            var deleted = await FilterRest.DeletePreset(preset.Id.GetValueOrDefault());
            if (deleted)
            {
                Presets.RemoveBy(p => p.Id == preset.Id);
                await SetFirstSelected();
            }
            StateHasChanged();
        }

        /// <summary>
        /// Creates a preset from the user's projects and stops when there are none. The base preset
        /// starts with the first project and is saved. The saved copy gets every user project as
        /// Project filter options, plus the ProjectChanged callback, and is then added and
        /// selected.
        /// </summary>
        public async Task OnCreatePreset(string presetName)
        {
            LoadingService.Show();
            var projects = await FilterRest.GetUserProjects();
            if (projects.Count == 0)
            {
                // Hidden here because this path returns before the final Hide.
                LoadingService.Hide();
                return;
            }
            var basePreset = filterManager.CreateBasePreset(presetName, projects.First());
            var presetFromSerever = await FilterRest.SaveIssuesPresets(basePreset);
            presetFromSerever.UpdateFilterAll(filterManager.Project, projects);
            presetFromSerever.SetFilterOnChangeFunc(filterManager.Project, e => ProjectChanged());
            Presets.Add(presetFromSerever);
            await SetSelected(presetFromSerever);

            StateHasChanged();
            LoadingService.Hide();
        }

        /// <summary>
        /// Requests the tasks that match the selected preset, optionally limited to the given
        /// changed ids. With no selected project it returns an empty list and makes no request. It
        /// shows the loader and leaves hiding it to the caller.
        /// </summary>
        private async Task<List<TaskDTO>> GetTasks(List<int> changedTasks = null)
        {
            if (selectedProject == null)
            {
                return new List<TaskDTO>();
            }
            LoadingService.Show();
            var request = new GetTasksByPresetREQM
            {
                Preset = selectedPreset,
                ChangedTasks = changedTasks
            };
            return await FilterRest.GetIssuesTasksByPreset(request);
        }

        /// <summary>
        /// Replaces Tasks with the full result for the selected preset. With no project selected,
        /// Tasks is left as it was.
        /// </summary>
        private async Task SyncTasks()
        {
            if (selectedProject == null)
            {
                return;
            }
            LoadingService.Show();
            Tasks = await GetTasks(null);
            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Sends the preset's new name. On success it puts the edited object into the list and
        /// selects it, which reloads tasks.
        /// </summary>
        public async Task UpdateName(Preset preset)
        {
            var isUpdated = await FilterRest.UpdatePresetName(preset.Id.GetValueOrDefault(), preset.Name);
            if (isUpdated)
            {
                this.Presets.ReplaceBy(p => p.Id == preset.Id, preset);
                await SetSelected(preset);
            }
            StateHasChanged();
        }

        public string OrderName { get; set; }
        public bool OrderDescending { get; set; }
        /// <summary>
        /// Holds an in-project number, not a task Id; 0 means no task is open.
        /// </summary>
        public int SelectedTask { get; set; } = 0;
        public int ProjectId { get; set; }
        public bool ViewSprintPopup { get; set; } = false;
        /// <summary>
        /// Opens the task modal for a task identified by project and in-project number. The page
        /// renders before and after OpenModal, so the popup state shows before the modal's work
        /// finishes. It needs taskModal, which the first render sets.
        /// </summary>
        public async Task ViewTask(int projectId, int idInProject)
        {
            SelectedTask = idInProject;
            ProjectId = projectId;
            ViewSprintPopup = true;
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
            await taskModal.OpenModal(SelectedTask, ProjectId);
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
        /// <summary>
        /// Removes every checked task with one request. A failure shows an error, but either way
        /// the selection is cleared and the list reloaded.
        /// </summary>
        public async Task Delete()
        {

            try
            {
                var req = new RemoveTasksREQM()
                {
                    IDS = new IDS(selectedTasks)
                };
                await TaskRest.RemoveTasks(req);
            }
            catch (Exception)
            {
                AlertService.ShowError("Not deleted", false);
            }
           
            selectedTasks.Clear();
            await SyncTasks();
            StateHasChanged();
        }
        /// <summary>
        /// Toggles selection of all rows by comparing counts only. If they differ, each listed task
        /// not yet checked is added; if they match, the selection is emptied. Example: 3 rows with
        /// 1 checked become 3 checked, and 3 checked become none.
        /// </summary>
        public async Task SelectAllTasks()
        {
            if (selectedTasks.Count != Tasks.Count)
            {
                foreach (var task in Tasks)
                {
                    if (!selectedTasks.Contains(task.Id))
                    {
                        selectedTasks.Add(task.Id);
                    }
                }
            }
            else
            {
                selectedTasks = new List<int>();
            }
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
        /// <summary>
        /// Resets the popup state. RemoveTaskPopup and UpdatePopupTask do the same, and none of
        /// them reloads Tasks.
        /// </summary>
        public async Task CloseTaskPopup()
        {
            SelectedTask = 0;
            ViewSprintPopup = false;
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
        public async Task RemoveTaskPopup()
        {
            SelectedTask = 0;
            ViewSprintPopup = false;
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
        public async Task UpdatePopupTask()
        {
            SelectedTask = 0;
            ViewSprintPopup = false;
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
        /// <summary>
        /// Toggles one task's checkbox by Id; a single click on the row calls it.
        /// </summary>
        public async Task SelectTask(int taskId)
        {
            if (selectedTasks.Contains(taskId))
            {
                selectedTasks.Remove(taskId);
                LastSelected = 0;
            }
            else
            {
                LastSelected = taskId;
                selectedTasks.Add(taskId);
            }
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        /// <summary>
        /// Ids of checked tasks. The toolbar compares its count with Tasks.Count to choose the
        /// header checkbox state.
        /// </summary>
        public List<int> selectedTasks = new List<int>();


        /// <summary>
        /// Maps a task's ChangedTasks entry to a row class. No entry gives an empty string, and any
        /// state other than Added or Deleted is drawn as updated-task.
        /// </summary>
        string GetChangedTaskClass(int taskId)
        {
            if(!ChangedTasks.ContainsKey(taskId))
            {
                return string.Empty;
            }
            var state = ChangedTasks[taskId];
            switch (state)
            {
                case NotificationState.Added:
                    return "added-task";
                case NotificationState.Deleted:
                    return "deleted-task";
                default:
                    return "updated-task";
            }
        }

        /// <summary>
        /// Maps the priority text to a CSS class by exact, case-sensitive comparison; any other
        /// value, including null, gives an empty string. The values are distinct, so at most one
        /// branch assigns. Example: Major gives major, while major gives an empty string.
        /// </summary>
        internal static string GetPriorityClass(TaskDTO task)
        {
            var priorityClass = string.Empty;
            if (task.Priority == "Normal")
            {
                priorityClass = "normal";
            }
            if (task.Priority == "No Fix Planned")
            {
                priorityClass = "no-fix-planned";
            }
            if (task.Priority == "Show-stopper")
            {
                priorityClass = "show-stopper";
            }
            if (task.Priority == "Critical")
            {
                priorityClass = "critical";
            }
            if (task.Priority == "Major")
            {
                priorityClass = "major";
            }
            if (task.Priority == "Minor")
            {
                priorityClass = "minor";
            }
            return priorityClass;
        }

        /// <summary>
        /// Same mapping as GetPriorityClass; this one is used for the priority cell and
        /// GetPriorityClass for the label inside it.
        /// </summary>
        internal static string GetPriorityCellClass(TaskDTO task)
        {
            var priorityClass = string.Empty;
            if (task.Priority == "Normal")
            {
                priorityClass = "normal";
            }
            if (task.Priority == "No Fix Planned")
            {
                priorityClass = "no-fix-planned";
            }
            if (task.Priority == "Show-stopper")
            {
                priorityClass = "show-stopper";
            }
            if (task.Priority == "Critical")
            {
                priorityClass = "critical";
            }
            if (task.Priority == "Major")
            {
                priorityClass = "major";
            }
            if (task.Priority == "Minor")
            {
                priorityClass = "minor";
            }
            return priorityClass;
        }

        /// <summary>
        /// Emits the style block, the task modal and the loader that wraps the rest of the page.
        /// Blazor uses the fixed sequence numbers to match output between renders, so each call
        /// site must keep its own constant number; numbering continues through the helper methods.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, TaskTableStyles);

            builder.OpenComponent<TaskModal>(1);
            // The handlers are wrapped as Action, so the Task they return is not awaited; each
            // handler re-renders itself through InvokeAsync.
            builder.AddAttribute(2, "OnSaveAction", new Action<Models.FullTaskVM>(e => UpdatePopupTask()));
            builder.AddAttribute(3, "OnSaveAndCloseAction", new Action<Models.FullTaskVM>(e => UpdatePopupTask()));
            builder.AddAttribute(4, "OnDeleteAction", new Action<int>(e => RemoveTaskPopup()));
            builder.AddAttribute(5, "MenuItems", (object)menuItemsModel);
            // The capture runs when the modal renders; ViewTask depends on it.
            builder.AddComponentReferenceCapture(6, value => taskModal = (TaskModal)value);
            builder.CloseComponent();

            builder.OpenComponent<GlobalLoader>(7);
            builder.AddAttribute(8, "style", (object)"top:5.5rem");
            // Page content is passed as ChildContent so that the loader wraps it.
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildPageContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Lays out the header, the presets bar and the toolbar, then the task table only while a
        /// preset is selected.
        /// </summary>
        private void BuildPageContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "container-fluid");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "row");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "col");
            builder.OpenComponent<DefaultHeader>(16);
            // The header hands back a new menu model, which reaches the modal on the next render.
            builder.AddAttribute(17, "OnMenuItemsChanged", new Action<MenuItemsModel>(m =>
            {
                menuItemsModel = m;
                StateHasChanged();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n        \r\n        ");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "row mb-3");
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "col");
            builder.OpenComponent<PresetsView>(23);
            builder.AddAttribute(24, "Presets", (object)Presets);
            // These Action wrappers start the async handlers without awaiting them; each handler
            // calls StateHasChanged itself when it finishes.
            builder.AddAttribute(25, "OnPresetCreate", new Action<string>(e => OnCreatePreset(e)));
            builder.AddAttribute(26, "OnPresetDelete", new Action<Preset>(e => OnDeletePreset(e)));
            // Whatever preset the event carries, tasks are reloaded for the currently selected
            // preset.
            builder.AddAttribute(27, "OnChangeLoad", new Action<Preset>(e => SyncTasks()));
            builder.AddAttribute(28, "OnFilterClick", new Action<FilterType>(e => TaskSyncFilterAllOptions(e)));
            builder.AddAttribute(29, "OnSavePreset", new Action<Preset>(e => SavePresets(e, true)));
            builder.AddAttribute(30, "OnPresetSelect", new Action<Preset>(e => SetSelected(e)));
            // The drop event carries the preset and its new position as a tuple.
            builder.AddAttribute(31, "OnDropPreset", new Action<(Preset, int)>(e => OnDropPreset(e.Item1, e.Item2)));
            builder.AddAttribute(32, "OnPresetEdit", new Action<Preset>(e => UpdateName(e)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(33, "\r\n        ");

            BuildToolbar(builder);

            if (selectedPreset != null)
            {
                builder.OpenElement(65, "div");
                builder.AddAttribute(66, "class", "row");
                builder.OpenElement(67, "div");
                builder.AddAttribute(68, "class", "col");
                builder.AddAttribute(69, "style", "height:75vh;overflow-y:auto");
                builder.OpenComponent<Table<TaskDTO>>(70);
                builder.AddAttribute(71, "Items", (object)Tasks);
                builder.AddAttribute(72, "Columns", (object)TasksColumns);
                // BuildTaskRow draws each row; its sequence numbers belong to its own fragment.
                builder.AddAttribute(73, "RowTemplate", (RenderFragment<TaskDTO>)BuildTaskRow);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Draws the select-all checkbox, the delete button, the match count and the Excel export
        /// button.
        /// </summary>
        private void BuildToolbar(RenderTreeBuilder builder)
        {
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "row");
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "col");

            // Three states: true when the counts are equal, null when some tasks are checked,
            // false when none are. Equal counts also hold when both are 0, so an empty list shows
            // as checked. Example: 5 rows with 2 checked give null.
            bool? allSelected = false;
            if (selectedTasks.Count == Tasks.Count)
            {
                allSelected = true;
            }
            else if (selectedTasks.Count > 0)
            {
                allSelected = null;
            }

            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "d-flex justify-content-between");

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "d-flex align-items-center");
            builder.AddAttribute(42, "style", "margin-left:0.7rem");
            builder.OpenComponent<CustomInputNullCheckbox>(43);
            builder.AddAttribute(44, "Value", (object)allSelected);
            builder.AddAttribute(45, "OnChange", new Action<bool?>(e => SelectAllTasks()));
            builder.CloseComponent();
            builder.AddMarkupContent(46, "\r\n                        ");

            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "position-relative task_toolbar ml-2");
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "task_tool");
            // Acts on selectedTasks at once, through Delete.
            builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Delete));
            builder.AddMarkupContent(52, "<svg style=\"margin-bottom: 4px;\"><path d=\"M10.86 13.27a.4.4 0 0 1-.39.33H5.53a.4.4 0 0 1-.39-.29L3.87 5H2.46l1.3 8.53A1.8 1.8 0 0 0 5.53 15h4.94a1.8 1.8 0 0 0 1.77-1.47L13.54 5h-1.41zM13.1 2.2H11A1.39 1.39 0 0 0 9.61 1H6.39A1.39 1.39 0 0 0 5 2.2H2.9a.9.9 0 0 0-.9.9V4h12v-.9a.9.9 0 0 0-.9-.9z\"></path></svg>");
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n                            ");
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "d-flex align-items-xl-end p-2");
            builder.AddMarkupContent(56, "\r\n                                Matches ");
            builder.AddContent(57, Tasks.Count);
            builder.AddMarkupContent(58, " issues\r\n                            ");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(59, "\r\n                    \r\n                    ");

            builder.OpenElement(60, "div");
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "btn btn-d btn-d-white");
            builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // Exports the rows currently held in Tasks, so the file matches the table.
                await JSInteropService.ExportReportToExcel(Tasks);
            }));
            builder.AddMarkupContent(64, "\r\n                            Export to excel\r\n                        ");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Returns the fragment for one table row. A single click toggles the task's checkbox, a
        /// double click opens it in the modal, and the row class adds the change highlight from
        /// ChangedTasks.
        /// </summary>
        private RenderFragment BuildTaskRow(TaskDTO task)
        {
            return builder =>
            {
                builder.OpenElement(74, "tr");
                builder.AddAttribute(75, "class", "tr-hover-d  position-relative tr-task " + GetChangedTaskClass(task.Id));
                builder.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectTask(task.Id)));
                builder.AddAttribute(77, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ViewTask(task.ProjectId, task.IdInProject)));

                builder.OpenElement(78, "td");
                builder.AddAttribute(79, "class", "td-task-center");
                // A checked row shows only its checkbox. An unchecked row shows the priority
                // letter, and the TaskTableStyles rules swap it for the hidden checkbox on hover.
                if (selectedTasks.Contains(task.Id))
                {
                    builder.OpenComponent<CustomInputCheckbox>(80);
                    builder.AddAttribute(81, "Value", (object)selectedTasks.Contains(task.Id));
                    builder.AddAttribute(82, "Readonly", (object)true);
                    builder.CloseComponent();
                }
                else
                {
                    builder.OpenElement(83, "div");
                    // The raw priority text becomes part of the class list, so a multi-word value
                    // such as No Fix Planned adds three classes.
                    builder.AddAttribute(84, "class", "priority " + task.Priority + " tr-priority");
                    // Indexes the first character, so Priority must be non-empty here.
                    builder.AddContent(85, task.Priority[0]);
                    builder.CloseElement();
                    builder.AddMarkupContent(86, "\r\n                                        ");
                    builder.OpenComponent<CustomInputCheckbox>(87);
                    builder.AddAttribute(88, "class", (object)"tr-checkbox");
                    builder.AddAttribute(89, "Value", (object)selectedTasks.Contains(task.Id));
                    builder.AddAttribute(90, "Readonly", (object)true);
                    builder.CloseComponent();
                }
                builder.CloseElement();
                builder.AddMarkupContent(91, "\r\n                                ");

                builder.OpenElement(92, "td");
                builder.AddAttribute(93, "class", GetPriorityCellClass(task));
                builder.OpenElement(94, "div");
                builder.AddAttribute(95, "class", "position-relative d-flex");
                builder.OpenElement(96, "div");
                // Places the link and title absolutely over the cell; the priority label below is
                // pushed down by its top margin.
                builder.AddAttribute(97, "style", "position: absolute; top: 0;text-wrap:nowrap; left: 0; width: 100%; ; z-index: 1;");
                builder.OpenElement(98, "a");
                // Opens the task's own page in a new tab. The link text joins project name and
                // in-project number, e.g. ABC and 12 show ABC-12.
                builder.AddAttribute(99, "href", "/ViewTask/" + task.ProjectId.ToString() + "/" + task.IdInProject.ToString() + "/Issues");
                builder.AddAttribute(100, "target", "_blank");
                builder.AddContent(101, task.ProjectName);
                builder.AddContent(102, "-");
                builder.AddContent(103, task.IdInProject);
                builder.CloseElement();
                builder.AddMarkupContent(104, "\r\n                                           ");
                builder.OpenElement(105, "span");
                builder.AddAttribute(106, "style", "color:initial");
                builder.AddContent(107, task.Title);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(108, "\r\n\r\n                                        ");
                builder.OpenElement(109, "div");
                builder.AddAttribute(110, "class", GetPriorityClass(task));
                builder.AddAttribute(111, "style", "position: relative; z-index: 0;margin-top:25px");
                builder.AddContent(112, task.Priority);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(113, "\r\n\r\n                                ");

                builder.OpenElement(114, "td");
                builder.AddAttribute(115, "class", "td-task");
                builder.AddContent(116, task.State);
                builder.CloseElement();
                builder.AddMarkupContent(117, "\r\n                                ");
                builder.OpenElement(118, "td");
                builder.AddAttribute(119, "class", "td-task");
                builder.AddContent(120, task.Type);
                builder.CloseElement();
                builder.AddMarkupContent(121, "\r\n                                ");
                builder.OpenElement(122, "td");
                builder.AddAttribute(123, "class", "td-task");
                builder.AddContent(124, task.Module);
                builder.CloseElement();
                builder.AddMarkupContent(125, "\r\n                                ");
                builder.OpenElement(126, "td");
                builder.AddAttribute(127, "class", "td-task");
                builder.AddContent(128, task.Version);
                builder.CloseElement();
                builder.AddMarkupContent(129, "\r\n                                ");
                builder.OpenElement(130, "td");
                builder.AddAttribute(131, "class", "td-task");
                builder.AddContent(132, task.RequestedByCustomer);
                builder.CloseElement();
                builder.AddMarkupContent(133, "\r\n                                ");
                builder.OpenElement(134, "td");
                builder.AddAttribute(135, "class", "td-task");
                builder.AddContent(136, task.Submitter);
                builder.CloseElement();
                builder.AddMarkupContent(137, "\r\n                                ");
                builder.OpenElement(138, "td");
                builder.AddAttribute(139, "class", "td-task");
                builder.AddContent(140, task.Fixer);
                builder.CloseElement();
                builder.AddMarkupContent(141, "\r\n                                ");
                builder.OpenElement(142, "td");
                builder.AddAttribute(143, "class", "td-task");
                builder.AddContent(144, task.Tester);
                builder.CloseElement();
                builder.AddMarkupContent(145, "\r\n                                ");
                builder.OpenElement(146, "td");
                builder.AddAttribute(147, "class", "td-task");
                builder.AddContent(148, task.Resolution);
                builder.CloseElement();

                // Approved is compared with true, so a null Approved still shows the badge when
                // approval is needed.
                if (task.IsApprovalNeeded == true && task.Approved != true)
                {
                    builder.AddMarkupContent(149, "<div class=\"approve-need\"><div class=\"approve-text\">\r\n                                            Approval pending\r\n                                        </div></div>");
                }
                // IsPricingNeeded is numeric, and only the value 1 shows the badge.
                if (task.IsPricingNeeded == 1)
                {
                    builder.AddMarkupContent(150, "<div class=\"approve-need pricing-needed\"><div class=\"approve-text\">\r\n                                            Pricing needed\r\n                                        </div></div>");
                }

                builder.CloseElement();
            };
        }


    }
}
