/*
 * Renders a dropdown picker over Options. When closed it is a text box, or a caller-supplied
 * trigger, showing the selected item's text; when open it is a table of options below it. Clicking
 * the box opens the list; choosing a row, the Unselect row or a call to HandleOutsideClick closes
 * it. inputValue is shared state: OnParametersSetAsync refills it from Value, typing overwrites
 * it, and GetSuggestions ranks Options against it when SuggestionSelector is set. A selection goes
 * through OnSelect or Unselect, which pass the item to HandleOnChange and then HandlenOnInput.
 * After the first render a script gets a reference to this component so it can call
 * HandleOutsideClick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs
{
    /// <summary>
    /// Generic over the option type; Value holds the selected TItem and Options the items offered.
    /// </summary>
    public class CustomInputSelect<TItem> : BaseInput<TItem>
    {
        private string Id => Attributes.Id;

        #region Parameters

        /// <summary>
        /// Columns for the header row and for each option row; with no columns each row shows one
        /// cell holding OptionToString of the option.
        /// </summary>
        [Parameter] public SelectColumnBuilder<TItem> OptionsColumnBuilder { get; set; } = new();
        [Parameter] public List<TItem> Options { get; set; } = new();
        /// <summary>
        /// Text for the selected item in the box, and for each row when no columns are set; without
        /// it the item's ToString is used.
        /// </summary>
        [Parameter] public Func<TItem, string> InputDisplayTextSelector { get; set; }
        [Parameter] public bool DisableAdditionalOptions { get; set; }
        [Parameter] public bool ElementIsDraggle { get; set; }
        [Parameter] public RenderFragment<string> TriggerFragment { get; set; }
        /// <summary>
        /// When set, the box accepts typing and its text filters Options through GetSuggestions;
        /// when null the box is read-only and every option is listed.
        /// </summary>
        [Parameter] public Func<TItem, string> SuggestionSelector { get; set; }
        [Parameter] public Action<string> OnInputSuggestion { get; set; }
        /// <summary>
        /// Item passed on by Unselect in place of a chosen option.
        /// </summary>
        [Parameter] public TItem Default { get; set; }
        [Parameter] public RenderFragment EndInput { get; set; }
        /// <summary>
        /// Called from HandleOutsideClick with whether the list was open just before the call.
        /// </summary>
        [Parameter] public Action<bool> DropdownStateChanged { get; set; }
        #endregion

        #region Services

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

        #endregion

        #region Properties

        /// <summary>
        /// Text shown in the box and used as the filter term by GetSuggestions.
        /// </summary>
        private string inputValue = string.Empty;
        /// <summary>
        /// Whether the option table is rendered; set by clicking the box, cleared by
        /// HandleOutsideClick.
        /// </summary>
        private bool showSuggestions = false;
        /// <summary>
        /// Root element, captured while rendering and handed to the click-tracking script after the
        /// first render.
        /// </summary>
        private ElementReference refComponent;
        public override bool Required
        {
            get => base.Required;
            // Picks the rule by the runtime type of the current Value, not by TItem: an int or
            // decimal 0 counts as empty, and a string counts as empty when null or "". Any other
            // Value, including null, sets base.Required instead; for example, TItem int? with
            // Value null takes that last branch.
            set
            {
                if (!value)
                {
                    return;
                }
                if (Value is int)
                {
                    ValidationInfoBuilder = ValidationInfoBuilder.Required(f => (int)(object)f != 0);
                }
                else if (Value is decimal)
                {
                    ValidationInfoBuilder = ValidationInfoBuilder.Required(f => (decimal)(object)f != 0);
                }
                else if (Value is string)
                {
                    ValidationInfoBuilder = ValidationInfoBuilder.Required(f => (string)(object)f != null && (string)(object)f != string.Empty);
                }
                else
                {
                    base.Required = value;
                }
            }
        }

        #endregion

        #region Methods

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Style block that sets the cell padding of the option table through the table-small-p
            // class.
            builder.AddMarkupContent(0, "<style>\r\n    .table-small-p {\r\n    }\r\n\r\n\r\n        .table-small-p th, .table-small-p td {\r\n            padding: 0.5rem !important;\r\n        }\r\n    </style>");

            // First failing validation entry; when present it adds the invalid class and supplies
            // the tooltip text.
            var invalidInfo = currentValidationInfo.FirstOrDefault(v => v.ValidationResult == false);

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", Id);
            builder.AddAttribute(3, "class", "d-flex  flex-column position-relative  " + GetAttribute(AttributeType.Class));
            builder.AddAttribute(4, "style", GetAttribute(AttributeType.Style));
            builder.AddElementReferenceCapture(5, value => refComponent = value);

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "d-flex flex-column cursor-pointer");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                showSuggestions = true;
                StateHasChanged();
            }));

            if (!string.IsNullOrEmpty(LableText))
            {
                builder.OpenComponent<InputLabel>(9);
                builder.AddAttribute(10, "Required", Required);
                builder.AddAttribute(11, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(12, LableText)));
                builder.CloseComponent();
            }

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "position-relative cursor-pointer");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", " " + (EndInput != null ? "input-group" : ""));

            if (TriggerFragment != null)
            {
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "cursor-pointer");
                // The trigger receives the current inputValue so it can display the selection
                // itself.
                builder.AddContent(19, TriggerFragment(inputValue));
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(20, "input");
                builder.AddAttribute(21, "autocomplete", "off");
                builder.AddAttribute(22, "class", "form-control input-height custom-input " + (invalidInfo != null ? "invalid" : "") + " h-100  ");
                builder.AddAttribute(23, "type", "text");
                builder.AddAttribute(24, "value", inputValue);
                builder.AddAttribute(25, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => HandleOnInputSuggestion(e)));
                builder.AddAttribute(26, "required", Required);
                builder.AddAttribute(27, "placeholder", Placeholder);
                // Without a SuggestionSelector typed text would filter nothing, so the box cannot
                // be typed into.
                builder.AddAttribute(28, "readonly", Readonly || SuggestionSelector == null);
                builder.AddAttribute(29, "disabled", Disabled);
                builder.CloseElement();
            }

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "input-group-append");
            if (EndInput != null)
            {
                builder.AddContent(32, EndInput);
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            if (invalidInfo != null && ShowValidationDetail)
            {
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "invalid-tooltip d-block");
                builder.AddAttribute(35, "style", "z-index:500;right:0;");
                builder.AddContent(36, invalidInfo.ErrorText);
                builder.CloseElement();
            }

            if (showSuggestions)
            {
                builder.OpenElement(37, "div");
                builder.AddAttribute(38, "class", "p-0 position-absolute bg-white mt-1 border top-100 z-1000 start-0 w-auto");
                builder.AddAttribute(39, "style", "font-weight:initial!important;top:100%;border-radius: .25rem;min-width:100%;max-height:46vh;overflow-y:auto");
                builder.OpenElement(40, "table");
                builder.AddAttribute(41, "class", "text-nowrap table table-borderless table-small-p m-0 table-middle-td");

                builder.OpenElement(42, "thead");
                // The Unselect row is offered only for optional fields and only when extra options
                // aren't disabled.
                if (!Required && !DisableAdditionalOptions)
                {
                    builder.OpenElement(43, "tr");
                    builder.AddAttribute(44, "class", " cursor-pointer hover-gray border-bottom");
                    builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Unselect));
                    builder.AddMarkupContent(46, "<th class=\"fw-normal \" colspan=\"99\">\r\n                                    Unselect\r\n\r\n                                </th>");
                    builder.CloseElement();
                }
                // The header row appears only if at least one column has a name; then every column
                // gets a header cell, empty names included, so headers line up with body cells.
                if (OptionsColumnBuilder.ColumnInfos.Any(c => !string.IsNullOrEmpty(c.ColumnName)))
                {
                    builder.OpenElement(47, "tr");
                    foreach (var column in OptionsColumnBuilder.ColumnInfos)
                    {
                        builder.OpenElement(48, "th");
                        builder.AddContent(49, column.ColumnName);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();

                // With no Options the body is skipped; if filtering leaves nothing, an empty tbody
                // is still rendered.
                if (Options.Count > 0)
                {
                    builder.OpenElement(50, "tbody");
                    // Rows built in this loop reuse the same sequence numbers on each pass, as
                    // Blazor expects for content repeated from one source position.
                    foreach (var option in GetSuggestions())
                    {
                        builder.OpenElement(51, "tr");
                        builder.AddAttribute(52, "class", "cursor-pointer  hover-gray");
                        builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSelect(option)));
                        // Stops the row click from bubbling to the row's ancestor elements.
                        builder.AddEventStopPropagationAttribute(54, "onclick", true);
                        if (OptionsColumnBuilder.ColumnInfos.Count > 0)
                        {
                            foreach (var column in OptionsColumnBuilder.ColumnInfos)
                            {
                                builder.OpenElement(55, "td");
                                builder.AddContent(56, column.ValueFunc(option));
                                builder.CloseElement();
                            }
                        }
                        else
                        {
                            builder.OpenElement(57, "td");
                            builder.AddContent(58, OptionToString(option));
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Clears the text, passes Default through the same two handlers as OnSelect, then closes
        /// the list; unlike OnSelect there is no null check, so a null Default is passed on.
        /// </summary>
        private async Task Unselect()
        {
            inputValue = string.Empty;
            await HandleOnChange(Default);
            await HandlenOnInput(Default);
            HandleOutsideClick();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Every parameter set rewrites inputValue from Value, so text typed but not selected
            // is replaced whenever the parent passes parameters again.
            inputValue = OptionToString(Value);
            await base.OnParametersSetAsync();
        }

        #region Suggestions
        /// <summary>
        /// With no text or no SuggestionSelector all Options are returned in order. Otherwise an
        /// option is kept when its selector text equals the input ignoring case, or when
        /// FuzzyMatchScore is at most 2; exact matches come first, then lower scores. For input
        /// "alpa", "Alpha" scores 2 ('A' against 'a' and 'h' against 'a') and is kept, while "Beta"
        /// scores 3 and is dropped.
        /// </summary>
        private List<TItem> GetSuggestions()
        {
            if (string.IsNullOrEmpty(inputValue) || SuggestionSelector == null)
                return Options;

            return Options
                .Select(suggestion => new
                {
                    Suggestion = suggestion,
                    Score = SuggestionSelector(suggestion).Equals(inputValue, StringComparison.OrdinalIgnoreCase)
                        ? 0 // Exact match (very relevant)
                        : FuzzyMatchScore(SuggestionSelector(suggestion), inputValue), // Fuzzy match
                    ExactMatch = SuggestionSelector(suggestion).Equals(inputValue, StringComparison.OrdinalIgnoreCase) // Ensure exact match
                })
                .Where(item => item.ExactMatch || item.Score <= 2) // Filter for exact matches or low fuzzy scores
                .OrderBy(item => item.ExactMatch ? 0 : 1) // Sort exact matches first
                .ThenBy(item => item.Score) // Then sort by fuzzy matching score
                .Select(item => item.Suggestion) // Select suggestions after sorting
                .ToList();
        }

        /// <summary>
        /// Counts case-sensitive mismatches position by position over the shorter string's length
        /// only. Characters past that length add nothing, so "Al" against input "Alpha" scores 0,
        /// and an empty suggestion always scores 0.
        /// </summary>
        private int FuzzyMatchScore(string suggestion, string userInput)
        {
            // Basic fuzzy match score (you can customize this for your own needs)
            int score = 0;
            int minLength = Math.Min(suggestion.Length, userInput.Length);

            for (int i = 0; i < minLength; i++)
            {
                if (suggestion[i] != userInput[i])
                {
                    score++;
                }
            }

            // The lower the score, the better the match
            return score;
        }
        #endregion

        /// <summary>
        /// A null item is ignored; otherwise the box text is updated before the handlers run, and
        /// the list is closed afterwards.
        /// </summary>
        private async Task OnSelect(TItem item)
        {
            if (item == null)
                return;

            inputValue = OptionToString(item);
            await HandleOnChange(item);
            await HandlenOnInput(item);
            HandleOutsideClick();
            StateHasChanged();
        }
        #endregion

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // refComponent is only filled during rendering, so it is first usable here, and
            // registration happens once.
            if (firstRender)
            {
                // Pass a .NET object reference directly to JavaScript
                ClickTrackingReference = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeVoidAsync("initComponentClickTracking", ClickTrackingReference, refComponent);
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        /// <summary>
        /// Marked JSInvokable so the script holding the object reference can call it. It reports
        /// the state from before closing, and re-renders only when the list was open, so calls
        /// while closed only repeat the notification.
        /// </summary>
        [JSInvokable]
        public void HandleOutsideClick()
        {
            DropdownStateChanged?.Invoke(showSuggestions);
            if (showSuggestions)
            {
                showSuggestions = false;
                StateHasChanged();
            }
        }

        private async Task HandleOnInputSuggestion(ChangeEventArgs e)
        {
            // A null event value becomes an empty string; the re-render then runs GetSuggestions
            // with the new text.
            inputValue = e.Value?.ToString() ?? string.Empty;
            OnInputSuggestion?.Invoke(inputValue);
            StateHasChanged();
        }

        /// <summary>
        /// Returns an empty string for null. The "No text" fallback applies only when ToString
        /// itself returns null.
        /// </summary>
        private string OptionToString(TItem option)
        {
            if (option == null)
                return string.Empty;

            if (InputDisplayTextSelector != null)
                return InputDisplayTextSelector(option);

            return option?.ToString() ?? "No text";
        }
    }
}
