/*
 * Base for a generic multi-select dropdown. Captions come from CaptionFunc, and values from
 * ValueFunc. The open or closed state is held in Display as "none" or "block": OnFocus opens it
 * and OnFocusOut closes it. SelectElement, SelectAllClick and ClearAllClick change
 * SelectedElements. Select-all and clear also notify the parent at once. A single toggle only
 * reaches the parent through SelectedElementsChanged when the dropdown closes or
 * InvokeSelectedChanged is called. When a FilterState is supplied, the instance registers itself
 * with it on initialization and again on focus and close.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Features;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Components
{
    public class MultiSelectDropdownBase<TElement,TValueType> : ComponentBase, IMultiSelectDropdown, IDropdown
    {
        private List<TElement> elements;
        [Parameter]
        public List<TElement> Elements
        {
            get
            {
                // A null backing list yields a fresh empty list on each read, so items added to
                // that returned list are not kept.
                if(elements == null)
                {
                    return new List<TElement>();
                }
                return elements;
            }
            set
            {
                elements = value;
            }
        }

        [Parameter]
        public List<TElement> SelectedElements { get; set; } = new List<TElement>();

        [Parameter]
        public bool RightRound { get; set; }

        [Parameter]
        public EventCallback<List<TElement>> ElementsChanged { get; set; }

        [Parameter]
        public Func<TElement,string> CaptionFunc { get; set; }

        [Parameter]
        public Func<TElement, TValueType> ValueFunc { get; set; }

        [Parameter]
        public Action OnValueChange { get; set; }

        [Parameter]
        public Action OnFocusAction { get; set; }


        [Parameter]
        public bool SelectAllOptionOn { get; set; }
        [Parameter]
        public bool SelectAllOn { get; set; }

        [Parameter]
        public EventCallback<List<TElement>> SelectedElementsChanged { get; set; }

        [Parameter]
        public bool TopExpand { get; set; }

        [Parameter]
        public int TabIndex { get; set; }

        [Parameter]
        public Action OnSelectAction { get; set; }

        [Parameter]
        public FilterState FilterState { get; set; }

        [Parameter]
        public string FilterName { get; set; }

        [Parameter] public string Classes { get; set; } = "";

        [Parameter] public string InputClasses { get; set; } = "";

        [Parameter] public bool IsDisabled { get; set; }

        public string InputText { get; set; }

        public string Display { get; set; } = "none";

        /// <summary>
        /// Text shown in the closed input. Typed InputText wins when it is not blank. After that,
        /// the caption depends on the selection: none, one, all (compared by count only), or
        /// several. With the "default" class, an empty selection shows "?" and several items are
        /// listed by caption.
        /// </summary>
        public string DisplayCaption
        {
            get
            {
                if (string.IsNullOrWhiteSpace(InputText))
                {
                    if (SelectedElements == null || SelectedElements.Count() == 0)
                    {
                        if (Classes.Contains("default"))
                            return "?";

                        return "";
                    }
                    else if (SelectedElements.Count() == 1)
                    {
                        return CaptionFunc(SelectedElements.FirstOrDefault());
                    }
                    else if (SelectedElements.Count() == Elements.Count())
                    {
                        return "All";
                    }
                    else
                    {
                        if (Classes.Contains("default"))
                        {
                            string a = "";
                            foreach (var item in SelectedElements)
                            {
                                a += CaptionFunc(item) + ", ";
                            }

                            // Each caption is followed by ", ". For captions A and B this builds
                            // "A, B, ", and the trim gives "A, B".
                            return a.Trim(new char[] {',',' '});
                        }
                        return "Multi";
                    }
                }
                else
                {
                    return InputText;
                }
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {

            // Runs only once, after the first render, so the parent's initial lists are already
            // set.
            if (firstRender)
            {
                if (SelectAllOn)
                {
                    // Copying Elements means later toggles change the selection and not the source
                    // list.
                    SelectedElements = new List<TElement>(Elements);
                    await SelectedElementsChanged.InvokeAsync(SelectedElements);
                }
                // Covers a parent that passes every element already selected, so the select-all
                // state matches what is shown.
                if (SelectedElements != null
                    && Elements != null
                    && SelectedElements.Count() == Elements.Count())
                {
                    SelectAllOn = true;
                }
            }
        }

        protected async override Task OnInitializedAsync()
        {
            if (FilterState != null)
            {
                if (FilterState.Dropdowns != null)
                {
                    // Registers only when no dropdown with this FilterName is already in
                    // FilterState.Dropdowns.
                    if (!FilterState.Dropdowns.Any(p => p.FilterName == FilterName))
                    {
                        Console.WriteLine("FilterName " + FilterName);
                        FilterState?.AddDropdownInstance(this);
                    }
                }
            }

            await InvokeAsync(() => StateHasChanged());
        }

        public async Task OnFocus()
        {
            Display = "block";

            // For this FilterName, every element must be an IdNameDTO, or the cast throws.
            if (FilterName == "AllFixers")
            {
                foreach (var e in Elements)
                {
                    Console.WriteLine(((IdNameDTO)(object)e).Name + " from dropdown");
                }
            }

            if (FilterName == "VrsionModules")
            {
                Console.WriteLine("VrsionModules Display " + Display);
            }

            // Renders once so the opened list shows before FilterState and OnFocusAction run, then
            // renders again after them.
            await InvokeAsync(() => StateHasChanged());

            FilterState?.AddDropdownInstance(this);

            OnFocusAction?.Invoke();

            await InvokeAsync(() => StateHasChanged());
        }

        /// <summary>
        /// Toggles one element in the current SelectedElements list in place. SelectAllOn is then
        /// set by comparing counts. The method is async void, so callers cannot await the
        /// re-render.
        /// </summary>
        public async void SelectElement(TElement element)
        {
            if (SelectedElements.Contains(element))
            {
                SelectedElements.Remove(element);
            }
            else
            {
                SelectedElements.Add(element);
            }

            if (SelectedElements.Count() == Elements.Count())
            {
                SelectAllOn = true;
            }
            else
            {
                SelectAllOn = false;
            }
            // SelectedElementsChanged is not raised here; the parent hears of the change on
            // OnFocusOut or InvokeSelectedChanged.
            OnSelectAction?.Invoke();
            await InvokeAsync(() => StateHasChanged());
        }

        public async void SelectAllClick()
        {
            SelectAllOn = true;
            // A new list replaces the old selection reference, so the parent receives a separate
            // list from Elements.
            SelectedElements = new List<TElement>(Elements);
            await SelectedElementsChanged.InvokeAsync(SelectedElements);
            OnSelectAction?.Invoke();
            await InvokeAsync(() => StateHasChanged());
        }

        public async void ClearAllClick()
        {
            SelectAllOn = false;
            // A new empty list is handed to the parent rather than clearing the old list.
            SelectedElements = new List<TElement>();
            await SelectedElementsChanged.InvokeAsync(SelectedElements);
            OnSelectAction?.Invoke();
            await InvokeAsync(() => StateHasChanged());
        }

        public async void InvokeSelectedChanged()
        {
            await SelectedElementsChanged.InvokeAsync(SelectedElements);
        }

        public async Task OnFocusOut()
        {
            // The guard means a close notifies the parent only once, even if several outside
            // clicks arrive while it is already closed.
            if (Display == "block")
            {
                Display = "none";

                Console.WriteLine("OutsideClick called");

                FilterState?.AddDropdownInstance(this);

                await InvokeAsync(() => StateHasChanged());

                // The parent is told about the selection only after the closed state has rendered,
                // and OnValueChange runs after that.
                await SelectedElementsChanged.InvokeAsync(SelectedElements);

                OnValueChange?.Invoke();

                await InvokeAsync(() => StateHasChanged());


            }
        }


    }
}
