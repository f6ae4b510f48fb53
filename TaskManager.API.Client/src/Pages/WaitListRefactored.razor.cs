/*
 * Runs an inbox page that lists wait-list tasks filtered by a preset the user picks. On first
 * render it loads presets from FilterRest, fills the Projects filter's option list and then
 * fetches tasks for the selected preset. Creating, saving, renaming, deleting or picking a preset
 * goes through SetSelected, which clears the task selection, refetches tasks and reloads project
 * options. Filter option lists are cached per preset and filter in filtersOptions, and a change to
 * the Projects filter empties that cache and clears every other shown filter's selection.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Components.Forms;
using TaskManager.API.Client.Components.Inputs.Checkbox;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Features;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;
using TaskManager.API.Shared.Infrastructure;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Client.Pages
{
    [Layout(typeof(Shared.EmptyLayout))]
    [Microsoft.AspNetCore.Components.Route("/Inbox")]
    public partial class WaitListRefactored
    {



        public List<WaitListTaskDto> Tasks = new();
        public List<TableColumnInfo<WaitListTaskDto>> TasksColumns = new();
        public List<Preset> Presets { get; set; } = new();

        public Dictionary<int, NotificationState> ChangedTasks = new();
        public WaitListFilterManager filterManager = new();

        public int LastSelected = 0;

        public TaskModal taskModal;
        public bool isInboxVisible = true;
        public bool isMeetingVisible = true;
        public bool isReportingVisible = true;
        public MenuItemsModel menuItemsModel = new MenuItemsModel();




        /// <summary>
        /// Worked out on each read from the IsSelected flags, giving the first flagged preset or
        /// null. SetSelected clears every flag before setting one.
        /// </summary>
        public Preset selectedPreset
        {
            get { return Presets.FirstOrDefault(p => p.IsSelected); }
        }

        /// <summary>
        /// Option lists cached by preset id followed by filter name, so preset 7 with a filter
        /// named Modules uses the key "7Modules". ProjectChanged clears the whole cache because
        /// most of these lists depend on the chosen projects.
        /// </summary>
        Dictionary<string, List<IdNameDTO>> filtersOptions = new();

        /// <summary>
        /// Ids of the projects chosen in the selected preset's Projects filter. This is an empty
        /// list, never null, when no preset is selected, and callers treat empty as nothing chosen.
        /// </summary>
        public List<int> selectedProjects
        {
            get
            {
                return selectedPreset?.GetFilterValues<IdNameDTO>(filterManager.Projects).Select(s => s.Id).ToList() ?? new();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Presets must load first, because TaskSyncFilterAllOptions and SyncTasks both
                // read selectedPreset and return early or empty without one.
                await SyncPresets();
                await TaskSyncFilterAllOptions(filterManager.Projects);
                await SyncTasks();

            }
            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Presets without an Id are ignored. The preset is moved to position sort and the index it
        /// then holds is sent to the server. If the server reports no change, an error is shown and
        /// the local order is kept without a rerender.
        /// </summary>
        public async Task OnDropPreset(Preset preset, int sort)
        {
            if (!preset.Id.HasValue)
            {
                return;
            }

            Presets.RemoveBy(p => p.Id == preset.Id);
            Presets.Insert(sort, preset);

            var index = Presets.IndexOf(preset);

            var isChanged = await FilterRest.UpdatePresetSort(preset.Id.Value, index);
            if (!isChanged)
            {
                AlertService.ShowError("Not changed", false);
                return;
            }

            this.StateHasChanged();
        }

        /// <summary>
        /// Replaces the preset list from the server and attaches a change handler to each preset's
        /// shown Projects filter, so that editing projects runs ProjectChanged. Other filters get
        /// no handler.
        /// </summary>
        private async Task SyncPresets()
        {
            this.Presets = await FilterRest.GetWaitListPresets();
            foreach (var preset in Presets)
            {
                foreach (var filter in preset.GetShowed())
                {
                    if (filter.FilterType.Equals(filterManager.Projects))
                    {
                        preset.SetFilterOnChangeFunc(filter.FilterType, (PresetFilter e) => { ProjectChanged(); });
                    }
                }
            }
            this.StateHasChanged();
        }

        /// <summary>
        /// Does nothing when no preset is selected. A null result from GetOptionsByType becomes an
        /// empty list, so the preset always receives a list.
        /// </summary>
        private async Task TaskSyncFilterAllOptions(FilterType filterType)
        {
            if (selectedPreset == null)
            {
                return;
            }

            var filters = await GetOptionsByType(filterType) ?? new();

            selectedPreset.UpdateFilterAll(filterType, filters);
            this.StateHasChanged();
        }

        /// <summary>
        /// The remaining shown filters are reset to an empty selection, because their options came
        /// from the previous project set.
        /// </summary>
        private async Task ProjectChanged()
        {
            filtersOptions.Clear();

            foreach (var filter in selectedPreset.GetShowed())
            {
                if (!filter.FilterType.Equals(filterManager.Projects))
                {
                    selectedPreset.UpdateFilterSelected(filter.FilterType, new List<IdNameDTO>().ToArray());
                }
            }
            this.StateHasChanged();
        }
        /// <summary>
        /// With no projects chosen, only the Projects filter gets options (the user's projects,
        /// fetched without caching) and any other filter gets null. Otherwise a cached list is
        /// returned if one exists. On a miss, Modules, CommentSubmitters and TargetVersions are
        /// fetched with the project ids as JSON, while States and Types are fetched without them. A
        /// filter that matches no branch returns null and is not cached.
        /// </summary>
        private async Task<List<IdNameDTO>> GetOptionsByType(FilterType filter)
        {
            if (selectedProjects.Count == 0 && filter.Equals(filterManager.Projects))
            {
                return await FilterRest.GetUserProjects();
            }

            if (selectedProjects.Count == 0)
            {
                return null;
            }


            var projectIds = DomainInfo.GetJsonList(selectedProjects);
            string key = $"{selectedPreset.Id}{filter.Name}";

            if (filtersOptions.ContainsKey(key))
            {
                return filtersOptions[key];
            }

            // The loading indicator is shown only on a cache miss and hidden before returning.
            LoadingService.Show();
            List<IdNameDTO> options = null;

            if (filter.Equals(filterManager.Modules))
            {
                options = await FilterRest.GetWaitListModules(projectIds);
            }
            else if (filter.Equals(filterManager.States))
            {
                options = await FilterRest.GetWaitListStates();
            }
            else if (filter.Equals(filterManager.Types))
            {
                options = await FilterRest.GetWaitListTypes();
            }

            if (filter.Equals(filterManager.CommentSubmitters))
            {
                options = await FilterRest.GetWaitListCommentSubmitters(projectIds);
            }
            else if (filter.Equals(filterManager.TargetVersions))
            {
                options = await FilterRest.GetWaitListTargetVersions(projectIds);
            }
            else if (filter.Equals(filterManager.Projects))
            {
                options = await FilterRest.GetUserProjects();
            }

            if (options != null)
            {
                filtersOptions[key] = options;
            }

            LoadingService.Hide();
            return options;

        }

        /// <summary>
        /// The object the server returns replaces the local entry with the same Id. It needs the
        /// Projects handler reattached before it is selected, and selecting it refetches tasks and
        /// options.
        /// </summary>
        public async Task SavePresets(Preset preset, bool syncFilters = true)
        {
            LoadingService.Show();

            var savedPreset = await FilterRest.SaveWaitListPreset(preset);
            savedPreset.SetFilterOnChangeFunc(filterManager.Projects, (PresetFilter e) => { ProjectChanged(); });

            Presets.ReplaceBy(r => r.Id == savedPreset.Id, savedPreset);
            await SetSelected(savedPreset);

            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Keeps exactly one preset flagged. It clears the task selection because those ids belong
        /// to the old task list, then fetches tasks before reloading project options.
        /// </summary>
        private async Task SetSelected(Preset preset)
        {
            LoadingService.Show();
            Presets.ForEach(a => a.IsSelected = false);
            preset.IsSelected = true;

            selectedTasks.Clear();
            await SyncTasks();
            await TaskSyncFilterAllOptions(filterManager.Projects);

            LoadingService.Hide();
            StateHasChanged();
        }

        /// <summary>
        /// Picks the preset with the lowest Sort value, not the first in list order. With no
        /// presets left it returns and nothing stays selected.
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
        /// A preset without an Id is sent as 0. The preset is removed locally and another one
        /// selected only when the server confirms the delete.
        /// </summary>
        public async Task OnDeletePreset(Preset preset)
        {
            var isDeleted = await FilterRest.DeletePreset(preset.Id.GetValueOrDefault());

            if (isDeleted)
            {
                Presets.RemoveBy(p => p.Id == preset.Id);
                await SetFirstSelected();
            }
            StateHasChanged();
        }

        /// <summary>
        /// Seeds the new preset with all of the user's projects and creates nothing if the user has
        /// none. After the save, the Projects filter's full option list is filled from the same
        /// fetched projects, the handler is attached, and the preset is appended and selected.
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
            var basePreset = filterManager.CreateBasePreset(presetName, projects);
            var selected = await FilterRest.SaveWaitListPreset(basePreset);
            selected.UpdateFilterAll(filterManager.Projects, projects);
            selected.SetFilterOnChangeFunc(filterManager.Projects, (PresetFilter e) => { ProjectChanged(); });
            Presets.Add(selected);
            await SetSelected(selected);
            StateHasChanged();
            LoadingService.Hide();
        }

        private async Task<List<WaitListTaskDto>> GetTasks(List<int> changedTasks = null)
        {
            // Skips the server call and returns an empty list when no projects are chosen.
            if (selectedProjects.Count == 0)
            {
                return new();
            }
            LoadingService.Show();
            // The request carries the whole selected preset. changedTasks stays null when called
            // from SyncTasks.
            GetTasksByPresetREQM request = new GetTasksByPresetREQM()
            {
                ChangedTasks = changedTasks,
                Preset = selectedPreset,
            };
            LoadingService.Hide();
            return await FilterRest.GetWaitListTasksByPreset(request);
        }
        private async Task SyncTasks()
        {
            this.Tasks = await GetTasks();
            StateHasChanged();
        }

        /// <summary>
        /// On success the renamed preset replaces the entry with the same Id and is reselected,
        /// which also refetches tasks.
        /// </summary>
        public async Task UpdateName(Preset preset)
        {
            var answer = await FilterRest.UpdatePresetName(preset.Id.GetValueOrDefault(), preset.Name);
            if (answer)
            {
                Presets.ReplaceBy(p => p.Id == preset.Id, preset);
                await SetSelected(preset);
            }
            this.StateHasChanged();
        }

        public string OrderName { get; set; }
        public bool OrderDescending { get; set; }

        public int SelectedTask { get; set; }

        public int ProjectId { get; set; }

        public bool ViewSprintPopup { get; set; } = false;

        /// <summary>
        /// Renders once so the popup state takes effect before the modal opens, then renders again
        /// after OpenModal completes. InvokeAsync runs StateHasChanged on the component's renderer
        /// context.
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

        public List<int> selectedTasks = new();

        /// <summary>
        /// selectedTasks holds CommentId values, so tasks are matched by comment id. After the
        /// reset the selection is cleared and the list refetched.
        /// </summary>
        public async Task ResetReplyComments()
        {
            LoadingService.Show();
            IEnumerable<WaitListTaskDto> tasksToReset = this.Tasks.Where(task => selectedTasks.Contains(task.CommentId));
            await this.TaskRest.ResetReplyComments(tasksToReset.ToList());
            selectedTasks.Clear();
            await SyncTasks();
            LoadingService.Hide();
        }

        /// <summary>
        /// Compares counts only: with 3 of 5 tasks selected it selects all 5 comment ids, and with
        /// 5 of 5 it clears the selection.
        /// </summary>
        public void SelectAllTasks()
        {
            if (selectedTasks.Count == this.Tasks.Count)
            {
                selectedTasks = new List<int>();
            }
            else
            {
                selectedTasks = this.Tasks.Select(t => t.CommentId).ToList();
            }
            this.StateHasChanged();
        }

        /// <summary>
        /// Clears the popup state. A SelectedTask of 0 means no task is shown, and RemoveTaskPopup
        /// and UpdatePopupTask do the same.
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
        /// Toggles one id in selectedTasks, which the other methods compare against CommentId
        /// values. LastSelected holds the most recently added id and drops to 0 after a removal.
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
    }
}
