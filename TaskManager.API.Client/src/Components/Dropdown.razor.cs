/*
 * Renders a caller-supplied trigger that opens and closes a menu built from Items, with each item
 * drawn by ItemTemplate and reported to OnItemClick when clicked. The open state lives only in
 * IsOpen: the trigger's click toggles it, a click outside the wrapping OutsideHandleContainer
 * clears it, and picking an item leaves it as it is. Nothing is rendered for the items while the
 * menu is closed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using Microsoft.JSInterop;
using TaskManager.API.Client.Services;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client;

namespace TaskManager.API.Client.Components
{
    public class Dropdown<TItem>: ComponentBase
    {
        [Inject] private EncryptionService EncryptionService { get; set; }
        [Inject] private VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject] private NavigationService NavigationService { get; set; }
        [Inject] private LoadingService LoadingService { get; set; }
        [Inject] private IVersionREST VersionREST { get; set; }
        [Inject] private IGoogleRest GoogleRest { get; set; }
        [Inject] private IProjectRest ProjectRest { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private LocalStorageService LocalStorageService { get; set; }
        [Inject] private ITaskRest TaskRest { get; set; }
        [Inject] private IFilterRest FilterRest { get; set; }
        [Inject] private IJSInteropService JSInteropService { get; set; }
        [Inject] private AlertService AlertService { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private ITaskExcelService TaskExcelService { get; set; }
        [Inject] private IFileRest FileRest { get; set; }
        [Inject] private IUserRest UserRest { get; set; }
        [Inject] private IModuleDocumentRest ModuleDocumentRest { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }


        [Parameter]
        public RenderFragment TriggerElement { get; set; }

        [Parameter]
        public RenderFragment<TItem> ItemTemplate { get; set; }

        [Parameter]
        public IEnumerable<TItem> Items { get; set; }

        /// <summary>
        /// A plain Action, invoked for the clicked item inside an EventCallback created on this
        /// component, so the component re-renders afterward.
        /// </summary>
        [Parameter]
        public Action<TItem> OnItemClick { get; set; }

        /// <summary>
        /// Starts closed; the menu's ul exists in the markup only while this is true.
        /// </summary>
        private bool IsOpen { get; set; } = false;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<OutsideHandleContainer>(0);
            builder.AddAttribute(1, "OnClickOutside", new Action(ClickOutside));
            builder.AddAttribute(2, "ChildContent", new RenderFragment(content =>
            {
                content.OpenElement(3, "div");
                content.AddAttribute(4, "class", "dropdown");
                content.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleDropdown));
                content.AddContent(6, TriggerElement);
                content.CloseElement();

                if (IsOpen)
                {
                    content.OpenElement(7, "ul");
                    content.AddAttribute(8, "class", "dropdown-menu show");
                    // Items and ItemTemplate are used without null checks, so both must be set
                    // before the menu opens.
                    foreach (var item in Items)
                    {
                        content.OpenElement(9, "li");
                        // The lambda captures the loop's item, so each entry reports its own item;
                        // this click does not close the menu.
                        content.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnItemClick(item)));
                        content.AddAttribute(11, "class", "dropdown-item");
                        content.AddContent(12, ItemTemplate(item));
                        content.CloseElement();
                    }
                    content.CloseElement();
                }
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Called through an EventCallback from the trigger's div, flipping the menu open or shut
        /// on each click.
        /// </summary>
        private void ToggleDropdown()
        {
            IsOpen = !IsOpen;
            StateHasChanged();
        }

        /// <summary>
        /// Invoked as a plain Action by OutsideHandleContainer, not as an EventCallback, so
        /// StateHasChanged is needed for the closing to show; when the menu is already closed,
        /// nothing is re-rendered.
        /// </summary>
        private void ClickOutside()
        {
            if (IsOpen)
            {
                IsOpen = false;
                StateHasChanged();
            }
        }
    }
}
