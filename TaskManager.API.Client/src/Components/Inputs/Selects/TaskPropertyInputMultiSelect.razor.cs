/*
 * A generic Blazor multi-select dropdown. It shows a clickable summary of the chosen items and,
 * once opened, a popup that lists each option with a read-only checkbox, plus All and Clear
 * actions. The selection lives in the inherited Value list. Toggling an option, selecting all or
 * clearing first edits Value, then awaits HandleOnChange and HandlenOnInput, rebuilds the summary
 * through SyncDisplayValue and re-renders. Options are matched by CompareSelector when it is set,
 * and by the list's default equality otherwise. After the first render the component registers
 * itself with a JavaScript click tracker, which calls HandleOutsideClick to close the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TaskManager.API.Client.Components.Inputs.Checkbox;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs.Selects
{
    public class TaskPropertyInputMultiSelect<TItem> : BaseInput<List<TItem>>
    {
        /// <summary>
        /// Read from the inherited Attributes and written as the root div's id attribute.
        /// </summary>
        private string Id => Attributes.Id;


        #region Services

        [Inject]
        private EncryptionService EncryptionService { get; set; } = null!;

        [Inject]
        private VersionReportPDFService VersionReportPDFService { get; set; } = null!;

        [Inject]
        private NavigationService NavigationService { get; set; } = null!;

        [Inject]
        private LoadingService LoadingService { get; set; } = null!;



        #endregion Services

        #region Http Services
        [Inject]
        private IVersionREST VersionREST { get; set; } = null!;

        [Inject]
        private IGoogleRest GoogleRest { get; set; } = null!;

        [Inject]
        private IProjectRest ProjectRest { get; set; } = null!;

        [Inject]
        private NavigationManager Navigation { get; set; } = null!;

        [Inject]
        private LocalStorageService LocalStorageService { get; set; } = null!;

        [Inject]
        private ITaskRest TaskRest { get; set; } = null!;
        [Inject]
        private IFilterRest FilterRest { get; set; } = null!;

        [Inject]
        private IJSInteropService JSInteropService { get; set; } = null!;

        [Inject]
        private AlertService AlertService { get; set; } = null!;



        [Inject]
        private IJSRuntime JSRuntime { get; set; } = null!;
        [Inject]
        private ITaskExcelService TaskExcelService { get; set; } = null!;



        [Inject]
        private IFileRest FileRest { get; set; } = null!;



        [Inject]
        private IUserRest UserRest { get; set; } = null!;


        [Inject]
        private IModuleDocumentRest ModuleDocumentRest { get; set; } = null!;
        [Inject]
        private IJSRuntime JSRunTime { get; set; } = null!;

        #endregion Http Services


        /// <summary>
        /// The popup rows follow this list's order, and SelectAll copies exactly these items into
        /// Value.
        /// </summary>
        [Parameter]
        public List<TItem> Options { get; set; } = new();

        /// <summary>
        /// OptionToString uses this for both the popup rows and the comma-joined summary; when it
        /// is null, the item's ToString is used instead.
        /// </summary>
        [Parameter]
        public Func<TItem, string>? InputDisplayTextSelector { get; set; }

        /// <summary>
        /// A selector function to get the specific sub property of the TItem object that is used to compare two options as equal.
        /// If you dont specify a CompareSelector, the method used will be reference compare
        /// </summary>
        [Parameter]
        public Func<TItem, object>? CompareSelector { get; set; }

        /// <summary>
        /// Bound to the summary text's click. That click also bubbles to the enclosing div, which
        /// opens the popup, so both run.
        /// </summary>
        [Parameter]
        public Action? OnSelectClick { get; set; }

        /// <summary>
        /// The summary text, rebuilt by SyncDisplayValue: the comma-joined option texts, or "?"
        /// when Value is empty.
        /// </summary>
        private string _displayValue = string.Empty;

        /// <summary>
        /// Popup open flag. Clicking the summary sets it to true, and only HandleOutsideClick sets
        /// it back to false.
        /// </summary>
        private bool showSuggestions;

        /// <summary>
        /// Captured root element, handed to the JavaScript click tracker so that it can tell which
        /// clicks fall outside this component.
        /// </summary>
        private ElementReference refComponent;

        #region Layout

        /// <summary>
        /// Emitted as raw markup at the start of every render, ahead of the root div.
        /// </summary>
        private const string MultiSelectStyle = "<style>\r\n    .property-input-multi {\r\n        border: none;\r\n        background: transparent;\r\n        color: #0f5b99;\r\n        font-size:14px;\r\n        text-wrap:wrap;\r\n    }\r\n\r\n        .property-input-multi:hover {\r\n            color: #ff008c !important\r\n        }\r\n    .property-elements-multi-select{\r\n        position: absolute;\r\n        background-color: white;\r\n        z-index: 1000;\r\n        top: 100%;\r\n        width:min-content;\r\n        box-shadow: 0px 2px 6px rgba(0, 0, 0, 0.15);\r\n        max-height:300px;\r\n        overflow-y:auto;\r\n    }\r\n\r\n\r\n        .property-elements-multi-select .tools {\r\n            display:flex;\r\n            justify-content:space-around;\r\n            width: 100%;\r\n        }\r\n\r\n        .property-elements-multi-select .element {\r\n            padding: 5px 10px 5px 10px;\r\n            cursor:pointer;\r\n            text-wrap:nowrap;\r\n            font-weight:normal;\r\n            font-size:14px;\r\n            color:initial;\r\n            display:flex;\r\n            width: -webkit-fill-available;\r\n    }\r\n\r\n    .element:hover{\r\n        background: #d4edff;\r\n    }\r\n</style>\r\n\r\n";

        /// <summary>
        /// Render tree written by hand with literal sequence numbers so that Blazor's diff can
        /// match nodes between renders. Inside the loop, every option row reuses the same numbers
        /// 25 to 32.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, MultiSelectStyle);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", Id);
            builder.AddAttribute(3, "class", "d-flex  flex-column position-relative");
            builder.AddElementReferenceCapture(4, reference => refComponent = reference);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex flex-column cursor-pointer");
            // Only opens the popup and never toggles it, so clicking the summary while the popup
            // is open keeps it open.
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                showSuggestions = true;
                StateHasChanged();
            }));
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "property-input-multi font-14");
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSelectClick!));
            builder.AddContent(11, _displayValue);
            builder.CloseElement();
            builder.CloseElement();
            if (showSuggestions)
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "property-elements-multi-select");
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "tools");
                builder.OpenElement(16, "span");
                builder.AddAttribute(17, "class", "btn btn-link");
                builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectAll));
                builder.AddMarkupContent(19, "\r\n                    All\r\n                ");
                builder.CloseElement();
                builder.AddMarkupContent(20, "\r\n                ");
                builder.OpenElement(21, "span");
                builder.AddAttribute(22, "class", "btn btn-link");
                builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UnselectAll));
                builder.AddMarkupContent(24, "\r\n                    Clear\r\n                ");
                builder.CloseElement();
                builder.CloseElement();
                // Clicking a row toggles that option through OnSelect. The checkbox is read-only
                // and only mirrors IsItemSelected, so the row's click handler does all the
                // changing.
                foreach (var element in Options)
                {
                    builder.OpenElement(25, "div");
                    builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => OnSelect(element))));
                    builder.AddAttribute(27, "class", "element");
                    builder.OpenComponent<CustomInputCheckbox>(28);
                    builder.AddAttribute(29, "Readonly", true);
                    builder.AddAttribute(30, "Value", IsItemSelected(element));
                    builder.CloseComponent();
                    builder.AddMarkupContent(31, "\r\n                    ");
                    builder.AddContent(32, OptionToString(element));
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        #endregion Layout

        /// <summary>
        /// Rebuilds the summary whenever the parent supplies parameters, so a Value changed outside
        /// the component shows up.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await SyncDisplayValue();
            await base.OnParametersSetAsync();
        }

        /// <summary>
        /// Value is replaced with a new list built from Options, so later edits to Value leave
        /// Options unchanged. The change handlers run before the summary is rebuilt.
        /// </summary>
        private async Task SelectAll()
        {
            Value = Options.ToList();
            await HandleOnChange(Value);
            await HandlenOnInput(Value);
            await SyncDisplayValue();
            StateHasChanged();
        }

        /// <summary>
        /// Empties the current list in place rather than assigning a new one, so any other holder
        /// of this same list instance also sees it emptied.
        /// </summary>
        private async Task UnselectAll()
        {
            Value.Clear();
            await HandleOnChange(Value);
            await HandlenOnInput(Value);
            await SyncDisplayValue();
            StateHasChanged();
        }

        /// <summary>
        /// Null items are ignored. With a CompareSelector, deselecting removes every entry whose
        /// key matches: if Value holds two items keyed 5, clicking an option keyed 5 removes both.
        /// Without one, List.Remove drops only the first equal entry.
        /// </summary>
        private async Task OnSelect(TItem item)
        {
            if (item == null) return;

            if (IsItemSelected(item))
            {
                if (CompareSelector is null) Value.Remove(item);
                else Value.RemoveAll(i => Equals(CompareSelector(i), CompareSelector(item)));
            }
            else
            {
                Value.Add(item);
            }
            await HandleOnChange(Value);
            await HandlenOnInput(Value);
            await SyncDisplayValue();
            StateHasChanged();
        }


        /// <summary>
        /// The element reference is only valid after rendering, so registration waits for the first
        /// render. The DotNetObjectReference is stored in ClickTrackingReference and passed to
        /// initComponentClickTracking together with refComponent.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await SyncDisplayValue();
                ClickTrackingReference = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeVoidAsync("initComponentClickTracking", ClickTrackingReference, refComponent);
            }


            await base.OnAfterRenderAsync(firstRender);

        }


        /// <summary>
        /// This method is called by the javascript
        /// </summary>
        [JSInvokable]
        public async void HandleOutsideClick()
        {
            // Re-renders only when the popup was actually open, so outside clicks on a closed
            // popup cost no render.
            if (showSuggestions)
            {
                showSuggestions = false;
                StateHasChanged();
            }

        }

        /// <summary>
        /// Returns an empty string for null, the selector's text when a selector is given, and
        /// otherwise ToString, falling back to "No text" when ToString returns null.
        /// </summary>
        private string OptionToString(TItem option)
        {
            if (option is null) return string.Empty;

            if (InputDisplayTextSelector is not null)
            {
                return InputDisplayTextSelector(option);
            }
            return option.ToString() ?? "No text";
        }

        /// <summary>
        /// A linear scan. Keys from CompareSelector are compared with object.Equals, so boxed value
        /// keys match by value: two distinct objects whose selector returns the int 3 count as the
        /// same option.
        /// </summary>
        private bool IsItemSelected(TItem option)
        {
            if (CompareSelector is null)
            {
                return Value.Contains(option);
            }

            foreach (var i in Value)
            {
                if (Equals(CompareSelector(i), CompareSelector(option)))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Example: selected items shown as "A" and "B" give "A,B", joined with no space. An empty
        /// Value gives "?".
        /// </summary>
        private async Task SyncDisplayValue()
        {
            if (Value.Count == 0)
            {
                _displayValue = "?";
                return;
            }
            List<string> displayedValues = new();
            foreach (var item in Value)
            {
                displayedValues.Add(OptionToString(item));
            }
            _displayValue = string.Join(",", displayedValues);

        }

        #region Inputs

       

        #endregion Inputs

    }
}
