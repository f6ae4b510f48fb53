/*
 * Parameters for a popup. Display and DisplayChanged follow the Blazor naming pair that lets a
 * parent two-way bind the visibility with @bind-Display.
 */
using Microsoft.AspNetCore.Components;
using System;

namespace TaskManager.API.Client.Components
{
    public class PopupBase : ComponentBase
    {
        [Parameter]
        public bool Display { get; set; }

        [Parameter]
        public EventCallback<bool> DisplayChanged { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }
        [Parameter]
        public string Title { get; set; }

        [Parameter]
        public bool IsLarge { get; set; }

        [Parameter]
        public bool IsImage { get; set; }

        [Parameter]
        public Action OnClose { get; set; }


    }
}
