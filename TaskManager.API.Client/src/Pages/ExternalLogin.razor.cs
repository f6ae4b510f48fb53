/*
 * Completes an external sign-in. On initialization it asks the server for the user's Google auth
 * token through UserRest, and stores it in local storage under "googleToken" when one comes back.
 * It then redirects to RedirectUrl after URLFormatter.ParseFormattedUrl, but only if that target
 * resolves to this app's own scheme, host and port; otherwise it goes to the site root.
 */
using System;
using TaskManager.API.Client.Services;
using TaskManager.API.Client.Pages.Reports;
using System.Net.Http.Json;
using System.Net.Http;
using System.Threading.Tasks;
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
    /// Without the segment, RedirectUrl stays null and the page always redirects to the root.
    /// </summary>
    [Route("/external-login/{RedirectUrl}")]
    [Route("/external-login")]
    public class ExternalLogin: ComponentBase
    {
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
        [Inject] IJSRuntime JSRunTime { get; set; }
        [Parameter] public string RedirectUrl { get; set; }

        /// <summary>
        /// The token save is awaited before navigation is requested, so storing finishes first.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            string googleToken = await UserRest.GetGoogleAuthToken();
            // A null or empty token stores nothing, so any value already saved under that key is
            // left unchanged.
            if (!string.IsNullOrEmpty(googleToken))
            {
                await LocalStorageService.SetItemAsync("googleToken", googleToken,null,true);
            }
                
            // The redirect arrives as one route segment and passes through ParseFormattedUrl
            // before the local check; a null from either step ends at the root.
            string target = RedirectUrl != null
                ? TaskManager.API.Shared.Infrastructure.URLFormatter.ParseFormattedUrl(RedirectUrl)
                : null;
            if (target != null && IsLocalUrl(target))
                Navigation.NavigateTo(target,false);
            else
                Navigation.NavigateTo("/", false);
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Applies the same rule as the task page: resolve against the base address and compare
        /// scheme, host and port case-insensitively. An absolute address on another host, or one
        /// that fails to parse, returns false.
        /// </summary>
        private bool IsLocalUrl(string url)
        {
            if (!Uri.TryCreate(Navigation.BaseUri, UriKind.Absolute, out var baseUri))
                return false;
            if (!Uri.TryCreate(baseUri, url, out var target))
                return false;
            return Uri.Compare(target, baseUri, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
