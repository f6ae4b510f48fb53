using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components
{
    public class OutsideHandleContainerBase : ProjectComponent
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

        public string Id { get; set; } = "p" + Guid.NewGuid().ToString();

        protected override async Task OnInitializedAsync()
        {
            await JSRuntime.InvokeAsync<object>("outsideClickHandler.addEvent", Id, DotNetObjectReference.Create(this));

            await base.OnInitializedAsync();
        }

        [JSInvokable]
        public void InvokeClickOutside()
        {
            OnClickOutside?.Invoke();
        }


    }
}
