/*
 * Wraps modal header content; unlike body and footer, it takes no cascading CustomModal.
 */
using Microsoft.AspNetCore.Components;

namespace TaskManager.API.Client.Components.Modals
{
    public partial class CustomModalHeader : ProjectComponent
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }
    }
}
