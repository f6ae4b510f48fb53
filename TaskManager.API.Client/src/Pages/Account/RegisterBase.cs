/*
 * Backs the invite-based registration page. After the first render it uses Token to look up the
 * invited email and temporary password; on submit it replaces that temporary password with the one
 * the user typed and logs in with it. Both steps call UserService and store results in public
 * properties that the markup reads. Each step then asks for a re-render itself. Failures show only
 * through Errors and ErrorOccurred.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Authentication;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.Logging;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Shared.DTO;

namespace TaskManager.API.Client.Pages.Account
{
    public class RegisterBase : PageBase
    {
        [Inject] public NavigationManager NavigationManager { get; set; }
        [Inject] public ILogger<Register> Logger { get; set; }
        [Inject] public Interfaces.IAuthenticationService UserService { get; set; }



        public InputModel Input { get; set; }

        public string ReturnUrl { get; set; }

        [Parameter]
        public string Token { get; set; }
        public bool ErrorOccurred { get; set; } = false;
        public IList<AuthenticationScheme> ExternalLogins { get; set; }

        public string Errors { get; set; }
        public string Email { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Input is created here rather than at construction, so it is null during the first
            // render. A null lookup result leaves Email null and TempPass unset.
            if (firstRender)
            {
                Input = new InputModel();
                Input.Token = Token;
                var user = await UserService.GetEmailForToken(Token);
                if (user == null) Email = null;
                else
                {
                    Email = user.Email;
                    Input.TempPass = user.TempPass;
                }
                // OnAfterRenderAsync does not re-render on its own, so without this call the
                // looked-up email would not appear.
                await InvokeAsync(() => StateHasChanged());
            };
        }

        public async Task OnPostAsync()
        {
            // The order matters. The user comes from the invite token, the password is changed
            // from TempPass before logging in, and the login uses the new password. ReturnUrl
            // falls back to the site root.
            var user = await UserService.GetUserFromInviteToken(Input.Token);
            ReturnUrl = ReturnUrl ?? "/";
            if (user != null)
            {
                try
                {
                    await UserService.ChangePassword(user.Id, Input.TempPass, Input.Password);
                    var result = await UserService.Login(new LoginDTO { Email = user.Email, Password = Input.Password });
                    if (result.Successful)
                    {
                        System.Console.WriteLine("Successful");
                        NavigationManager.NavigateTo(ReturnUrl, false);
                    }
                    else
                    {
                        Errors = result.Error;
                        ErrorOccurred = true;
                    }
                }
                catch (Exception ex)
                {
                    Errors = ex.Message;
                    ErrorOccurred = true;
                }
            }
            else
            {
                Errors = "Пользователь не найден";
                ErrorOccurred = true;
            }
            await InvokeAsync(() => StateHasChanged());
        }
    }
}
