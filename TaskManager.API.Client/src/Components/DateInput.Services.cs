/*
 * Holds the code-behind half of the DateInput component, whose markup draws the text box and month
 * grid. Both halves compile into one class derived from DateInputBase, so the markup's members,
 * such as IsDisabled and nextMonth, come from that base. This half only declares services that
 * Blazor supplies through dependency injection.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components
{
    /// <summary>
    /// Date input component with date picker
    /// </summary>
    public partial class DateInput : DateInputBase
    {
        /// <summary>
        /// Blazor sets every [Inject] property, private setters included, right after building the
        /// component and before OnInitialized runs, so these are null inside a constructor; an
        /// unregistered service makes component creation throw.
        /// </summary>
        [Inject]
        private EncryptionService EncryptionService { get; set; }
        [Inject]
        private VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject]
        private NavigationService NavigationService { get; set; }
        [Inject]
        private LoadingService LoadingService { get; set; }
        [Inject]
        private Interfaces.IVersionREST VersionREST { get; set; }
        [Inject]
        private Interfaces.IGoogleRest GoogleRest { get; set; }
        [Inject]
        private Interfaces.IProjectRest ProjectRest { get; set; }
        /// <summary>
        /// The Blazor WebAssembly host registers NavigationManager and IJSRuntime itself; the app's
        /// startup must register the others.
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private LocalStorageService LocalStorageService { get; set; }
        [Inject]
        private Interfaces.ITaskRest TaskRest { get; set; }
        [Inject]
        private Interfaces.IFilterRest FilterRest { get; set; }
        [Inject]
        private Interfaces.IJSInteropService JSInteropService { get; set; }
        [Inject]
        private AlertService AlertService { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }
        [Inject]
        private Services.ITaskExcelService TaskExcelService { get; set; }
        [Inject]
        private Interfaces.IFileRest FileRest { get; set; }
        [Inject]
        private Interfaces.IUserRest UserRest { get; set; }
        [Inject]
        private Interfaces.IModuleDocumentRest ModuleDocumentRest { get; set; }
        [Inject]
        private IJSRuntime JSRunTime { get; set; }
    }
}
