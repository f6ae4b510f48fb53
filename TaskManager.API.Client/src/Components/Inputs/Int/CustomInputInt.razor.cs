/*
 * Provides a text box for a whole number that reformats the text on every keystroke and commits
 * the parsed number when the box's change event fires. The box is written only through the script
 * function setInputValue, and _displayedValue mirrors the text last written there. OnInput keeps
 * that text current and reports each parsed number through HandlenOnInput. InputChange later
 * parses the same text and passes the result to HandleOnChange. The first failing result from
 * ValidationInfoBuilder sets both the invalid style and the tooltip.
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
    public class CustomInputInt : BaseInput<int>
    {
        private string Id => Attributes.Id;

        /// <summary>
        /// Setting Required to true installs a required rule on ValidationInfoBuilder that counts 0 as
        /// missing, so a required field left at zero fails validation.
        /// </summary>
        public override bool Required 
        {
            get => base.Required; 
            set
            {
                if (value)
                    ValidationInfoBuilder = ValidationInfoBuilder.Required(f => f != 0);
            }
        }

        /// <summary>
        /// Formatted text last written to the box; it is the only text InputChange parses, so
        /// OnInput must keep it current.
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
            // The first failing rule drives both the invalid class on the input and the tooltip
            // text; with no failure, neither is rendered.
            var failedValidation = ValidationInfoBuilder.ValidationInfos.FirstOrDefault(v => v.ValidationResult == false);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column");

            // The label and its required marker appear only when LableText has text.
            if (!string.IsNullOrEmpty(LableText))
            {
                builder.OpenComponent<InputLabel>(2);
                builder.AddAttribute(3, "Required", Required);
                builder.AddAttribute(4, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(5, LableText)));
                builder.CloseComponent();
            }

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", " position-relative");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", " d-flex align-items-center input-container");

            builder.OpenElement(10, "input");
            builder.AddAttribute(11, "autocomplete", "off");
            builder.AddAttribute(12, "id", Id);
            // The caller's class and style attributes are applied to the input element itself.
            builder.AddAttribute(13, "class", $"form-control input-height custom-input {GetAttribute(AttributeType.Class)} {(failedValidation != null ? "invalid" : "")} ");
            builder.AddAttribute(14, "style", GetAttribute(AttributeType.Style));
            builder.AddAttribute(15, "type", "text");
            builder.AddAttribute(16, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => OnInput(e)));
            builder.AddAttribute(17, "required", Required);
            builder.AddAttribute(18, "placeholder", Placeholder);
            // The change event reaches InputChange without its arguments; the committed text comes
            // from _displayedValue, which the preceding input events kept up to date.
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
            // Reformats the incoming Value into the box on every parameter pass, so an outside
            // change replaces whatever the user has typed.
            _displayedValue = Formaters.NumberFormater.FormatNumber(Value);

            await JSRuntime.InvokeVoidAsync("setInputValue", Id, $"{_displayedValue}");

            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The input exists only from the first render on, so the script setup with its id
                // runs here and the formatted Value is written again.
                await JSRuntime.InvokeVoidAsync("initializeInputSelection", $"{Id}");

                _displayedValue = Formaters.NumberFormater.FormatNumber(Value);

                await JSRuntime.InvokeVoidAsync("setInputValue", Id, $"{_displayedValue}");
            }
        }

        private async Task InputChange()
        {
            // When the displayed text does not parse, nothing is committed and the box keeps that
            // text.
            if (Formaters.NumberFormater.TryParse(_displayedValue, out int value))
            {
                await JSRuntime.InvokeVoidAsync("setInputValue", Id, Formaters.NumberFormater.FormatNumber(value));

                await HandleOnChange(value);

                StateHasChanged();
            }
        }

        private async Task OnInput(ChangeEventArgs e)
        {
            var input = e.Value?.ToString() ?? string.Empty;

            // An empty box or a lone minus sign stays as typed so a negative number can be
            // started; meanwhile 0 is reported as the value.
            if (string.IsNullOrEmpty(input) || (input.Length == 1 && input[0] == '-'))
            {
                _displayedValue = input;

                await HandlenOnInput(0);
            }
            else if (Formaters.NumberFormater.TryParse(input, out int value))
            {
                // A parsed number is reported first; the box then shows its formatted text.
                await HandlenOnInput(value);

                _displayedValue = Formaters.NumberFormater.FormatNumber(value);
            }

            // When the text is neither empty nor parseable, _displayedValue still holds the last
            // valid text, so this write removes the rejected keystroke. Otherwise it shows the new
            // formatted text.
            await JSRuntime.InvokeVoidAsync("setInputValue", Id, $"{_displayedValue}");

            StateHasChanged();
        }
    }
}
