/*
 * Re-renders this alert whenever AlertService raises OnAlertsChanged, subscribing on
 * initialization and unsubscribing on disposal.
 */
using Microsoft.AspNetCore.Components;

namespace TaskManager.API.Client.Components
{
    public partial class Alert
    {
        protected override void OnInitialized()
        {
            AlertService.OnAlertsChanged += StateHasChanged;
        }

        public void Dispose()
        {
            // Removing the same StateHasChanged handler stops the service from calling back into a
            // disposed component.
            AlertService.OnAlertsChanged -= StateHasChanged;
        }
    }
}
