/*
 * Wraps its child content in a div with a unique id and registers that id through JS interop.
 * Script can then call InvokeClickOutside for clicks that land elsewhere. The markup stops click
 * propagation inside the div, and IsActive turns the callback off without unregistering.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components.Forms
{
    public partial class OutsideContainer:ProjectComponent
    {
        [Parameter] public Action OnClickOutside { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public bool IsActive { get; set; } = true;

        public string Id { get; set; }  = Guid.NewGuid().ToString();

        protected override async Task OnInitializedAsync(){
            await JSRuntime.InvokeAsync<Object>(
                "outsideHandler.addEvent",
                Id,
                DotNetObjectReference.Create(this)
            );

            await base.OnInitializedAsync();
        }

        [JSInvokable]
        public void InvokeClickOutside(){
            // When inactive, clicks outside are ignored, but the element stays registered.
            if (!IsActive) return ;

            OnClickOutside?.Invoke();
        }
    }
}
