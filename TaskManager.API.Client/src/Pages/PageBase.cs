/*
 * Sets up an authenticated session for components built on it. GetCurrentUser puts the stored
 * token into the shared HttpClient's headers and builds the user REST client. It then loads the
 * current user and the menu items. A 401 sends the browser to the login page, while menu failures
 * are only logged. Anonymous users get nothing loaded, so CurrentUser stays null.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using Refit;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Pages
{
    public class PageBase : ComponentBase
    {
	    [Inject] public AuthenticationStateProvider AuthenticationStateProvider { get; set; }
	    [Inject] public LocalStorageService LocalStorageService { get; set; }
	    [Inject] public HttpClient HttpClient { get; set; }
	    [Inject] public IAuthenticationService AuthenticationService { get; set; }
	    [Inject] public NavigationManager NavigationManager { get; set; }
	    [Inject] public IJSInteropService PageStateService { get; set; }
	    public UserDTO CurrentUser { get; set; }
        public MenuItemsDTO MenuItems { get; set; }
        public IUserRest UserService { get; set; }
        public bool IsAgilePage { get; set; }
        public int? GoToTaskId { get; set; }

        /// <summary>
        /// Gets current user and menu items.
        /// If the server rejects the stored token will navigate to the login page.
        /// </summary>
        /// <returns></returns>
        public async Task GetCurrentUser()
        {
            var user = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;

            if (user.Identity.IsAuthenticated)
            {
                //Set item header
                var authToken = await LocalStorageService.GetItemAsync<string>("authToken");
                // The header goes on the injected HttpClient itself, so later requests through
                // that client, including the Refit client built next, carry this token.
                HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
                HttpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // UserService is null until GetRests assigns it, so this call must come before the
                // user and menu requests.
                GetRests();

                try
                {
                    CurrentUser = await UserService.GetUser(user.Identity.Name);

                    //Check if the user is in the Agile page
                    IsAgilePage = NavigationManager.ToBaseRelativePath(NavigationManager.Uri).ToLower().Contains("agileboard");
                }
                catch(ApiException ex)
                {
                    // The 401 is detected by the ApiException message text, not by a status code.
                    // The path check avoids redirecting while already on an identity or account
                    // page, and passing true forces a full page load.
                    if (ex.Message.Contains("401"))
                        if(!NavigationManager.ToBaseRelativePath(NavigationManager.Uri).ToLower().Contains("identity") && !NavigationManager.ToBaseRelativePath(NavigationManager.Uri).ToLower().Contains("account"))
                            NavigationManager.NavigateTo("/Identity/Login", true);
                }
                // Menu loading still runs after a failed user lookup, because the catch above does
                // not return.
                try
                {
                    MenuItems = await UserService.GetMenuItems();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Initialize all rest actions in page
        /// </summary>
        public void GetRests()
        {
            // Refit generates the IUserRest implementation over the shared HttpClient, so it uses
            // the headers set above; each call creates a new instance.
            UserService = RestService.For<IUserRest>(HttpClient);
        }
    }
}
