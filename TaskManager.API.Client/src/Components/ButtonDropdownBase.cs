/*
 * Holds the state and logic of the dropdown whose markup ButtonDropdown builds. The selection is
 * kept as SelectedElement and exposed as SelectedValue through ValueFunc, so a parent can bind the
 * value two-way with SelectedValueChanged. SelectElement sets the element and raises
 * SelectedValueChanged, ValueSelected and OnValueChange in that order, then closes the list
 * through OnFocusOut. Whether the list is open is kept in selectListDisplay as "block" or "none".
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components
{
    public class ButtonDropdownBase<TElement, TValueType> : ComponentBase
    {
        [Inject]
        private IJSRuntime? JSRuntime { get; set; }
        private IEnumerable<TElement>? elements;
        [Parameter]
        public IEnumerable<TElement> Elements
        {
            get
            {
                if (elements == null)
                {
                    // Never returns null, so callers can enumerate without checking.
                    return Enumerable.Empty<TElement>();
                }
                return elements;
            }
            set
            {
                // Only a new collection instance clears the filter text; passing the same instance
                // again keeps what the user typed.
                if (!ReferenceEquals(elements, value)) inputText = "";
                elements = value;
            }
        }
        [Parameter]
        public Func<TElement, string> CaptionFunc { get; set; } = null!;
        [Parameter]
        public Func<TElement, TValueType> ValueFunc { get; set; } = null!;
        [Parameter]
        public TValueType SelectedValue { get
            {
                // With no element selected, the bound value is default, for example 0 for int or
                // null for a reference type.
                if (SelectedElement == null) { return default(TValueType); }
                return ValueFunc(SelectedElement);
            }
            set
            {
                // Picks the first element whose ValueFunc result equals value under the default
                // comparer. With values 1, 2, 2 and value 2, the first of the two is chosen; with
                // no match the selection becomes default(TElement). Elements and ValueFunc must
                // already be set.
                SelectedElement = Elements.Where(p => EqualityComparer<TValueType>.Default.Equals(ValueFunc(p), value)).FirstOrDefault();
            }
        }
        [Parameter]
        public EventCallback<TValueType> SelectedValueChanged { get; set; }
        [Parameter]
        public EventCallback<IEnumerable<TElement>> ElementsChanged { get; set; }
        [Parameter]
        public Action<TValueType> ValueSelected { get; set; } = null!;
        [Parameter]
        public Action OnValueChange { get; set; } = null!;
        [Parameter]
        public Action OnOutsideClick { get; set; } = null!;
        [Parameter]
        public string Classes { get; set; } = "";
        [Parameter]
        public bool IsDisabled { get; set; } = false;
        [Parameter]
        public int TabIndex { get; set; } = 0;
        [Parameter]
        public bool IsOpened { get; set; } = false;
        [Parameter]
        public bool NoWidth { get; set; } = false;

        private Task<IJSObjectReference>? _module;
        /// <summary>
        /// Imports ./js/dropdown.js on first access and caches the task, so later reads share the
        /// same module.
        /// </summary>
        private Task<IJSObjectReference> Module => _module ??= JSRuntime.InvokeAsync<IJSObjectReference>("import", "./js/dropdown.js").AsTask();

        public TElement SelectedElement { get; set; } = default(TElement)!;

        private string inputText = "";
        public string InputText { get { return inputText; } set { inputText = value;}  }
        /// <summary>
        /// A fresh GUID for each instance keeps the input and list ids unique when several
        /// dropdowns share a page.
        /// </summary>
        public string InputId { get; set; } = Guid.NewGuid().ToString();
        public string ListId { get; set; } = Guid.NewGuid().ToString();

        public string selectListDisplay = "none";
        public bool isTopUncover = false;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // After the first render, waits 300 ms and then sets selectListDisplay to block;
                // this method requests no re-render itself.
                await Task.Delay(300);
                selectListDisplay = "block";
            }
        }

        public async void RemoveSelection()
        {
            // Clears the selection and reports the SelectedValue, which is now default; the open
            // state of the list is left unchanged.
            SelectedElement = default(TElement)!;

            await SelectedValueChanged.InvokeAsync(SelectedValue);
            OnValueChange?.Invoke();
        }

        public async void SelectElement(TElement element)
        {
            SelectedElement = element;

            await SelectedValueChanged.InvokeAsync(SelectedValue);
            if (ValueSelected != null) ValueSelected.Invoke(SelectedValue);
            OnValueChange?.Invoke();

            // Closing last means OnOutsideClick also fires after a selection made while the list
            // was open.
            await OnFocusOut();
        }

        public async Task OnFocus()
        {
            selectListDisplay = "block";
            await InvokeAsync(() => { StateHasChanged(); });
            await InvokeAsync(() => { StateHasChanged(); });
        }

        public async Task OnFocusOut()
        {
            // Acting only while the list is open keeps repeated outside clicks from raising
            // OnOutsideClick more than once.
            if(selectListDisplay == "block")
            {
                selectListDisplay = "none";
                if(OnOutsideClick != null) OnOutsideClick.Invoke();
                await InvokeAsync(() => { StateHasChanged(); });
            }
        }
    }
}
