/*
 * Wraps Blazor's NavigationManager and JS interop to move between the app's pages. Most page
 * helpers reload the whole page, while the settings helper routes within the running app; a
 * middle-button click on any of them opens the URL in a new browser tab instead. SyncRoutes fills
 * the route properties with fixed paths, and those properties stay null until it has run.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Services
{
    public class NavigationService
    {
        private readonly LocalStorageService localStorageService;
        private readonly NavigationManager navigationManager;
        private readonly IJSRuntime runtime;

        public NavigationService(LocalStorageService localStorageService, NavigationManager navigationManager, IJSRuntime runtime)
        {
            this.localStorageService = localStorageService;
            this.navigationManager = navigationManager;
            this.runtime = runtime;
        }

        /// <summary>
        /// Button 1 is the middle (auxiliary) mouse button in DOM mouse events; any other button or
        /// a null event calls NavigateTo with forceLoad true, so the browser does a full reload at
        /// the target URL.
        /// </summary>
        private void NavigateForce(string url, MouseEventArgs e = null)
        {
            if (e?.Button == 1)
                runtime.InvokeVoidAsync("openInNewTab", url);
            else
                navigationManager.NavigateTo(url, true);
        }

        /// <summary>
        /// Same as NavigateForce, except the new tab is opened through window.open with "_blank"
        /// and an ordinary click stays within the running app without a reload.
        /// </summary>
        private void Navigate(string url, MouseEventArgs e = null)
        {
            if (e?.Button == 1)
                runtime.InvokeVoidAsync("open", url, "_blank");
            else
                navigationManager.NavigateTo(url, false);
        }

        public void OpenInNewTab(string url)
        {
            runtime.InvokeVoidAsync("open", url, "_blank");
        }

        public async void ToReports(MouseEventArgs e = null)
        {
            NavigateForce("/Reports", e);
        }
        public async void ToAgileBoard(MouseEventArgs e = null)
        {
            NavigateForce("/AgileBoard", e);
        }
        public async void ToSettings(MouseEventArgs e = null)
        {
            Navigate("/Settings", e);
        }
        public async void ToIssues(MouseEventArgs e = null)
        {
            NavigateForce("/Issues", e);
        }

        public async void ToVersionReports(MouseEventArgs e = null)
        {
            NavigateForce("/VersionReports", e);
        }

        public async void ToWaitList(MouseEventArgs e = null)
        {
            NavigateForce("/Inbox", e);
        }

        /// <summary>
        /// The mouse event is ignored here, so the login page always opens in the current tab.
        /// </summary>
        public void ToLogin(MouseEventArgs e = null)
        {
            navigationManager.NavigateTo("/Identity/Login");
        }

        /// <summary>
        /// Assigns constant paths without any awaited work, so the returned task is already
        /// complete; callers should read the route properties only after this has run.
        /// </summary>
        public async Task SyncRoutes()
        {
            AgileRoute = "/AgileBoard";
            IssuesRoute = "/Issues";
            VersionReportRoute = "/VersionReports";
            InboxRoute = "/Inbox";
            ReportRoute = "/Reports";
            SettingsRoute = "/Settings";
            ActivitiesRoute = "/Activities";
            VersionsRoute = "/Versions";
        }

        public string AgileRoute { get; set; }
        public string IssuesRoute { get; set; }
        public string InboxRoute { get; set; }
        public string ReportRoute { get; set; }
        public string ActivitiesRoute { get; set; }
        public string VersionReportRoute { get; set; }
        public string SettingsRoute { get; set; }

        public string VersionsRoute { get; set; }
    }
}
