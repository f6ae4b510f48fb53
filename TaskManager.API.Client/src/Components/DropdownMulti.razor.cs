/*
 * Renders a trigger that opens a menu of items, each toggled on or off by a click and marked with
 * a check when chosen, all inside an OutsideHandleContainer whose OnClickOutside closes the menu.
 * Open state lives only in IsOpen. The selection is the caller's own SelectedItems collection,
 * which the component edits in place before handing the caller a copy through
 * SelectedItemsChanged. A trigger click flips IsOpen, an item click flips that item's membership,
 * and neither action undoes the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TaskManager.API.Client.Services;
using TaskManager.API.Client.Interfaces;

namespace TaskManager.API.Client.Components
{
    public class DropdownMulti<TItem> : ComponentBase
    {

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<OutsideHandleContainer>(0);
            // ClickOutside is passed as a plain Action rather than an EventCallback, so it has to
            // call StateHasChanged itself to re-render.
            __builder.AddAttribute(1, "OnClickOutside", new System.Action(ClickOutside));
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
            {
                __builder2.OpenElement(3, "div");
                __builder2.AddAttribute(4, "class", "position-relative");

                __builder2.OpenElement(5, "div");
                __builder2.AddAttribute(6, "class", "dropdown");
                __builder2.AddAttribute<MouseEventArgs>(7, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, new System.Action(ToggleDropdown)));

                __builder2.AddContent(8, TriggerElement);
                __builder2.CloseElement();

                if (IsOpen)
                {
                    __builder2.OpenElement(9, "ul");
                    __builder2.AddAttribute(10, "class", "dropdown-menu show");
                    // Items and SelectedItems must both be non-null while the menu is open,
                    // because both are used here directly.
                    foreach (var item in Items)
                    {
                        __builder2.OpenElement(11, "li");
                        // The foreach variable is new on each pass, so each lambda toggles its own
                        // item. The sequence numbers 11 to 15 repeat for every item, so rows are
                        // diffed by position.
                        __builder2.AddAttribute<MouseEventArgs>(12, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleItemSelected(item)));

                        __builder2.AddAttribute(13, "class", "dropdown-item d-flex align-items-center");

                        // Membership follows TItem's equality through Contains. For example, with
                        // items A, B and C and SelectedItems holding only B, only B's row gets the
                        // check mark.
                        if (SelectedItems.Contains(item))
                        {
                            __builder2.AddMarkupContent(14, "<span class=\"me-2\">&#10003;</span>");
                        }

                        __builder2.AddContent(15, ItemTemplate(item));


                        __builder2.CloseElement();
                    }

                    __builder2.CloseElement();
                }


                __builder2.CloseElement();

            }));

            __builder.CloseComponent();
        }

        [Parameter]
        public RenderFragment TriggerElement { get; set; }

        [Parameter]
        public RenderFragment<TItem> ItemTemplate { get; set; }

        [Parameter]
        public IEnumerable<TItem> Items { get; set; }

        [Parameter]
        public ICollection<TItem> SelectedItems { get; set; }

        [Parameter]
        public Action<List<TItem>> SelectedItemsChanged { get; set; }


        private bool IsOpen { get; set; } = false;

        /// <summary>
        /// Clicking the trigger a second time closes the menu again.
        /// </summary>
        private void ToggleDropdown()
        {
            IsOpen = !IsOpen;
            StateHasChanged();
        }

        /// <summary>
        /// SelectedItems must accept Add and Remove, because the caller's collection is changed in
        /// place, and SelectedItemsChanged must be set. Example: with SelectedItems {B}, clicking B
        /// leaves it empty and the callback gets a new empty List. The menu stays open, so several
        /// items can be toggled in a row.
        /// </summary>
        private void ToggleItemSelected(TItem item)
        {
            if (SelectedItems.Contains(item))
            {
                SelectedItems.Remove(item);
            }
            else
            {
                SelectedItems.Add(item);
            }

            SelectedItemsChanged(SelectedItems.ToList());
            StateHasChanged();
        }

        /// <summary>
        /// Re-renders only when the menu was actually open, so outside clicks while it is closed do
        /// nothing.
        /// </summary>
        private void ClickOutside()
        {
            if (IsOpen)
            {
                IsOpen = false;
                StateHasChanged();
            }
        }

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
    }
}
