/*
 * Wraps child content in an element whose Id is registered with the JavaScript
 * outsideClickHandler, together with a .NET reference to this component. The JavaScript side calls
 * InvokeClickOutside, which forwards to the OnClickOutside action. Dispose unregisters the Id and
 * releases the reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components
{
    public class OutsideHandleContainerBase : ProjectComponent, IDisposable
    {
        [Parameter]
        public Action OnClickOutside { get; set; }

        [Inject] private IJSRuntime JSRuntime { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public bool IsFlex { get; set; }
        [Parameter]
        public bool IsInlineBlock { get; set; }

        [Parameter]
        public string Width { get; set; }

        [Parameter]
        public bool WidthMaxContent { get; set; }

        /// <summary>
        /// The "p" prefix makes the element id begin with a letter, whatever the GUID starts with.
        /// </summary>
        public string Id { get; set; } = "p" + Guid.NewGuid().ToString();

        private DotNetObjectReference<OutsideHandleContainerBase> objectReference;

        protected override async Task OnInitializedAsync()
        {
            // The reference must exist before addEvent so the JavaScript side has an object to
            // call back into.
            objectReference = DotNetObjectReference.Create(this);
            await JSRuntime.InvokeAsync<object>("outsideClickHandler.addEvent", Id, objectReference);

            await base.OnInitializedAsync();
        }

        [JSInvokable]
        public void InvokeClickOutside()
        {
            OnClickOutside?.Invoke();
        }

        public void Dispose()
        {
            // The removal call is started but not awaited. Disposing the reference afterwards
            // stops JavaScript from invoking this instance.
            _ = JSRuntime.InvokeVoidAsync("outsideClickHandler.removeEvent", Id);
            objectReference?.Dispose();
        }


    }
}
