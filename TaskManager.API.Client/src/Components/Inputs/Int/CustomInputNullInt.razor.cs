/*
 * Provides a text box for an optional whole number: it formats the text as the user types, reports
 * null while the box is empty, and commits the parsed value on the change event. The script
 * function setInputValue is the only writer of the box, and _displayedValue holds the text it last
 * wrote. OnInput updates that text and sends each parsed value to HandlenOnInput. InputChange
 * re-parses it and calls HandleOnChange. A failing ValidationInfoBuilder result marks the input
 * invalid and shows its error text below.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs.Int
{
    public class CustomInputNullInt : BaseInput<int?>
    {
        private string Id => Attributes.Id;

        public override bool Required
        {
            get => base.Required;
            // Setting Required to true installs a required rule that rejects both null and 0, so an
            // empty box and a zero fail alike.
            set
            {
                if (value)
                    ValidationInfoBuilder = ValidationInfoBuilder.Required(f => f != 0 && f != null);
            }
        }

        /// <summary>
        /// Mirror of the box's formatted text; InputChange parses it instead of the event value, so
        /// it must stay in step with OnInput.
        /// </summary>
        private string _displayedValue = string.Empty;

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
            // Only the first failing rule is shown; its presence also adds the invalid class to
            // the input.
            var failedValidation = ValidationInfoBuilder.ValidationInfos.FirstOrDefault(v => v.ValidationResult == false);

            builder.OpenElement(0, "div");
            // Unlike the non-nullable input, the caller's class and style go on the outer wrapper
            // here, not on the input.
            builder.AddAttribute(1, "class", $"d-flex flex-column {GetAttribute(AttributeType.Class)}");
            builder.AddAttribute(2, "style", GetAttribute(AttributeType.Style));

            if (!string.IsNullOrEmpty(LableText))
            {
                builder.OpenComponent<InputLabel>(3);
                builder.AddAttribute(4, "Required", Required);
                builder.AddAttribute(5, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(6, LableText)));
                builder.CloseComponent();
            }

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", " position-relative");

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", " d-flex align-items-center input-container");

            builder.OpenElement(11, "input");
            builder.AddAttribute(12, "autocomplete", "off");
            builder.AddAttribute(13, "id", Id);
            builder.AddAttribute(14, "class", $"form-control custom-input  {(failedValidation != null ? "invalid" : "")}");
            builder.AddAttribute(15, "type", "text");
            builder.AddAttribute(16, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => OnInput(e)));
            builder.AddAttribute(17, "required", Required);
            builder.AddAttribute(18, "placeholder", Placeholder);
            builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, InputChange));
            builder.AddAttribute(20, "readonly", Readonly);
            builder.AddAttribute(21, "disabled", Disabled);
            builder.CloseElement();

            builder.CloseElement();

            if (failedValidation != null)
            {
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "invalid-tooltip d-block");
                builder.AddAttribute(24, "style", "z-index:500");
                builder.AddContent(25, failedValidation.ErrorText);
                builder.CloseElement();
            }

            builder.CloseElement();

            builder.CloseElement();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Writes the formatted Value on every parameter pass, overwriting any text typed but
            // not yet committed.
            _displayedValue = Formaters.NumberFormater.FormatNumber(Value);

            await JSRuntime.InvokeVoidAsync("setInputValue", Id, $"{_displayedValue}");

            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The second write repeats the one from OnParametersSetAsync, which ran before the
                // input with this id had been rendered.
                await JSRuntime.InvokeVoidAsync("initializeInputSelection", $"{Id}");

                _displayedValue = Formaters.NumberFormater.FormatNumber(Value);

                await JSRuntime.InvokeVoidAsync("setInputValue", Id, $"{_displayedValue}");
            }
        }

        private async Task InputChange()
        {
            // Text that fails to parse commits nothing and stays in the box as it is.
            if (Formaters.NumberFormater.TryParse(_displayedValue, out int? value))
            {
                await JSRuntime.InvokeVoidAsync("setInputValue", Id, Formaters.NumberFormater.FormatNumber(value));
                
                await HandleOnChange(value);

                StateHasChanged();
            }
        }

        private async Task OnInput(ChangeEventArgs e)
        {
            var input = e.Value?.ToString() ?? string.Empty;

            // While the box is empty or holds only "-", the text is kept so typing can continue,
            // and null is reported rather than 0.
            if (string.IsNullOrEmpty(input) || (input.Length == 1 && input[0] == '-'))
            {
                _displayedValue = input;

                await HandlenOnInput(null);
            }
            else if (Formaters.NumberFormater.TryParse(input, out int? value))
            {
                // The parsed value is reported before the box is rewritten with its formatted
                // text.
                await HandlenOnInput(value);

                _displayedValue = Formaters.NumberFormater.FormatNumber(value);
            }

            // Unparseable text leaves _displayedValue at its last valid value, so this write takes
            // the rejected keystroke back out of the box.
            await JSRuntime.InvokeVoidAsync("setInputValue", Id, $"{_displayedValue}");

            StateHasChanged();
        }
    }
}
