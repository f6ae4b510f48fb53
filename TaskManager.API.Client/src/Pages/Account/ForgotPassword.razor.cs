/*
 * Backs the forgot-password page: the model is created after the first render, and submitting
 * sends it to the user service, then sets a flag and re-renders so the view can show a
 * confirmation.
 */
using System.Threading.Tasks;
using TaskManager.API.Client.Components;
using TaskManager.API.Shared.DTO;

namespace TaskManager.API.Client.Pages.Account
{
    public class ForgotPasswordBase : PageBase

    {
        public Validator serverSideValidator;
        public ForgotPasswordViewModel Model { get; set; }
        public bool ForgotConfirm { get; set; }


        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                Model = new ForgotPasswordViewModel();
                if (CurrentUser == null) await GetCurrentUser();
                await InvokeAsync(() =>
                {
                    StateHasChanged();
                });
            }
        }

        public async Task ForgotPassword()
        {
            GetRests();
            await UserService.ForgotPassword(Model);
            // Set only when the service call returns normally; an exception skips both the flag
            // and the re-render.
            ForgotConfirm = true;
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
    }
}
