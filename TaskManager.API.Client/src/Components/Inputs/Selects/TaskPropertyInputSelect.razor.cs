/*
 * Renders a text box with a clickable list of options below it; typing narrows the list, and
 * clicking an entry commits it as the value. The box's text is never set through the render tree.
 * It is written only by the script function setInputValue, so re-renders do not overwrite what the
 * user types. suggestionValue holds the typed filter and showSuggestions the open state. A click
 * on the wrapper opens the list, and choosing, clearing or an outside click reported by script
 * closes it, with GetSuggestions scoring each option through FuzzyMatchScore.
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

namespace TaskManager.API.Client.Components.Inputs.Selects
{
    public class TaskPropertyInputSelect<TItem> : BaseInput<TItem>
    {
        private string Id => Attributes.Id;

        /// <summary>
        /// True while the option list is shown; set by a click on the wrapper and cleared only in
        /// HandleOutsideClick, which both selection paths and script call.
        /// </summary>
        private bool showSuggestions = false;

        /// <summary>
        /// Captured outer element, handed to initComponentClickTracking on first render together
        /// with a reference to this component.
        /// </summary>
        private ElementReference refComponent;


        [Parameter]
        public Func<TItem, string> InputDisplayTextSelector { get; set; }

        [Parameter]
        public Func<TItem, string> SuggestionSelector { get; set; }

        [Parameter]
        public Action OnSelectClick { get; set; }

        [Parameter]
        public List<TItem> Options { get; set; } = new List<TItem>();

        /// <summary>
        /// Text typed since the last commit; empty means no filter, and every path that commits or
        /// closes the list resets it.
        /// </summary>
        private string suggestionValue = string.Empty;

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

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", Id);
            builder.AddAttribute(2, "class", "d-flex  flex-column position-relative");
            builder.AddAttribute(3, "b-emunyvtn2g");
            builder.AddElementReferenceCapture(4, value => refComponent = value);

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex flex-column cursor-pointer");
            // Clicking anywhere in this wrapper, the input included, opens the list; it closes
            // again only through HandleOutsideClick.
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                showSuggestions = true;
                StateHasChanged();
            }));
            builder.AddAttribute(8, "b-emunyvtn2g");

            builder.OpenElement(9, "input");
            builder.AddAttribute(10, "autocomplete", "off");
            builder.AddAttribute(11, "class", "property-input font-14");
            builder.AddAttribute(12, "type", "text");
            // Each keystroke only updates the filter; Value is untouched until an entry is
            // clicked.
            builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => HandleOnInputSuggestion(e)));
            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSelectClick));
            builder.AddAttribute(15, "required", Required);
            builder.AddAttribute(16, "placeholder", Placeholder);
            builder.AddAttribute(17, "id", $"{Id}-input");
            // Without a SuggestionSelector typed text could filter nothing, so the box is
            // read-only and an option is picked by clicking alone.
            builder.AddAttribute(18, "readonly", Readonly || SuggestionSelector == null);
            builder.AddAttribute(19, "disabled", Disabled);
            builder.AddAttribute(20, "b-emunyvtn2g");
            builder.CloseElement();

            builder.CloseElement();

            // A read-only select never shows the list, even after a click on the wrapper.
            if (showSuggestions && !Readonly)
            {
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "property-elements");
                builder.AddAttribute(23, "b-emunyvtn2g");

                // An optional field gets a leading "?" entry that resets the value to default
                // through OnSelectClear.
                if (!Required)
                {
                    builder.OpenElement(24, "div");
                    builder.AddAttribute(25, "class", "element");
                    builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSelectClear()));
                    builder.AddAttribute(27, "b-emunyvtn2g");
                    builder.AddContent(28, "?");
                    builder.CloseElement();
                }

                foreach (var element in GetSuggestions())
                {
                    builder.OpenElement(29, "div");
                    // The foreach variable is fresh per iteration, so each handler passes its own
                    // item; sequence numbers repeat per entry, so entries are matched by position
                    // when the list re-renders.
                    builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSelect(element)));
                    builder.AddAttribute(31, "class", "element ");
                    builder.AddAttribute(32, "b-emunyvtn2g");
                    builder.AddContent(33, OptionToString(element));
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Writes the text of the incoming Value into the box whenever the parent sets parameters.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await SetDisplayValue(OptionToString(Value));

            await base.OnParametersSetAsync();
        }

        /// <summary>
        /// Returns all options in their given order when nothing is typed or there is no
        /// SuggestionSelector; otherwise keeps case-insensitive exact matches and options whose
        /// FuzzyMatchScore is at most 2.
        /// </summary>
        private List<TItem> GetSuggestions()
        {
            if (string.IsNullOrEmpty(suggestionValue) || SuggestionSelector == null)
            {
                return Options.ToList();
            }

            // Example with options "Open", "Done", "Dona" and input "done": "Done" equals it
            // ignoring case, so it is exact with score 0; "Dona" scores 2 (D/d and a/e differ) and
            // stays; "Open" scores 4 and is dropped. Exact matches sort first because false orders
            // before true, then by score; OrderBy is stable, so ties keep the Options order.
            return Options
                .Select(suggestion => new
                {
                    Suggestion = suggestion,
                    Score = SuggestionSelector(suggestion).Equals(suggestionValue, StringComparison.OrdinalIgnoreCase)
                                ? 0
                                : FuzzyMatchScore(SuggestionSelector(suggestion), suggestionValue),
                    ExactMatch = SuggestionSelector(suggestion).Equals(suggestionValue, StringComparison.OrdinalIgnoreCase)
                })
                .Where(item => item.ExactMatch || item.Score <= 2) // Ajusta el umbral del matching
                .OrderBy(item => !item.ExactMatch)  // Coincidencias exactas primero
                .ThenBy(item => item.Score)         // Luego las más cercanas
                .Select(item => item.Suggestion)
                .ToList();
        }

        /// <summary>
        /// Counts differing characters position by position, case-sensitively, over the shorter
        /// string's length only; extra characters on either side cost nothing. So "Do" against
        /// "Done" scores 0, and any input of one or two characters scores at most 2, which keeps
        /// every option.
        /// </summary>
        private int FuzzyMatchScore(string suggestion, string userInput)
        {
            var score = 0;
            var minLength = Math.Min(suggestion.Length, userInput.Length);

            for (int i = 0; i < minLength; i++)
            {
                if (suggestion[i] != userInput[i])
                    score++;
            }
            return score;
        }

        /// <summary>
        /// Commits the empty choice: the box shows "?" and default(TItem) goes to both the change
        /// and the input handlers of the base class.
        /// </summary>
        private async Task OnSelectClear()
        {
            suggestionValue = string.Empty;

            await SetDisplayValue("?");

            await HandleOnChange(default);

            await HandlenOnInput(default);

            // The list is open whenever this entry was clicked and the filter is already empty, so
            // this only closes it and keeps the "?" just written.
            HandleOutsideClick();

            StateHasChanged();
        }

        /// <summary>
        /// Commits a clicked entry in the same order as OnSelectClear: clear the filter, show the
        /// item's text, then notify the change and input handlers.
        /// </summary>
        private async Task OnSelect(TItem item)
        {

            // Cleared first so the HandleOutsideClick call below skips its restore branch and
            // leaves the item's text in place.
            suggestionValue = string.Empty;

            await SetDisplayValue(OptionToString(item));

            await HandleOnChange(item);

            await HandlenOnInput(item);

            HandleOutsideClick();

            StateHasChanged();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Repeats the write from OnParametersSetAsync, whose first pass runs before the
                // input has been rendered.
                await SetDisplayValue(OptionToString(Value));

                // Gives script a reference to this component and its outer element; through that
                // reference script can invoke the JSInvokable HandleOutsideClick. Done on the
                // first render only.
                ClickTrackingReference = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeVoidAsync("initComponentClickTracking", ClickTrackingReference, refComponent);
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        [JSInvokable]
        public async void HandleOutsideClick()
        {
            // Acts only on an open list; while closed, a call changes nothing and causes no
            // re-render.
            if (showSuggestions)
            {
                showSuggestions = false;

                // Typed but uncommitted text is discarded, and the box reverts to the text of the
                // current Value.
                if (!string.IsNullOrEmpty(suggestionValue))
                {
                    suggestionValue = string.Empty;
                    await SetDisplayValue(OptionToString(Value));
                }

                StateHasChanged();
            }
        }

        private async Task HandleOnInputSuggestion(ChangeEventArgs e)
        {
            // A null event value counts as empty, which removes the filter and shows every option.
            suggestionValue = e.Value?.ToString() ?? string.Empty;

            StateHasChanged();
        }

        /// <summary>
        /// Display text for an item: "?" for null, else InputDisplayTextSelector when set, else
        /// ToString, with "?" again if that returns null.
        /// </summary>
        private string OptionToString(TItem option)
        {
            if (option == null)
            {
                return "?";
            }

            if (InputDisplayTextSelector != null)
            {
                return InputDisplayTextSelector(option);
            }

            return option?.ToString() ?? "?";
        }

        private async Task SetDisplayValue(string value)
        {
            // A null text is sent as an empty string, so the box is cleared instead.
            await JSRuntime.InvokeVoidAsync("setInputValue", $"{Id}-input", value ?? string.Empty);
        }
    }
}
