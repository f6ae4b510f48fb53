/*
 * Generic Blazor drop-down that lists Elements, shows each one through CaptionFunc and binds the
 * chosen item to a value through ValueFunc. The list's visibility is the string Display, set to
 * block on focus and to none on selection or focus out. Each instance registers with a shared
 * FilterState under its FilterName. FilterState keeps one entry per name, and its IsOpened check
 * closes every registered list, so a page can close any open drop-down with one read.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components
{
    public class DropDownBoxBase<TElement, TValueType> : ComponentBase, IDropdown {

        #region Koji se treba definisati preko parametara
        [Parameter] public string Classes { get; set; } = "";
        private IEnumerable<TElement> elements;
        /// <summary>
        /// Null reads as an empty sequence. A set with another sequence clears the typed text; the
        /// same one re-sent on a parent re-render keeps it.
        /// </summary>
        [Parameter] public IEnumerable<TElement> Elements {
            get {
                if (elements == null) {
                    return Enumerable.Empty<TElement>();
                }
                return elements;
            }
            set {
                if (!ReferenceEquals(elements, value)) inputText = "";
                elements = value;
            }
        }
        [Parameter] public Func<TElement, string> CaptionFunc { get; set; } 
        [Parameter] public Func<TElement, TValueType> ValueFunc { get; set; }
        /// <summary>
        /// Maps to and from SelectedElement. Reading needs ValueFunc and gives default when nothing
        /// is chosen. Setting picks the first element whose value Equals the given one, and clears
        /// the selection when none matches.
        /// </summary>
        [Parameter] public TValueType SelectedValue {
            get {
                if (SelectedElement == null) {
                    return default;
                }
                return ValueFunc(SelectedElement);
            }
            set {
                SelectedElement = Elements.Where(p => EqualityComparer<TValueType>.Default.Equals(ValueFunc(p), value)).FirstOrDefault();
            }
        }
        [Parameter] public EventCallback<TValueType> SelectedValueChanged { get; set; }
        [Parameter] public EventCallback<IEnumerable<TElement>> ElementsChanged { get; set; }
        [Parameter] public Action OnValueChange { get; set; }
        [Parameter] public Action OnFocusAction { get; set; }
        [Parameter] public Action OnSelectAction { get; set; }
        [Parameter] public bool IsDisabled { get; set; }
        [Parameter] public int TabIndex { get; set; }
        [Parameter]
        public FilterState FilterState { get; set; }
        [Parameter]
        public string FilterName { get; set; }
        #endregion
        [Inject]
        public IJSRuntime JSRuntime { get; set; }
        private Task<IJSObjectReference> _module;
        /// <summary>
        /// Imports the script module on first use and caches the task, so later reads reuse the
        /// same import.
        /// </summary>
        private Task<IJSObjectReference> Module => _module ?? (_module = JSRuntime.InvokeAsync<IJSObjectReference>("import", "./js/dropdown.js").AsTask());

        /// <summary>
        /// A fresh GUID per instance keeps element ids unique when several drop-downs share a page.
        /// </summary>
        public string InputId { get; set; } = Guid.NewGuid().ToString();

        public string ListId { get; set; } = Guid.NewGuid().ToString();

        public TElement SelectedElement { get; set; }

        private string inputText = "";

        /// <summary>
        /// With a selection, the caption overwrites the stored text, unless the caption is null, in
        /// which case the previous text is shown. Without a selection, blank text in a component
        /// whose Classes contain default, in any case, shows a question mark. Setting text clears
        /// the selection, so typing deselects.
        /// </summary>
        public string InputText {
            get {
                if (SelectedElement != null) {
                    if (CaptionFunc(SelectedElement) != null) {
                        inputText = CaptionFunc(SelectedElement);
                    }
                    return inputText;
                }
                if (string.IsNullOrWhiteSpace(inputText) && Classes.ToLower().Contains("default")) {
                    return "?";
                }
                return inputText;
            }
            set {
                SelectedElement = default;
                inputText = value;
            }
        }

        public string Display { get; set; } = "none";
        public bool isTopUncover;

        protected override async Task OnInitializedAsync()
        {
            
             
            // Registers only when no entry with this FilterName exists yet; the first instance of
            // a name keeps the slot until a focus replaces it.
            if(FilterState != null) {
                if(FilterState.Dropdowns != null) { 
                    if(!FilterState.Dropdowns.Any(p=>p.FilterName == this.FilterName)) {
                        Console.WriteLine("FilterName " + FilterName);
                        FilterState?.AddDropdownInstance(this);
                    }
                }
            }
            
            await InvokeAsync(() => StateHasChanged());
        }

        /// <summary>
        /// OnSelectAction runs before the parent hears the now-default value, and OnValueChange
        /// runs after.
        /// </summary>
        public async Task RemoveSelection() {
            SelectedElement = default;
            OnSelectAction?.Invoke();
            await SelectedValueChanged.InvokeAsync(SelectedValue);
            OnValueChange?.Invoke();
        }

        public async Task SelectElement(TElement element) {
            SelectedElement = element;
            OnSelectAction?.Invoke();
            await SelectedValueChanged.InvokeAsync(SelectedValue);
            OnValueChange?.Invoke();
            // The list stays visible for a quarter second after the pick before it is hidden.
            await Task.Delay(250);
            Display = "none";
            await InvokeAsync(() => StateHasChanged());
        }

        public async Task OnFocus()
        {
            
            Display = "block";
            await InvokeAsync(() => StateHasChanged());
            // Re-registering on focus replaces any entry with the same FilterName, so FilterState
            // tracks the instance the user is working in.
            FilterState?.AddDropdownInstance(this);
            OnFocusAction?.Invoke();
            await InvokeAsync(() => StateHasChanged());
            await InvokeAsync(() => StateHasChanged());
        }

        public async Task OnFocusOut() {
            // Acts only while the list is shown, so repeated blur events cause no extra renders.
            if (Display == "block")
            {
                Display = "none";
                await InvokeAsync(() => StateHasChanged());
                FilterState?.AddDropdownInstance(this);
                await InvokeAsync(() => StateHasChanged());
            }
        }

    }


    /// <summary>
    /// Shared by the drop-downs of one page and holds at most one registered instance per
    /// FilterName.
    /// </summary>
    public class FilterState {
        public List<IDropdown> Dropdowns { get; set; } = new List<IDropdown>();

        public bool IsProjectOpened { get; set; }

        /// <summary>
        /// Reading has side effects. It finds the first registered list that is not hidden, lets a
        /// multi-select one raise its selection change, and sets IsProjectOpened for certain filter
        /// names. Then it hides every list, so a second read right after returns false.
        /// IsProjectOpened is only ever set to true here.
        /// </summary>
        public bool IsOpened {
            get {
                bool isOpened = false;
                foreach (var dropDown in Dropdowns)
                {
                    if (dropDown.FilterName == "VrsionModules")
                    {
                        Console.WriteLine("VrsionModules from FilterState Display " + dropDown.Display);
                    }
                    if (dropDown.Display != "none") {
                        if (dropDown is IMultiSelectDropdown multiSelect) {
                            multiSelect.InvokeSelectedChanged();
                            
                            if(dropDown.FilterName == "AllAttachModalProjects" || dropDown.FilterName.Contains("Vrsion"))
                            {
                                IsProjectOpened = true;
                            }
                        }
                        isOpened = true;
                        break;
                    }
                }
                if (isOpened) {
                    foreach (var dropDown in Dropdowns) {
                        dropDown.Display = "none";
                    }
                }
                Console.WriteLine($"isOpened = {isOpened}");
                return isOpened;
            }
        }

        /// <summary>
        /// Replaces any entry with the same FilterName and appends the new one, so each name keeps
        /// one instance and the latest is last.
        /// </summary>
        public void AddDropdownInstance(IDropdown dropdown) {
            if (Dropdowns.Any(p => p.FilterName == dropdown.FilterName)) {
                Dropdowns.RemoveAll(p => p.FilterName== dropdown.FilterName);
            }
            Dropdowns.Add(dropdown);
        }
    }
}
