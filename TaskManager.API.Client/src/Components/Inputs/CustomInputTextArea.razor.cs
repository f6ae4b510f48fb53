/*
 * Multi-line text input bound to a string Value whose textarea content is written by script calls
 * rather than a value attribute. setInputValue pushes Value into the element with id Id, and
 * autoResizeTextareaById sizes it to its text. Each keystroke updates Value, calls HandlenOnInput
 * and writes the text back, while the change event passes Value to HandleOnChange. When
 * MaxCharsAmount is set, a counter shows used and maximum characters and a length rule is added to
 * validation.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs
{
    public class CustomInputTextArea : BaseInput<string>
    {
        private string Id => Attributes.Id;


        #region ChildForm
        /// <summary>
        /// Optional character limit; null means no counter and no length rule.
        /// </summary>
        [Parameter] public int? MaxCharsAmount { get; set; }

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
        public override bool Required
        {
            get => base.Required;
            // Assigning true adds a rule requiring non-empty text; the getter
            // still reads base.Required.
            set
            {
                if (value)
                    ValidationInfoBuilder = ValidationInfoBuilder.Required(f => !string.IsNullOrEmpty(f));
            }
        }
        #endregion

        #region Methods
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // First failing rule; unlike the select input, the tooltip is shown whenever one
            // exists.
            var invalidInfo = ValidationInfoBuilder.ValidationInfos.FirstOrDefault(v => v.ValidationResult == false);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column position-relative " + GetAttribute(AttributeType.Class));
            builder.AddAttribute(2, "style", GetAttribute(AttributeType.Style));

            if (!string.IsNullOrEmpty(LableText))
            {
                builder.OpenComponent<InputLabel>(3);
                builder.AddAttribute(4, "Required", Required);
                builder.AddAttribute(5, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(6, LableText)));
                builder.CloseComponent();
            }

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "position-relative w-100 ");

            // The textarea has no value attribute; its text is set through setInputValue using the
            // id below.
            builder.OpenElement(9, "textarea");
            builder.AddAttribute(10, "id", Id);
            builder.AddAttribute(11, "class", "form-control  custom-input-text-area " + (invalidInfo != null ? "invalid" : ""));
            builder.AddAttribute(12, "style", "height:auto!important");
            builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnInput(e)));
            builder.AddAttribute(14, "required", Required);
            builder.AddAttribute(15, "placeholder", Placeholder);
            builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, InputChange));
            builder.AddAttribute(17, "readonly", Readonly);
            builder.AddAttribute(18, "disabled", Disabled);
            builder.CloseElement();

            if (MaxCharsAmount.HasValue)
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "position-absolute text-muted bottom-0 end-0 pe-2");
                // For example, 12 characters with MaxCharsAmount 200 shows "12/200"; a null Value
                // shows "0/200".
                builder.AddContent(21, $"{Value?.Length ?? 0}/{MaxCharsAmount.Value}");
                builder.CloseElement();
            }

            if (invalidInfo != null)
            {
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "invalid-tooltip d-block");
                builder.AddAttribute(24, "style", "z-index:500");
                builder.AddContent(25, invalidInfo.ErrorText);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnParametersSet()
        {
            if (MaxCharsAmount != null)
            {
                // A null Value counts as zero characters, so this rule passes for it.
                ValidationInfoBuilder = ValidationInfoBuilder.Other(v => (Value?.Length ?? 0) <= MaxCharsAmount, $"Max amount of chars {MaxCharsAmount}");
            }
        }

        protected override async Task OnParametersSetAsync()
        {
            // On the first call the element is not rendered yet, which is why OnAfterRenderAsync
            // repeats both script calls after the first render.
            await JSRuntime.InvokeVoidAsync("setInputValue", Id, Value);

            await ResizeTextArea();
            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await ResizeTextArea();
                // Selection handling is set up once, only after the element exists.
                await JSRuntime.InvokeVoidAsync("initializeInputSelection", Id);
                await JSRuntime.InvokeVoidAsync("setInputValue", Id, Value);
            }
        }

        /// <summary>
        /// Runs on the change event and passes the Value already stored by OnInput.
        /// </summary>
        private Task InputChange()
        {
            return HandleOnChange(Value);
        }
        private async Task OnInput(ChangeEventArgs e)
        {
            string newValue = e.Value?.ToString();
            // Value is set before the handlers run, and the final StateHasChanged refreshes the
            // counter.
            Value = newValue;
            await HandlenOnInput(newValue);
            await JSRuntime.InvokeVoidAsync("setInputValue", Id, newValue);
            await ResizeTextArea();
            StateHasChanged();
        }

        private async Task ResizeTextArea()
        {
            await JSRuntime.InvokeVoidAsync("autoResizeTextareaById", Id);
        }
        #endregion
    }
}
