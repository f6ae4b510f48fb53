/*
 * Renders a text box for a non-nullable decimal and keeps its own copy of the shown text, writing
 * it into the DOM through the setInputValue JS function because the rendered input has no value
 * attribute. OnInput runs on each keystroke: it keeps partial entries as typed, and otherwise
 * parses the text, reports the number through HandlenOnInput and reformats it. InputChange runs on
 * the browser change event and commits the held text through HandleOnChange. Parameter updates and
 * the first render rewrite the text from Value, replacing whatever is in the box.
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
    public class CustomInputDecimal : BaseInput<decimal>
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

        /// <summary>
        /// Last text written to the box; OnInput restores it when a keystroke does not parse, and
        /// InputChange parses it instead of the event value.
        /// </summary>
        private string _displayedValue = string.Empty;
        [Parameter] public int? MaxFraction { get; set; }

        public override bool Required
        {
            get => base.Required;
            // The check handed to ValidationInfoBuilder.Required accepts any nonzero number, so 0
            // counts as no entry for this input.
            set
            {
                if (value)
                {
                    ValidationInfoBuilder.Required((decimal f) =>
                    {
                        return f != 0;
                    });
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Only the first failing validation entry is used; when there is one, it adds the
            // invalid class and supplies the tooltip text.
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

            // Re-renders never replace the typed text, because the text reaches the box only
            // through setInputValue calls.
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
             _displayedValue = NumberFormater.FormatNumber(Value);
            // On the first pass this runs before the element is rendered, which is why
            // OnAfterRenderAsync writes the text again once it exists.
            await JSRuntime.InvokeVoidAsync("setInputValue", id, _displayedValue);
            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await JSRuntime.InvokeVoidAsync("initializeInputSelection", id);
                _displayedValue = NumberFormater.FormatNumber(Value);
                await JSRuntime.InvokeVoidAsync("setInputValue", id, _displayedValue);
            }


        }


        private async Task InputChange()
        {

            // When the held text does not parse, HandleOnChange is not called and the box is left
            // as OnInput last wrote it.
            if(NumberFormater.TryParse(_displayedValue, out decimal value))
            {
                await HandleOnChange(value);
                // The committed text is reformatted without MaxFraction.
                await JSRuntime.InvokeVoidAsync("setInputValue", id,NumberFormater.FormatNumber(value));
                StateHasChanged();
            }

        }
        private async Task OnInput(ChangeEventArgs e)
        {
            var inputValue = e.Value?.ToString() ?? string.Empty;

            // An emptied box is stored as text only; no number is reported, so Value keeps the
            // last parsed number.
            if (string.IsNullOrEmpty(inputValue))
            {
                _displayedValue = inputValue;
            }
            else if (inputValue.Length == 1 && inputValue[0] == '-')
            {
                // A lone minus sign is kept so that a negative number can be typed.
                _displayedValue = inputValue;
            }
            else if (!string.IsNullOrEmpty(inputValue) && _displayedValue.Count(c => c == NumberFormater.DecimalSeparator) == 0 && inputValue.Last() == NumberFormater.DecimalSeparator)
            {
                // Keeps a freshly typed trailing separator instead of parsing and reformatting it,
                // but only when the previous text had none. From shown text 12, typing the
                // separator gives 12 followed by the separator, which stays as typed until a digit
                // follows. A second separator typed at the end fails this test and goes on to
                // parsing.
                _displayedValue = inputValue;
            }
            else if (NumberFormater.TryParse(inputValue, out decimal value))
            {
                await HandlenOnInput(value);
                if (MaxFraction != null)
                {
                    // HandlenOnInput has already received the full parsed number; MaxFraction only
                    // affects the text that is shown.
                    _displayedValue = NumberFormater.FormatNumber(value, MaxFraction.Value );
                }
                else
                {
                    _displayedValue = NumberFormater.FormatNumber(value);
                }
            }

            // Runs on every branch; when no branch matched, this writes the previous text back, so
            // a keystroke that does not parse vanishes from the box.
            await JSRuntime.InvokeVoidAsync("setInputValue", id, _displayedValue);
            StateHasChanged();
        }
    }
}
