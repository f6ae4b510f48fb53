/*
 * Renders the app's top navigation bar from the signed-in user's menu data. On initialization it
 * checks the authentication state and sends unauthenticated users to login. Otherwise it syncs
 * routes and loads the menu model, first from browser storage under "MenuItems" and then from the
 * server, writes the fresh copy back and hands it to OnMenuItemsChanged. The render tree reads
 * MenuItems to decide which links appear and shows the inbox count and user name. On agile pages a
 * number box and Go to button open an issue of the selected project in a new tab, and Log out
 * clears storage and reloads at the login page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Net.Http;
using System.Text.Json;
using System.Security.Claims;
using System.Threading.Tasks;
using TaskManager.API.Client.Services;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Shared;
using TaskManager.API.Shared.Models;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using System.IO;
using System.Net.Http.Headers;

namespace TaskManager.API.Client.Components.Headers
{
    public class DefaultHeader : ComponentBase
    {
        #region Public Members

        [Inject] public AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        [Inject] public HttpClient HttpClient { get; set; }
        [Inject] public IJSInteropService PageStateService { get; set; }
        /// <summary>
        /// Called with the menu model after each server refresh, so a parent can use the same
        /// permission flags and counts the header shows.
        /// </summary>
        [Parameter] public Action<MenuItemsModel> OnMenuItemsChanged { get; set; }
        /// <summary>
        /// When true, the jump-to-issue number box and Go to button are rendered at the start of
        /// the bar.
        /// </summary>
        [Parameter] public bool IsAgile { get; set; }
        /// <summary>
        /// Fallback issue number for Go to, used when the box is empty or holds 0.
        /// </summary>
        [Parameter] public int? SelectedTaskId { get; set; }
        /// <summary>
        /// Go to needs this to build its link, and when set it scopes the New Issue link to this
        /// project.
        /// </summary>
        [Parameter] public int? SelectedProjectId { get; set; }

        /// <summary>
        /// Holds the number typed into the jump box through the onchange binder, and is null when
        /// the box is cleared or unparsable.
        /// </summary>
        private int? GoToId { get; set; }

        /// <summary>
        /// Builds the markup by hand, and each frame's sequence number is a fixed literal because
        /// Blazor's diffing matches frames by these numbers across renders. A new element needs
        /// fresh numbers instead of renumbering the existing ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing is rendered while MenuItems is null, for example after a cached read that
            // yields null; the StateHasChanged after the server fetch draws the bar again.
            if (MenuItems == null)
                return;

            builder.OpenElement(0, "nav");
            builder.AddAttribute(1, "class", "navbar navbar-expand-lg navbar-light pl-0 pr-0");
            builder.AddMarkupContent(2, "<a class=\"navbar-brand\" style=\"padding-left: 0.4rem\" href=\"/\"><img src=\"images/sd-logo.webp\" style=\"height:35px;\"></a>\r\n\r\n        ");
            builder.AddMarkupContent(3, "<button class=\"navbar-toggler\" type=\"button\" data-toggle=\"collapse\" data-target=\"#navbarNav\" aria-controls=\"navbarNav\" aria-expanded=\"false\" aria-label=\"Toggle navigation\"><span class=\"navbar-toggler-icon\"></span></button>\r\n        ");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "collapse navbar-collapse justify-content-end");
            builder.AddAttribute(6, "id", "navbarNav");
            builder.OpenElement(7, "ul");
            builder.AddAttribute(8, "class", "navbar-nav");

            if (IsAgile)
            {
                builder.OpenElement(9, "li");
                builder.AddAttribute(10, "class", "nav-item nav-item-d d-flex align-items-center  pr-2 pl-2");
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "input-group");
                builder.AddAttribute(13, "style", "height:25px");
                builder.OpenElement(14, "input");
                builder.AddAttribute(15, "type", "number");
                builder.AddAttribute(16, "class", "form-control");
                builder.AddAttribute(17, "style", "width:6rem;height:25px");
                // The nullable id is formatted with the invariant culture, and the binder parses
                // changes back into GoToId with the same culture. SetUpdatesAttributeName tells
                // the renderer that this onchange handler updates the value attribute.
                builder.AddAttribute(18, "value", BindConverter.FormatValue(GoToId, CultureInfo.InvariantCulture));
                builder.AddAttribute(19, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) => GoToId = value, GoToId, CultureInfo.InvariantCulture));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.AddMarkupContent(20, "\r\n                            ");
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "input-group-append");
                builder.OpenElement(23, "button");
                builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoTo));
                builder.AddAttribute(25, "class", "btn btn-d btn-d-blue");
                builder.AddAttribute(26, "id", "basic-addon2");
                builder.AddContent(27, "Go to");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Guest reporters get no New Issue button. Otherwise the link targets the selected
            // project when one is set: SelectedProjectId 3 gives /CreateTask/3, and no project
            // gives plain /CreateTask.
            if (!MenuItems.IsGuestReporter)
            {
                if (SelectedProjectId.HasValue)
                {
                    builder.OpenElement(28, "li");
                    builder.AddAttribute(29, "class", "nav-item nav-item-d d-flex align-items-center  pr-2 pl-2");
                    builder.OpenElement(30, "a");
                    builder.AddAttribute(31, "href", "/CreateTask/" + SelectedProjectId.Value);
                    builder.AddAttribute(32, "class", "btn btn-d btn-d-blue");
                    builder.AddContent(33, "New Issue");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(34, "<li class=\"nav-item nav-item-d d-flex align-items-center  pr-2 pl-2\"><a href=\"/CreateTask\" class=\"btn btn-d btn-d-blue\">New Issue</a></li>");
                }
            }

            builder.OpenElement(35, "li");
            builder.AddAttribute(36, "class", "nav-item nav-item-d");
            builder.OpenElement(37, "a");
            builder.AddAttribute(38, "class", "nav-link");
            builder.AddAttribute(39, "href", NavigationService.ActivitiesRoute);
            builder.AddMarkupContent(40, "\r\n                        Activities\r\n                    ");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n                ");

            builder.OpenElement(42, "li");
            builder.AddAttribute(43, "class", "nav-item nav-item-d");
            builder.OpenElement(44, "a");
            builder.AddAttribute(45, "class", "nav-link");
            builder.AddAttribute(46, "href", NavigationService.InboxRoute);
            builder.AddMarkupContent(47, "\r\n                        Inbox\r\n");
            // The count shows only when WaitListCount has a value: 5 renders as "(5)" after the
            // Inbox label, and 0 still renders as "(0)".
            if (MenuItems?.WaitListCount != null)
            {
                builder.OpenElement(48, "span");
                builder.AddAttribute(49, "style", "color:#FF9633;");
                builder.AddContent(50, "(");
                builder.AddContent(51, MenuItems.WaitListCount.Value);
                builder.AddContent(52, ")");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n                ");

            builder.OpenElement(54, "li");
            builder.AddAttribute(55, "class", "nav-item nav-item-d");
            builder.OpenElement(56, "a");
            builder.AddAttribute(57, "class", "nav-link");
            builder.AddAttribute(58, "href", NavigationService.IssuesRoute);
            builder.AddContent(59, "Issues");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(60, "\r\n                ");

            builder.OpenElement(61, "li");
            builder.AddAttribute(62, "class", "nav-item nav-item-d");
            builder.OpenElement(63, "a");
            builder.AddAttribute(64, "class", "nav-link");
            builder.AddAttribute(65, "href", NavigationService.AgileRoute);
            builder.AddContent(66, "Agile Boards ");
            builder.CloseElement();
            builder.CloseElement();

            // Settings and Reports each depend on a flag in the menu model, and a null model or
            // flag counts as false.
            if (MenuItems?.ShowSetting == true)
            {
                builder.OpenElement(67, "li");
                builder.AddAttribute(68, "class", "nav-item nav-item-d");
                builder.OpenElement(69, "a");
                builder.AddAttribute(70, "class", "nav-link");
                builder.AddAttribute(71, "href", NavigationService.SettingsRoute);
                builder.AddContent(72, "Settings");
                builder.CloseElement();
                builder.CloseElement();
            }

            if (MenuItems?.ShowReports == true)
            {
                builder.OpenElement(73, "li");
                builder.AddAttribute(74, "class", "nav-item nav-item-d");
                builder.OpenElement(75, "a");
                builder.AddAttribute(76, "class", "nav-link");
                builder.AddAttribute(77, "href", NavigationService.ReportRoute);
                builder.AddContent(78, "Reports");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(79, "li");
            builder.AddAttribute(80, "class", "nav-item nav-item-d");
            builder.OpenElement(81, "a");
            builder.AddAttribute(82, "class", "nav-link");
            builder.AddAttribute(83, "href", NavigationService.VersionReportRoute);
            builder.AddContent(84, "Version Reports");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(85, "\r\n                ");

            builder.OpenElement(86, "li");
            builder.AddAttribute(87, "class", "nav-item nav-item-d");
            builder.OpenElement(88, "a");
            builder.AddAttribute(89, "class", "nav-link");
            builder.AddContent(90, "Hello, ");
            // The greeting uses the user name from the menu model, so a null name leaves "Hello,
            // !".
            builder.AddContent(91, MenuItems?.UserName);
            builder.AddContent(92, "!");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(93, "\r\n                ");

            builder.OpenElement(94, "li");
            builder.AddAttribute(95, "class", "nav-item nav-item-d");
            builder.OpenElement(96, "a");
            builder.AddAttribute(97, "class", "nav-link pr-0 cursor-pointer");
            // Wrapping LogOut in Func<Task> makes the EventCallback await the whole logout before
            // it re-renders.
            builder.AddAttribute(98, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(LogOut)));
            builder.AddContent(99, "Log out");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Clears browser storage through PageStateService, then navigates with forceLoad true so
        /// the browser loads the login page fresh instead of routing inside the running app.
        /// </summary>
        public async Task LogOut()
        {
            var user = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;
            await PageStateService.ClearStorage();
            Navigation.NavigateTo("/Identity/Login", true);
        }

        private void GoTo()
        {
            // A typed id wins unless it is null or 0. Project 3 with GoToId 42 opens
            // /ViewTask/3/42, and an empty box with SelectedTaskId 17 opens /ViewTask/3/17; with
            // no project or no issue number at all nothing happens.
            var issueNumber = GoToId != null && GoToId != 0 ? GoToId : SelectedTaskId;
            if (SelectedProjectId != null && issueNumber != null)
                NavigationService.OpenInNewTab($"/ViewTask/{SelectedProjectId}/{issueNumber}");
        }

        /// <summary>
        /// Sign-in is checked before anything else. An unauthenticated user is sent to login, and
        /// the method returns without syncing routes or loading menu data.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            if (!authState.User.Identity.IsAuthenticated)
            {
                NavigationService.ToLogin();
                return;
            }

            // Routes are synced first, and the links rendered later read their href values from
            // NavigationService route properties.
            await NavigationService.SyncRoutes();
            await SyncMenuItems();
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Loads the menu in two stages. The cached copy under "MenuItems" is rendered first; the
        /// server copy then replaces it, is stored back under the same key for the next visit and
        /// is passed to OnMenuItemsChanged. Each StateHasChanged is needed because the render
        /// depends on MenuItems and these updates happen outside a UI event.
        /// </summary>
        private async Task SyncMenuItems()
        {
            MenuItems = await LocalStorageService.GetItemAsync<MenuItemsModel>("MenuItems");
            StateHasChanged();
            MenuItems = await FilterRest.GetMenuItems();
            await LocalStorageService.SetItemAsync("MenuItems", MenuItems);
            StateHasChanged();
            OnMenuItemsChanged?.Invoke(MenuItems);
        }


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

        [Inject] private IJSRuntime JSRunTime { get; set; }

        /// <summary>
        /// Starts as an empty model so the bar can render before any data arrives, and
        /// SyncMenuItems later replaces it.
        /// </summary>
        public MenuItemsModel MenuItems { get; set; } = new MenuItemsModel();

        #endregion
    }
}
