/*
 * Backs the login page: ExecuteLogin submits the bound credentials to the authentication service,
 * then either stores the returned error with a flag for display or navigates to the site root.
 */
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Shared.DTO;

namespace TaskManager.API.Client.Pages.Account
{
    public class LoginBase : PageBase
    {
        [Inject] public IAuthenticationService AuthenticationService { get; set; }
        [Inject] public NavigationManager NavigationManager { get; set; }



        public LoginDTO _userForAuthentication = new LoginDTO();
        public bool ShowAuthError { get; set; }
        public string Error { get; set; }

        public async Task ExecuteLogin()
        {
            // Reset at the start of each attempt so an earlier failure is not left flagged.
            ShowAuthError = false;
            var result = await AuthenticationService.Login(_userForAuthentication);
            if (result.Successful==false)
            {
                Error = result.Error;
                ShowAuthError = true;
            }
            else
                NavigationManager.NavigateTo("/", false);
        }
    }
}
