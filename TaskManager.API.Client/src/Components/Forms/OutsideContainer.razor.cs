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
    public partial class OutsideContainer:ProjectComponent, IDisposable
    {
        [Parameter] public Action OnClickOutside { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public bool IsActive { get; set; } = true;

        public string Id { get; set; }  = Guid.NewGuid().ToString();

        private DotNetObjectReference<OutsideContainer> objectReference;

        protected override async Task OnInitializedAsync(){
            objectReference = DotNetObjectReference.Create(this);
            await JSRuntime.InvokeAsync<Object>(
                "outsideHandler.addEvent",
                Id,
                objectReference
            );

            await base.OnInitializedAsync();
        }

        [JSInvokable]
        public void InvokeClickOutside(){
            // When inactive, clicks outside are ignored, but the element stays registered.
            if (!IsActive) return ;

            OnClickOutside?.Invoke();
        }

        public void Dispose(){
            _ = JSRuntime.InvokeVoidAsync("outsideHandler.removeEvent", Id);
            objectReference?.Dispose();
        }
    }
}
