/*
 * Code-behind for a Blazor component that shows sprint tasks against a list of states, with an
 * optional backlog. The parent passes in tasks, states and callbacks. Drop handlers turn the
 * dragged task's JSON text back into an object and hand it, with the target state if there is one,
 * to the parent's callback. Selecting a task stores it, tells the parent and asks for a re-render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Text.Json;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;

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

        /// <summary>
        /// System.Text.Json uses default, case-sensitive options here; if OnDropTask is unset, the
        /// drop does nothing.
        /// </summary>
        public void OnDrop(string taskJson, State state)
        {
            var task = JsonSerializer.Deserialize<SprintTaskDTO>(taskJson);
            OnDropTask?.Invoke(task, state);
        }

        /// <summary>
        /// Same as OnDrop but without a target state, for drops onto the backlog.
        /// </summary>
        public void OnDropBackLog(string taskJson)
        {
            var task = JsonSerializer.Deserialize<SprintTaskDTO>(taskJson);
            OnDropBackLogTask?.Invoke(task);
        }

        private void SelectTask(SprintTaskDTO task)
        {
            SelectedTask = task;
            OnSelectedTaskChanged?.Invoke(task);
            // Requests a re-render so the markup reflects the new SelectedTask.
            StateHasChanged();
        }

        #region [ --- Services --- ]
        #endregion

        #region [ --- REST Communications --- ] 
        #endregion

        #region [ --- Session Control --- ]
        #endregion

        /// <summary>
        /// Defaults to true, so creating stays allowed unless the parent passes false.
        /// </summary>
        [Parameter]
        public bool IsUserCanCreate { get; set; } = true;

    }
}
