/*
 * Shows a modal in which the user picks one task of a project, narrowed by project, modules,
 * customers and search text, and hands the pick to the parent through OnAttachClick. OpenModal is
 * the entry point: it loads projects, chooses a project, loads that project's modules and
 * customers (cached per project in Resources), preselects filters, fetches tasks and only then
 * makes the modal visible. The render tree is built by hand: BuildRenderTree wraps RenderBody in
 * CustomModal, and RenderBody holds RenderFilters, a search input and a virtualized table of
 * RenderTaskRow rows. Filter and search changes refetch tasks through SyncTasks, while the Attach
 * button and the row's delete icon report the task or null and close the modal.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Components.Forms;
using TaskManager.API.Client.Components.Inputs;
using TaskManager.API.Client.Components.Modals;
using TaskManager.API.Client.Features;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models.Activities;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Client.Components.ParticialView
{
    public class AttachTaskModal: ComponentBase
    {
        [Inject] private EncryptionService EncryptionService { get; set; }
        [Inject] private VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject] private NavigationService NavigationService { get; set; }
        [Inject] private LoadingService LoadingService { get; set; }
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
        [Inject] private IFileRest FileRest { get; set; }
        [Inject] private IUserRest UserRest { get; set; }
        [Inject] private IModuleDocumentRest ModuleDocumentRest { get; set; }
        /// <summary>
        /// Resolves IJSRuntime a second time, under a name that differs from JSRuntime only in
        /// letter case; both properties receive the same registered service.
        /// </summary>
        [Inject] private IJSRuntime JSRunTime { get; set; }

        /// <summary>
        /// Called synchronously before the modal closes, with the selected task from the Attach
        /// button or with null from the delete icon; when no handler is set, those actions only
        /// close the modal.
        /// </summary>
        [Parameter] public Action<AttachTaskRESM> OnAttachClick { get; set; }


        /// <summary>
        /// Becomes true only at the end of a successful OpenModal, and false on outside click,
        /// attach or detach.
        /// </summary>
        public bool _isModalOpened { get; set; }

        public List<IdNameDTO> _selectedModules { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> _selectedCustomers { get; set; } = new List<IdNameDTO>();

        public IdNameDTO _selectedProject { get; set; }

        public List<IdNameDTO> _projects { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> _modules { get; set; } = new List<IdNameDTO>();

        public List<IdNameDTO> _customers { get; set; } = new List<IdNameDTO>();

        public string _criteria { get; set; }

        public List<AttachTaskRESM> _tasks { get; set; } = new List<AttachTaskRESM>();

        public AttachTaskRESM selectedTask { get; set; }

        /// <summary>
        /// Open/closed reports from the filter dropdowns. The project dropdown resets the list to
        /// its own latest state, while the module and customer dropdowns append, so their reports
        /// pile up until the project dropdown reports again.
        /// </summary>
        private List<bool> FiltersStates { get; set; } = new List<bool>();

        /// <summary>
        /// Cache of per-project lists keyed by project id plus a suffix, e.g. project 7 gives
        /// "7Modules" and "7Customers"; the stored list is the same instance assigned to _modules
        /// or _customers.
        /// </summary>
        private Dictionary<string, List<IdNameDTO>> Resources = new Dictionary<string, List<IdNameDTO>>();

        private bool IsAnyFilterWasOpened => FiltersStates.Any(f => f);

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n    .tr-attach-modal{\r\n\r\n    }\r\n\r\n    .tr-attach-modal:hover .busket{\r\n        display:block;\r\n    }\r\n</style>\r\n");

            builder.OpenComponent<CustomModal>(1);
            builder.AddAttribute(2, "IsModalVisible", _isModalOpened);
            // Closing by an outside click hides the modal without calling OnAttachClick and keeps
            // the current selection for the next opening.
            builder.AddAttribute(3, "ClickOutsideAction", (Action)(() =>
            {
                _isModalOpened = false;
                StateHasChanged();
            }));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                modalBuilder.OpenComponent<CustomModalBody>(5);
                modalBuilder.AddAttribute(6, "ChildContent", (RenderFragment)RenderBody);
                modalBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column");

            builder.OpenComponent<OutsideContainer>(2);
            builder.AddAttribute(3, "class", "d-flex mb-3 ");
            builder.AddAttribute(4, "style", "width:max-content;");
            // Runs without awaiting; ClickOutside refetches tasks only if some filter dropdown
            // reported being open.
            builder.AddAttribute(5, "OnClickOutside", (Action)(() => { _ = ClickOutside(); }));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)RenderFilters);
            builder.CloseComponent();

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "mb-3");
            builder.OpenComponent<CustomInput>(9);
            builder.AddAttribute(10, "Placeholder", "Search");
            builder.AddAttribute(11, "Value", _criteria);
            // Each edit of the search text starts an unawaited fetch; StateHasChanged shows the
            // new text at once and SyncTasks renders again when the results arrive.
            builder.AddAttribute(12, "OnChange", (Action<string>)(c =>
            {
                _criteria = c;
                _ = SyncTasks();
                StateHasChanged();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "style", "height:40rem;overflow-y:auto");
            builder.OpenElement(15, "table");
            builder.AddAttribute(16, "class", "table-custom alight-top hoverred");
            builder.AddMarkupContent(17, "<colgroup><col><col><col><col style=\"width:50px\"></colgroup>");
            builder.AddMarkupContent(18, "<thead><tr><th>Title</th><th>Module</th><th>Customer</th></tr></thead>");
            builder.OpenElement(19, "tbody");
            // Virtualize renders only the rows of _tasks that fall inside the 40rem scrolling
            // area.
            builder.OpenComponent<Virtualize<AttachTaskRESM>>(20);
            builder.AddAttribute(21, "Items", _tasks);
            builder.AddAttribute(22, "ChildContent", (RenderFragment<AttachTaskRESM>)(task => rowBuilder => RenderTaskRow(rowBuilder, task)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "d-flex mt-3 justify-content-center");
            builder.OpenElement(25, "button");
            builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AttachTask));
            // The disabled class only changes the look; AttachTask checks for a missing selection
            // on its own.
            builder.AddAttribute(27, "class", "btn btn-d-blue " + (selectedTask == null ? "disabled" : ""));
            builder.AddContent(28, "Attach");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        private void RenderFilters(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CustomInputSelect<IdNameDTO>>(0);
            builder.AddAttribute(1, "Required", true);
            // A new project first clears the module and customer selections, so ids from the
            // previous project are not sent, then starts unawaited loads of modules, customers and
            // tasks.
            builder.AddAttribute(2, "OnChange", (Action<IdNameDTO>)(e =>
            {
                ClearOtherResources();
                _ = SyncModules();
                _ = SyncCustomers();
                _ = SyncTasks();
            }));
            builder.AddAttribute(3, "DropdownStateChanged", (Action<bool>)(e =>
            {
                FiltersStates.Clear();
                FiltersStates.Add(e);
            }));
            builder.AddAttribute(4, "class", "mr-2");
            builder.AddAttribute(5, "LableText", "Project");
            builder.AddAttribute(6, "Options", _projects);
            builder.AddAttribute(7, "InputDisplayTextSelector", (Func<IdNameDTO, string>)(v => v.ToDisplayName()));
            builder.AddAttribute(8, "Value", _selectedProject);
            builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<IdNameDTO>(this, value => _selectedProject = value));
            builder.AddAttribute(10, "TriggerFragment", (RenderFragment<string>)RenderTrigger);
            builder.CloseComponent();

            builder.OpenComponent<CustomInputMultiSelect<IdNameDTO>>(11);
            builder.AddAttribute(12, "class", "mr-2");
            builder.AddAttribute(13, "DropdownStateChanged", (Action<bool>)(e => FiltersStates.Add(e)));
            builder.AddAttribute(14, "LableText", "Modules");
            builder.AddAttribute(15, "Options", _modules);
            builder.AddAttribute(16, "InputDisplayTextSelector", (Func<IdNameDTO, string>)(v => v.ToDisplayName()));
            builder.AddAttribute(17, "Value", _selectedModules);
            builder.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<List<IdNameDTO>>(this, value => _selectedModules = value));
            builder.AddAttribute(19, "TriggerFragment", (RenderFragment<string>)RenderTrigger);
            builder.CloseComponent();

            builder.OpenComponent<CustomInputMultiSelect<IdNameDTO>>(20);
            builder.AddAttribute(21, "class", "mr-2");
            builder.AddAttribute(22, "DropdownStateChanged", (Action<bool>)(e => FiltersStates.Add(e)));
            builder.AddAttribute(23, "LableText", "Customers");
            builder.AddAttribute(24, "Options", _customers);
            builder.AddAttribute(25, "InputDisplayTextSelector", (Func<IdNameDTO, string>)(v => v.ToDisplayName()));
            builder.AddAttribute(26, "Value", _selectedCustomers);
            builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<List<IdNameDTO>>(this, value => _selectedCustomers = value));
            builder.AddAttribute(28, "TriggerFragment", (RenderFragment<string>)RenderTrigger);
            builder.CloseComponent();
        }

        /// <summary>
        /// Shared by all three dropdowns to draw the text shown on the closed control.
        /// </summary>
        private RenderFragment RenderTrigger(string text) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "select-trigger");
            builder.AddContent(2, text);
            builder.CloseElement();
        };

        private void RenderTaskRow(RenderTreeBuilder builder, AttachTaskRESM task)
        {
            // Compared by Id rather than by reference, so a task stays highlighted after the list
            // is refetched as new objects.
            var isSelected = selectedTask?.Id == task.Id;
            // Only the last row drops the bottom border; a row is rendered only when _tasks has
            // items, so Last() always has one to return.
            var borderClass = ReferenceEquals(_tasks.Last(), task) ? "" : "tr-bottom-border";

            builder.OpenElement(0, "tr");
            builder.AddAttribute(1, "style", "height:55px");
            builder.AddAttribute(2, "class", "tr-attach-modal " + borderClass + " " + (isSelected ? "tr-selected" : ""));
            // A row click only selects the task; attaching still needs the Attach button.
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                selectedTask = task;
                StateHasChanged();
            }));

            builder.OpenElement(4, "td");
            builder.AddAttribute(5, "class", " position-relative " + ComponentExtensions.GetPriorityBorderColor(""));
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", ComponentExtensions.GetPriorityTextColor(""));
            builder.AddAttribute(8, "style", "position: relative; z-index: 0;");
            builder.OpenElement(9, "a");
            // Built from the selected project's id and the task's IdInProject, e.g. project 3 and
            // task 42 give /ViewTask/3/42/Activities, opened in a new tab.
            builder.AddAttribute(10, "href", $"/ViewTask/{_selectedProject.Id}/{task.IdInProject}/Activities");
            builder.AddAttribute(11, "target", "_blank");
            builder.AddContent(12, task.ProjectName);
            builder.AddContent(13, "-");
            builder.AddContent(14, task.IdInProject);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "style", "position: absolute; text-wrap:nowrap; width: 100%; ; z-index: 1;");
            builder.OpenElement(17, "span");
            builder.AddAttribute(18, "style", "color:initial");
            builder.AddContent(19, task.Title);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(20, "td");
            builder.AddContent(21, task.Module);
            builder.CloseElement();

            builder.OpenElement(22, "td");
            builder.AddContent(23, task.RequestedByCustomer);
            builder.CloseElement();

            builder.OpenElement(24, "td");
            builder.AddAttribute(25, "class", "td-center");
            // The delete icon exists only on the selected row, and the style block in
            // BuildRenderTree shows it when the row is hovered.
            if (isSelected)
            {
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "busket");
                builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DisAttachTask));
                builder.AddMarkupContent(29, "<img class=\" cursor-pointer\" src=\"images/delete-forever.png\" width=\"24\" height=\"24\">");
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Each argument is optional. A projectId selects the matching project, and if none matches
        /// the project becomes null and every later Sync call returns early. Without a projectId,
        /// the earlier project is kept, or the first project is taken. A moduleId or customerId
        /// preselects at most one entry each, and a null or unknown id leaves that selection empty.
        /// selectedTaskId is looked up only among the freshly fetched tasks.
        /// </summary>
        public async Task OpenModal(int? projectId = null, int? selectedTaskId = null, int? moduleId = null, int? customerId = null)
        {
            // Hide runs in finally even when a request throws; the exception then skips the lines
            // after finally, so the modal stays closed.
            LoadingService.Show();
            try
            {
                await SyncProjects();

                // Установка проекта
                if (projectId != null)
                {
                    _selectedProject = _projects.FirstOrDefault(p => p.Id == projectId);
                }
                else if (_selectedProject == null)
                {
                    _selectedProject = _projects.FirstOrDefault();
                }

                await SyncModules();
                await SyncCustomers();

                // Установка модуля и заказчика
                var selectedModule = _modules.FirstOrDefault(m => m.Id == moduleId);
                var selectedCustomer = _customers.FirstOrDefault(m => m.Id == customerId);

                // Cleared in place, because these same list instances are bound as Value to the
                // multi-select inputs.
                _selectedModules.Clear();
                if (selectedModule != null) _selectedModules.Add(selectedModule);

                _selectedCustomers.Clear();
                if (selectedCustomer != null) _selectedCustomers.Add(selectedCustomer);

                // Runs after modules and customers are set, so the first fetch already uses the
                // preselected filters.
                await SyncTasks();

                // Установка выбранной задачи
                selectedTask = null;
                if (selectedTaskId != null)
                {
                    selectedTask = _tasks.FirstOrDefault(t => t.Id == selectedTaskId);
                }
            }
            finally
            {
                LoadingService.Hide();
            }
            _isModalOpened = true;
            StateHasChanged();
        }

        private async Task SyncProjects()
        {
            // Projects are fetched once per component instance; an empty result is fetched again
            // on the next call.
            if (_projects.Count == 0)
            {
                _projects = await FilterRest.GetUserProjects();
            }

            StateHasChanged();
        }

        private async Task SyncModules()
        {
            if (_selectedProject == null)
            {
                return;
            }

            // Попытка получить значения из словаря, если модули есть, возвращение ссылки на список
            _modules = Resources.GetValueOrDefault($"{_selectedProject.Id}Modules") ?? new List<IdNameDTO>();

            // A cached non-empty list returns at once without a render; a cached empty list counts
            // as a miss and is fetched again.
            if (_modules.Count != 0)
            {
                return;
            }

            var ids = new IDS(_selectedProject.Id);

            if (_modules.Count == 0)
            {
                _modules = await FilterRest.GetIssuesModules(ids);
            }

            // The fetched list is stored by reference, so later edits to _modules also change the
            // cached entry.
            Resources[$"{_selectedProject.Id}Modules"] = _modules;
            StateHasChanged();
        }

        private async Task SyncCustomers()
        {
            if (_selectedProject == null)
            {
                return;
            }

            // Works the same way as SyncModules, using the "Customers" key and GetIssuesCustomers.
            _customers = Resources.GetValueOrDefault($"{_selectedProject.Id}Customers") ?? new List<IdNameDTO>();

            if (_customers.Count != 0)
            {
                return;
            }

            var ids = new IDS(_selectedProject.Id);

            if (_customers.Count == 0)
            {
                _customers = await FilterRest.GetIssuesCustomers(ids);
            }

            Resources[$"{_selectedProject.Id}Customers"] = _customers;
            StateHasChanged();
        }

        private void ClearOtherResources()
        {
            // Only the selections are cleared; the option lists are replaced by SyncModules and
            // SyncCustomers.
            _selectedCustomers.Clear();
            _selectedModules.Clear();
        }

        private async Task ClickOutside()
        {
            // The check runs after a 100 ms wait, so filter reports and selections that handlers
            // set during that time are included in the fetch.
            await Task.Delay(100);
            if (IsAnyFilterWasOpened)
            {
                await SyncTasks();
            }
        }

        /// <summary>
        /// Does nothing without a project; otherwise sends the selected module and customer ids,
        /// the project id and the search text, and replaces the whole task list.
        /// </summary>
        public async Task SyncTasks()
        {
            if (_selectedProject == null)
            {
                return;
            }

            var filter = new GetAttachTasksREQM()
            {
                SelectedCustomers = _selectedCustomers.ToIds(),
                SelectedModules = _selectedModules.ToIds(),
                SelectedProject = _selectedProject.Id,
                Criteria = _criteria
            };

            // selectedTask is not reset here, so a selection missing from the new list stays
            // active and Attach stays enabled.
            _tasks = await TaskRest.GetAttachTasks(filter);
            StateHasChanged();
        }

        private void AttachTask()
        {
            if (selectedTask == null)
            {
                return;
            }

            OnAttachClick?.Invoke(selectedTask);
            _isModalOpened = false;
            StateHasChanged();
        }

        private void DisAttachTask()
        {
            if (selectedTask == null)
            {
                return;
            }

            // Passes null instead of the task, but still needs a selection, which the icon always
            // has because it is drawn only on the selected row.
            OnAttachClick?.Invoke(null);
            _isModalOpened = false;
            StateHasChanged();
        }
    }
}
