/*
 * Redirects to the route held in Text as soon as the component initializes, without forcing a full
 * page reload.
 */
using Microsoft.AspNetCore.Components;

namespace TaskManager.API.Client.Pages
{
    public class RefreshBase : ComponentBase
    {
        [Inject] public NavigationManager NavigationManager { get; set; }
        [Parameter] public string Text { get; set; }

        protected override void OnInitialized()
        {
            NavigationManager.NavigateTo(Text, false);
        }
    }
}
