/*
 * On first render it hides the menu and then checks whether the user is signed in. A signed-in
 * user's record is loaded, along with a count of tasks waiting for a reply. An anonymous user
 * outside the Identity, Account and SetToken sections is sent to the login page with a full
 * reload. MenuReady turns true only after that check, and LogOut calls ClearStorage before
 * reloading the login page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Client.Pages;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

#pragma warning disable 1591

namespace TaskManager.API.Client.Shared
{
    public class LoginDisplayBase : PageBase
    {
        [Inject]
        public NavigationManager NavigationManager { get; set; }

        [Inject]
        public IJSInteropService PageStateService { get; set; }
        [Inject]
        public IJSRuntime JSRuntime { get; set; }

        [Inject]
        public ITaskRest taskRest { get; set; }

        [Inject]
        public LocalStorageService localStorageService { get; set; }

        public int WaitListCount = 0;

        public bool MenuReady { get; set; } = false;

        public bool MobileMenuDisplayed { get; set; } = false;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                Console.WriteLine("LoginDisplayBase called");
                MenuReady = false;
                // Changes made in OnAfterRenderAsync are not rendered on their own, so
                // StateHasChanged is called explicitly to show the hidden-menu state.
                await InvokeAsync(() =>
                {
                    StateHasChanged();
                });
                if ((await AuthenticationStateProvider.GetAuthenticationStateAsync()).User.Identity.IsAuthenticated)
                {
                    await GetCurrentUser();
                    // CurrentUser must be non-null after GetCurrentUser, as its Id is read right
                    // here.
                    WaitListCount = await taskRest.GetWaitReplyTaskCount(CurrentUser.Id);
                }
                else
                {
                    // Takes the first segment of the base-relative path, e.g. "Account/Confirm/5"
                    // gives "Account".
                    string path = NavigationManager.ToBaseRelativePath(NavigationManager.Uri).Split("/")[0];
                    if (path.Split("/")[0] != "Identity" && path.Split("/")[0] != "Account" && path.Split("/")[0] != "SetToken")
                    {
                        // The true argument forces a full page load instead of client-side
                        // routing.
                        NavigationManager.NavigateTo($"/Identity/Login", true);
                    }
                }

                MenuReady = true;
                await InvokeAsync(() =>
                {
                    StateHasChanged();
                });
            }
        }

        public async Task LogOut()
        {
            var user = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;

            // Storage is cleared before the forced reload so the reloaded app starts without the
            // previous stored data.
            await PageStateService.ClearStorage();
            NavigationManager.NavigateTo($"/Identity/Login", true);
        }
    }
}
