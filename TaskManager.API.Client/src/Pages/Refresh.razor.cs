/*
 * Declares the refresh page, whose behaviour comes from RefreshBase; this class adds only its two
 * routes and a set of injected services.
 */
using TaskManager.API.Client.Services;
using TaskManager.API.Client.Pages.Reports;
using System.Net.Http.Json;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using TaskManager.API.Client.Models;
using TaskManager.API.Shared.Models;
using System.Text.Json;
using Microsoft.AspNetCore.Components.Authorization;
using TaskManager.API.Client.Interfaces;
using System.Text.Json.Serialization;
using TaskManager.API.Client.Components.Modals;

namespace TaskManager.API.Client.Pages
{
    /// <summary>
    /// The {Text} segment must bind to a parameter named Text, which this class does not declare,
    /// so it comes from RefreshBase; the plain /refresh route leaves it unset.
    /// </summary>
    [Route("/refresh")]
    [Route("/refresh/{Text}")]
    public class Refresh : RefreshBase
    {
        /// <summary>
        /// Each listed type must be registered in the service container, or the page fails to
        /// render.
        /// </summary>
        [Inject] EncryptionService EncryptionService { get; set; }
        [Inject] private  VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject] NavigationService NavigationService { get; set; }
        [Inject] LoadingService LoadingService { get; set; }
        [Inject] IVersionREST VersionREST { get; set; }
        [Inject] IGoogleRest GoogleRest { get; set; }
        [Inject] IProjectRest ProjectRest { get; set; }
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
        /// <summary>
        /// JSRuntime and JSRunTime differ only in letter case, and both are filled from the
        /// IJSRuntime registration.
        /// </summary>
        [Inject] IJSRuntime JSRunTime { get; set; }
    }
}
