/*
 * Wraps modal body content and receives the enclosing CustomModal as a cascading value, so that
 * content can call its members.
 */
using Microsoft.AspNetCore.Components;

namespace TaskManager.API.Client.Components.Modals
{
    public partial class CustomModalBody : ProjectComponent
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [CascadingParameter]
        public CustomModal CustomModal { get; set; }
    }
}
