/*
 * Applies the same text-box scheme as the non-nullable decimal input, but bound to a decimal?, so
 * a missing number is a valid value. The typed text is held in displayedValue and pushed into the
 * DOM with setInputValue. OnInput filters keystrokes and reports parsed numbers through
 * HandlenOnInput. InputChange commits the held text through HandleOnChange on the change event.
 * Parameter updates and the first render reset the text from Value.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using TaskManager.API.Client.Formaters;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs.Decimal
{
    public class CustomInputNullDecimal : BaseInput<decimal?>
    {
        private string id => Attributes.Id;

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

        private string _displayedValue = string.Empty;
        [Parameter] public int? MaxFraction { get; set; }

        /// <summary>
        /// The setter maps null to an empty string, so the Count and Last calls in OnInput and the
        /// DOM writes never receive null, whatever FormatNumber returns.
        /// </summary>
        private string displayedValue { get => _displayedValue; set => _displayedValue = value ?? string.Empty; }

        public override bool Required
        {
            get => base.Required;
            // Any non-null value counts as entered, so 0 passes here, unlike in the non-nullable
            // input; the builder returned by Required is stored back.
            set
            {
                if (value)
                {
                    ValidationInfoBuilder = ValidationInfoBuilder.Required((decimal? f) =>
                    {
                        return f != null || f is not null;
                    });
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The first failing entry both adds the invalid class and becomes the tooltip text
            // shown under the box.
            var validationErrorText = ValidationInfoBuilder.ValidationInfos.FirstOrDefault(v => v.ValidationResult == false);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column");

            if (!string.IsNullOrEmpty(LableText))
            {
                builder.OpenComponent<InputLabel>(2);
                builder.AddAttribute(3, "Required", Required);
                builder.AddAttribute(4, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(5, LableText)));
                builder.CloseComponent();
            }

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", " position-relative");

            // The box has no value attribute; its text changes only through setInputValue, so a
            // re-render leaves a partial entry in place.
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "autocomplete", "off");
            builder.AddAttribute(10, "id", id);
            builder.AddAttribute(11, "class", $"form-control custom-input {GetAttribute(AttributeType.Class)} {(validationErrorText != null ? "invalid" : "")} h-100  ");
            builder.AddAttribute(12, "style", GetAttribute(AttributeType.Style));
            builder.AddAttribute(13, "type", "text");
            builder.AddAttribute(14, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInput));
            builder.AddAttribute(15, "required", Required);
            builder.AddAttribute(16, "placeholder", Placeholder);
            builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, InputChange));
            builder.AddAttribute(18, "readonly", Readonly);
            builder.AddAttribute(19, "disabled", Disabled);
            builder.CloseElement();

            if (validationErrorText != null)
            {
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "invalid-tooltip d-block");
                builder.AddAttribute(22, "style", "z-index:500");
                builder.AddContent(23, validationErrorText.ErrorText);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnParametersSetAsync()
        {
            // If FormatNumber gives null for a null Value, the setter turns it into an empty box.
            displayedValue = NumberFormater.FormatNumber(Value);
            await JSRuntime.InvokeVoidAsync("setInputValue", id, displayedValue);
            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The element only exists after the first render, so the selection setup and this
                // text write happen once here.
                await JSRuntime.InvokeVoidAsync("initializeInputSelection", id);
                displayedValue = NumberFormater.FormatNumber(Value);
                await JSRuntime.InvokeVoidAsync("setInputValue", id, displayedValue);
            }


        }


        private async Task InputChange()
        {

            // Parses the held text rather than the event value and writes the formatted text
            // before calling HandleOnChange; if parsing fails, nothing is written or committed.
            if (NumberFormater.TryParse(displayedValue, out decimal? value))
            {
                await JSRuntime.InvokeVoidAsync("setInputValue", id, NumberFormater.FormatNumber(value));
                await HandleOnChange(value);

                StateHasChanged();
            }

        }
        private async Task OnInput(ChangeEventArgs e)
        {
            var inputValue = e.Value?.ToString() ?? string.Empty;

            if (string.IsNullOrEmpty(inputValue))
            {
                // Clearing the box stores empty text but calls no handler, so this keystroke does
                // not set Value to null.
                displayedValue = inputValue;
            }
            else if (inputValue.Length == 1 && inputValue[0] == '-')
            {
                // A lone minus is held unparsed so that the user can go on to type digits.
                displayedValue = inputValue;
            }
            else if (!string.IsNullOrEmpty(inputValue) && displayedValue.Count(c => c == NumberFormater.DecimalSeparator) == 0 && inputValue.Last() == NumberFormater.DecimalSeparator)
            {
                // The previous text is tested for a separator, not the new one. So 12 followed by
                // the separator is kept verbatim, while a second separator appended to 1,5 (taking
                // comma as the separator) goes on to parsing instead.
                displayedValue = inputValue;
            }
            else if (NumberFormater.TryParse(inputValue, out decimal? value))
            {

                // The parsed number is reported before formatting, so MaxFraction below changes
                // only the shown text.
                await HandlenOnInput(value);
                if (MaxFraction != null)
                {
                    displayedValue = NumberFormater.FormatNumber(value, MaxFraction.Value) ?? string.Empty;
                }
                else
                {
                    displayedValue = NumberFormater.FormatNumber(value) ?? string.Empty;
                }
            }

            // Written on every branch; a keystroke that matches no branch is replaced by the
            // previous held text.
            await JSRuntime.InvokeVoidAsync("setInputValue", id, displayedValue);
            StateHasChanged();
        }
    }
}
