/*
 * Lets the user pick any number of items from Options and keeps them as the List<T> Value. A
 * clickable header shows the chosen items' display text joined by commas, either in a read-only
 * text box or through the caller's TriggerFragment, and clicking it opens a dropdown table.
 * Clicking a row toggles that option, and the header cells select or clear every option; each
 * change reports the list through HandlenOnInput and then HandleOnChange, and then re-renders. The
 * dropdown closes only when the JavaScript click tracking, set up on the first render around the
 * root element, calls HandleOutsideClick, which also passes the prior open state to
 * DropdownStateChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.Models;

namespace TaskManager.API.Client.Components.Inputs
{
    public class CustomInputMultiSelect<T> : BaseInput<List<T>>
    {
        /// <summary>
        /// Each entry becomes one row, in list order; no filtering is applied.
        /// </summary>
        [Parameter]
        public List<T> Options { get; set; } = new List<T>();

        [Parameter]
        public SelectColumnBuilder<T> OptionsColumnBuilder { get; set; } = new SelectColumnBuilder<T>();

        /// <summary>
        /// When null, OptionToString falls back to the option's own ToString.
        /// </summary>
        [Parameter]
        public Func<T, string> InputDisplayTextSelector { set; get; }

        /// <summary>
        /// Rebuilt from Value at the start of every render, so no handler has to keep it up to
        /// date.
        /// </summary>
        private string inputValue = string.Empty;

        /// <summary>
        /// Set only by OpenDropdown and cleared only by HandleOutsideClick.
        /// </summary>
        private bool showSuggestions;

        private string _scrollId;

        /// <summary>
        /// Receives the joined display text and takes the place of the default read-only box. It
        /// sits inside the clickable header, so clicking it opens the dropdown.
        /// </summary>
        [Parameter]
        public RenderFragment<string> TriggerFragment { get; set; }

        [Parameter]
        public RenderFragment EndInput { get; set; }

        /// <summary>
        /// Called with the open state as it was before an outside click, so false means the click
        /// came while the dropdown was already closed.
        /// </summary>
        [Parameter]
        public Action<bool> DropdownStateChanged { get; set; }

        /// <summary>
        /// Root element captured during rendering and handed to initComponentClickTracking on the
        /// first render.
        /// </summary>
        ElementReference refComponent;

        /// <summary>
        /// The box (or the caller's trigger) shows the selected items' text; a click opens the list of
        /// options, each with a checkbox, below "Select all" and "Clear all".
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Example: with two options chosen whose display texts are A and B this gives "A, B";
            // an empty Value gives an empty string.
            inputValue = string.Join(", ", Value.Select(OptionToString));

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex  flex-column position-relative  " + GetAttribute(AttributeType.Class));
            builder.AddAttribute(2, "style", GetAttribute(AttributeType.Style));
            builder.AddElementReferenceCapture(3, value => refComponent = value);

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "d-flex flex-column cursor-pointer");
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenDropdown));
            if (!string.IsNullOrEmpty(LableText))
            {
                builder.OpenComponent<InputLabel>(7);
                builder.AddAttribute(8, "Required", Required);
                builder.AddAttribute(9, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(10, LableText)));
                builder.CloseComponent();
            }
            if (TriggerFragment != null)
            {
                builder.AddContent(11, TriggerFragment(inputValue));
            }
            else
            {
                builder.OpenElement(12, "input");
                builder.AddAttribute(13, "class", "form-control input-height custom-input h-100");
                builder.AddAttribute(14, "type", "text");
                builder.AddAttribute(15, "value", inputValue);
                builder.AddAttribute(16, "placeholder", Placeholder);
                builder.AddAttribute(17, "readonly", true);
                builder.CloseElement();
            }
            // EndInput also sits inside the clickable header, so clicking it opens the dropdown
            // too.
            builder.AddContent(18, EndInput);
            builder.CloseElement();

            // The dropdown holds the Select all and Clear all header cells first, then one row per
            // option.
            if (showSuggestions)
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "p-0 position-absolute bg-white mt-1 border top-100 z-1000 start-0 w-auto");
                builder.AddAttribute(21, "style", "font-weight:initial!important;top:100%;border-radius: .25rem;min-width:100%;max-height:46vh;overflow-y:auto");
                builder.OpenElement(22, "table");
                builder.AddAttribute(23, "class", "text-nowrap table table-borderless table-small-p m-0 table-middle-td");
                builder.OpenElement(24, "thead");
                builder.OpenElement(25, "tr");
                builder.AddAttribute(26, "class", "cursor-pointer hover-gray border-bottom");
                builder.OpenElement(27, "th");
                builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectAll));
                builder.AddContent(29, "Select all");
                builder.CloseElement();
                builder.OpenElement(30, "th");
                builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearAll));
                builder.AddContent(32, "Clear all");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(33, "tbody");
                foreach (var option in Options)
                {
                    builder.OpenElement(34, "tr");
                    builder.AddAttribute(35, "class", "cursor-pointer  hover-gray");
                    // The whole row takes the click. The checkbox in it is read-only and only
                    // shows whether Value contains the option.
                    builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSelect(option)));
                    builder.OpenElement(37, "td");
                    builder.OpenComponent<Checkbox.CustomInputCheckbox>(38);
                    builder.AddAttribute(39, "Value", Value.Contains(option));
                    builder.AddAttribute(40, "Readonly", true);
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.OpenElement(41, "td");
                    builder.AddContent(42, OptionToString(option));
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// The DotNetObjectReference lets the script call HandleOutsideClick. It is made once, on
        /// the first render, when refComponent has been captured.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                ClickTrackingReference = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeVoidAsync("initComponentClickTracking", ClickTrackingReference,
                                   refComponent);
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// ToList makes a new list, so later toggles on Value don't change Options itself.
        /// </summary>
        private async Task SelectAll()
        {
            this.Value = this.Options.ToList();
            await this.SelectedItemChanged();
            this.StateHasChanged();
        }

        /// <summary>
        /// Empties the current list in place instead of assigning a new one.
        /// </summary>
        private async Task ClearAll()
        {
            this.Value.Clear();

            await this.SelectedItemChanged();
            this.StateHasChanged();
        }

        /// <summary>
        /// Toggles by List.Contains, which uses the default equality of T, so for a class without
        /// its own Equals an option counts as chosen only when that same instance is in Value. A
        /// null item returns at once and reports nothing.
        /// </summary>
        private async Task OnSelect(T? item)
        {
            if (item == null) return;

            if (this.Value.Contains(item))
            {
                this.Value.Remove(item);

                
            }
            else
            {
                this.Value.Add(item);
            }

            await this.SelectedItemChanged();
            this.StateHasChanged();
        }

        /// <summary>
        /// Only opens the dropdown; clicking the header while it is open leaves it open.
        /// </summary>
        private async Task OpenDropdown()
        {
            showSuggestions = true;
            this.StateHasChanged();
        }

        /// <summary>
        /// Null gives an empty string; otherwise InputDisplayTextSelector is used when set; if
        /// ToString returns null, the text is "No text".
        /// </summary>
        private string OptionToString(T? option)
        {
            if (option == null) return string.Empty;

            if (InputDisplayTextSelector != null)
            {
                return InputDisplayTextSelector(option);
            }
            return option?.ToString() ?? "No text";
        }

        int FuzzyMatchScore(string suggestion, string userInput)
        {
            int distance = 0;
            int minLength = Math.Min(suggestion.Length, userInput.Length);

            for (int i = 0; i < minLength; i++)
            {
                if (suggestion[i] != userInput[i])
                {
                    distance++;
                }
            }
            return distance;
        }

        /// <summary>
        /// Called from JavaScript. The callback always fires, with the state before closing, but a
        /// re-render is asked for only when the dropdown was open.
        /// </summary>
        [JSInvokable]
        public async Task HandleOutsideClick()
        {
            this.DropdownStateChanged?.Invoke(showSuggestions);
            if (showSuggestions)
            {
                showSuggestions = false;
                this.StateHasChanged();
            }
        }

        /// <summary>
        /// Both handlers get the same list, the input handler first and then the change handler.
        /// </summary>
        private async Task SelectedItemChanged()
        {
            await this.HandlenOnInput(this.Value);
            await this.HandleOnChange(this.Value);
        }

        /// <summary>
        /// The base Readonly starts as true; the default text box is read-only in any case, since
        /// its readonly attribute is set to true.
        /// </summary>
        public CustomInputMultiSelect()
        {
            Readonly = true;
        }

        [Inject]
        private EncryptionService EncryptionService { get; set; }

        [Inject]
        private VersionReportPDFService VersionReportPDFService { get; set; }

        [Inject]
        private NavigationService NavigationService { get; set; }

        [Inject]
        private LoadingService LoadingService { get; set; }

        [Inject]
        private IVersionREST VersionREST { get; set; }

        [Inject]
        private IGoogleRest GoogleRest { get; set; }

        [Inject]
        private IProjectRest ProjectRest { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private LocalStorageService LocalStorageService { get; set; }

        [Inject]
        private ITaskRest TaskRest { get; set; }

        [Inject]
        private IFilterRest FilterRest { get; set; }

        [Inject]
        private IJSInteropService JSInteropService { get; set; }

        [Inject]
        private AlertService AlertService { get; set; }

        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        private ITaskExcelService TaskExcelService { get; set; }

        [Inject]
        private IFileRest FileRest { get; set; }

        [Inject]
        private IUserRest UserRest { get; set; }

        [Inject]
        private IModuleDocumentRest ModuleDocumentRest { get; set; }

        [Inject]
        private IJSRuntime JSRunTime { get; set; }
    }
}
