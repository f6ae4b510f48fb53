/*
 * Backs a modal that lists an install package's tasks, filtered by selected modules, subsystems
 * and a criteria string. OpenModal loads the project's module and subsystem lists, preselects the
 * ids it was given, fetches the tasks, then marks the modal open. SyncTasks rebuilds the request
 * from the current selections and replaces the task list. ClickOutside reloads tasks only when a
 * filter has been opened.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using TaskManager.API.Client.Features;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.Models.Versions;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.REQMs.VersionsREQMs;

namespace TaskManager.API.Client.Components.ParticialView
{
    public partial class VersionTasksModal
    {
        /// <summary>
        /// Set by OpenModal and sent to the server as MainVersionId in SyncTasks.
        /// </summary>
        public int InstallPackageId { get; set; }
        public bool _isModalOpened { get; set; }
        public List<IdNameDTO> _selectedModules { get; set; } = new();

        public List<IdNameDTO> _selectedSubsystems { get; set; } = new ();

        public List<IdNameDTO> _modules { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> _subSystems { get; set; } = new List<IdNameDTO>();

        public List<InstallPackageTaskVM> _tasks { get; set; } = new List<InstallPackageTaskVM>();
        public string _criteria { get; set; }
        
        private List<bool> FiltersStates { get; set; } = new List<bool>();
        /// <summary>
        /// An empty FiltersStates gives false, so ClickOutside then skips reloading.
        /// </summary>
        private bool IsAnyFilterWasOpened => FiltersStates.Any(f => f);

        
        /// <summary>
        /// A null modules or subSystems list selects nothing. Both lists must be loaded before
        /// selection, and selection must happen before SyncTasks builds its request.
        /// </summary>
        public async Task OpenModal(InstallPackageVM installPackageVM,List<int> modules =null, List<int> subSystems = null)
        {
            LoadingService.Show();

            InstallPackageId = installPackageVM.InstallPackageId;
            await SyncModules(installPackageVM.ProjectId);
            await SyncSubSystems(installPackageVM.ProjectId);
            _selectedModules.Clear();
            _selectedSubsystems.Clear();
            // Only ids found in the loaded list are kept: modules [3, 9] against loaded ids 3 and
            // 5 selects just 3.
            _selectedModules.AddRange(_modules.Where(m => modules != null && modules.Contains(m.Id)));
            _selectedSubsystems.AddRange(_subSystems.Where(m => subSystems != null && subSystems.Contains(m.Id)));
            

            await SyncTasks();
       
            LoadingService.Hide();

            _isModalOpened = true;
            StateHasChanged();

        }
        /// <summary>
        /// Caches per project under "{projectId}Modules", so project 7 uses "7Modules". An empty
        /// list, cached or fetched, counts as missing and is fetched again next time.
        /// </summary>
        private async Task SyncModules(int projectId)
        {
            _modules = Resources.GetValueOrDefault($"{projectId}Modules") ?? new List<IdNameDTO>();
            if (_modules.Count != 0) return;

            var ids = new IDS(projectId);
            if (_modules.Count == 0)
            {
                _modules = await FilterRest.GetIssuesModules(ids);
            }
            
            Resources[$"{projectId}Modules"] = _modules;
            StateHasChanged();

        }
        /// <summary>
        /// Same caching as SyncModules, with the key suffix "Customers", e.g. "7Customers".
        /// </summary>
        private async Task SyncSubSystems(int projectId)
        {
            _subSystems = Resources.GetValueOrDefault($"{projectId}Customers") ?? new List<IdNameDTO>();
            if (_subSystems.Count != 0) return;

            var ids = new IDS(projectId);
            if (_subSystems.Count == 0)
            {
                _subSystems = await FilterRest.GetAgileSubsystems(ids);
            }

            Resources[$"{projectId}Customers"] = _subSystems;
            StateHasChanged();
        }

        /// <summary>
        /// Maps a project-keyed name to its module or subsystem list. It lives as long as this
        /// component instance.
        /// </summary>
        private Dictionary<string, List<IdNameDTO>> Resources = new();

        private void ClearOtherResources()
        {
            _selectedSubsystems.Clear();
            _selectedModules.Clear();
        }
        private async Task ClickOutside()
        {
            // Waits 100 ms before reading the filter flags.
            await Task.Delay(100);

            if (IsAnyFilterWasOpened)
            {
                await SyncTasks();
            }
        }
        public async Task SyncTasks()
        {
            // _criteria may still be null here if nothing was typed.
            var reqm = new GetInstallPackageTasksREQM
            {
                Modules = _selectedModules.ToIds(),
                SubSystems = _selectedSubsystems.ToIds(),
                MainVersionId = InstallPackageId,
                Criteria = _criteria
            };

            _tasks = await VersionREST.GetInstallPackageTasks(reqm);
            StateHasChanged();
        }
    }
}
