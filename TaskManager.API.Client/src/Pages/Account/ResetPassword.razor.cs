/*
 * Backs the reset-password page, whose route supplies a user id and a mail link. On first render
 * it looks up that user so the model carries their email alongside the link. ResetPassword sends
 * the model to the user service and then either sets a confirmation flag or passes the exception
 * text to the validator.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client.Components;
using TaskManager.API.Client.Pages;
using TaskManager.API.Shared.DTO;

namespace TaskManager.API.Client.Pages.Account
{
    public class ResetPasswordBase : PageBase
    {
        public Validator serverSideValidator;
        [Parameter]
        public int UserId { get; set; }
        [Parameter]
        public string MailLink { get; set; }
        public ResetPasswordViewModel Model { get; set; }
        public bool ResetConfirmed { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                GetRests();
                var user = await UserService.GetUserDetailed(UserId);
                if (CurrentUser == null) await GetCurrentUser();
                Model = new ResetPasswordViewModel() { MailLink = MailLink, Email = user.Email };
                await InvokeAsync(() =>
                {
                    StateHasChanged();
                });
            }
        }
        public async Task ResetPassword()
        {
            try
            {
                await UserService.ResetPassword(Model);
                ResetConfirmed = true;
            }
            catch (Exception e)
            {
                // Every failure is reported under the Email field: the exception message comes
                // first, and when there is an inner exception its message is appended to the same
                // list, so both appear together.
                var errors = new Dictionary<string, List<string>>();
                var validList = new List<string>() { e.Message };
                errors.Add("Email", validList);
                if (e.InnerException != null)
                {
                    validList = new List<string>();
                    validList.Add(e.InnerException.Message);
                    errors["Email"].AddRange(validList);
                }
                serverSideValidator.DisplayErrors(errors);
            }
            // Runs after success and after failure alike, so either the confirmation or the errors
            // are shown.
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
    }
}
