using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Text.Json;
using TaskManager.API.Client.Components.Template;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filter;
using TaskManager.API.Shared.Infrastructure;
using TaskManager.API.Shared.Interfaces;
using static TaskManager.API.Client.Constants.Routes;

namespace TaskManager.API.Client.Components.ParticialView
{
    public partial class AgileTasksView
    {



        [Parameter]
        public List<SprintTaskDTO> Tasks { get; set; } = new List<SprintTaskDTO>();

        [Parameter]
        public List<State> States { get; set; } = new List<State>();

        [Parameter]
        public bool ShowBacklog { get; set; }

        [Parameter]
        public Action<State> OnTaskAdd { get; set; }

        [Parameter]
        public Action<SprintTaskDTO> OnTaskDbClick { get; set; }

        [Parameter]
        public Action<SprintTaskDTO, State> OnDropTask { get; set; }

        [Parameter]
        public Action<SprintTaskDTO> OnDropBackLogTask { get; set; }


        private SprintTaskDTO SelectedTask { get; set; }

        [Parameter]
        public Action<SprintTaskDTO>? OnSelectedTaskChanged { get; set; }

        [Parameter]
        public Dictionary<int, NotificationState> ChangedTasks { get; set; } = new Dictionary<int, NotificationState>();

        public void OnDrop(string taskJson, State state)
        {
            var task = JsonSerializer.Deserialize<SprintTaskDTO>(taskJson);
            OnDropTask?.Invoke(task, state);
        }

        public void OnDropBackLog(string taskJson)
        {
            var task = JsonSerializer.Deserialize<SprintTaskDTO>(taskJson);
            OnDropBackLogTask?.Invoke(task);
        }

        private void SelectTask(SprintTaskDTO task)
        {
            SelectedTask = task;
            OnSelectedTaskChanged?.Invoke(task);
            StateHasChanged();
        }

        #region [ --- Services --- ]
        [Inject] private EncryptionService EncryptionService { get; set; }
        [Inject] private VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject] private NavigationService NavigationService { get; set; }
        [Inject] private LoadingService LoadingService { get; set; }
        #endregion

        #region [ --- REST Communications --- ] 
        [Inject] private IVersionREST VersionREST { get; set; }
        [Inject] private IGoogleRest GoogleRest { get; set; }
        [Inject] private IProjectRest ProjectRest { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        [Inject] private LocalStorageService LocalStorageService { get; set; }

        [Inject] private ITaskRest TaskRest { get; set; }

        [Inject] private IFilterRest FilterRest { get; set; }

        [Inject] private IJSInteropService JSInteropService { get; set; }
        [Inject] private AlertService AlertService { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }

        [Inject] private ITaskExcelService TaskExcelService { get; set; }
        #endregion

        #region [ --- Session Control --- ]
        [Inject] private IFileRest FileRest { get; set; }
        [Inject] private IUserRest UserRest { get; set; }
        [Inject] private IModuleDocumentRest ModuleDocumentRest { get; set; }
        #endregion

        [Inject] private IJSRuntime JSRunTime { get; set; }


        [Parameter]
        public bool IsUserCanCreate { get; set; } = true;

    }
}
