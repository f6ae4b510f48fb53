/*
 * Renders a labeled single-line text box for a string Value, whose shown text is written by the
 * JavaScript function setInputValue, found by the element id from Attributes.Id, rather than
 * through a value attribute. Parameter updates, the first render and each keystroke all push Value
 * into the element this way. Typing stores the text in Value and reports it through
 * HandlenOnInput, and the browser's change event then reports that stored Value through
 * HandleOnChange. The first failing entry in currentValidationInfo marks the box invalid and, when
 * ShowValidationDetail is true, shows its ErrorText in a tooltip.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;

namespace TaskManager.API.Client.Components.Inputs
{
    public class CustomInput : BaseInput<string>
    {
        /// <summary>
        /// Every JavaScript call finds the element by this id, so it must match the id attribute
        /// written in BuildRenderTree; both read Attributes.Id.
        /// </summary>
        private string _idOfInput => Attributes.Id;

        /// <summary>
        /// Runs on each parameter update, so a Value changed by the parent reaches the box even
        /// though the rendered input carries no value attribute.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
        await JSRuntime.InvokeVoidAsync("setInputValue", _idOfInput, Value);

            // Call the base class's OnParametersSetAsync
            await base.OnParametersSetAsync();
        }


        /// <summary>
        /// After the first render the element is in the DOM, so selection on focus is set up only
        /// then, and only when SelectAllTextOnFocus is set. Value is written again because the
        /// first OnParametersSetAsync runs before the element exists.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if(firstRender)
            {
                if (SelectAllTextOnFocus)
                {
                // Initialize the selection on focus
                await JSRuntime.InvokeVoidAsync("initializeInputSelection", _idOfInput);
                }
            
                await JSRuntime.InvokeVoidAsync("setInputValue", _idOfInput, Value);

            }
        }

        /// <summary>
        /// The change event fires after the input events have already stored the text, so this
        /// forwards Value and ignores the event arguments.
        /// </summary>
        private Task InputChange()
        {
            return HandleOnChange(Value);

        }

        /// <summary>
        /// A null event value becomes a null Value. The text is stored, reported, and then written
        /// back so the box shows what Value holds after HandlenOnInput ran.
        /// </summary>
        private async Task OnInput(ChangeEventArgs e)
        {
            var input = e.Value?.ToString();
            this.Value = input;
            await HandlenOnInput(input);

            await JSRuntime.InvokeVoidAsync("setInputValue", _idOfInput, Value);
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Null when no entry failed or the list is empty; otherwise only the first failure is
            // used, for both the invalid class and the tooltip.
            var failedValidation = currentValidationInfo.FirstOrDefault(v => v.ValidationResult == false);
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "d-flex flex-column position-relative " + GetAttribute(AttributeType.Class));
            if (!String.IsNullOrEmpty(LableText))
            {
                __builder.OpenComponent<InputLabel>(2);
                __builder.AddAttribute(3, "Required", Required);
                __builder.AddAttribute(4, "ChildContent", (RenderFragment)((__builder2) =>
                {
                    __builder2.AddContent(5, LableText);
                }));
                __builder.CloseComponent();
            }
            __builder.OpenElement(6, "input");
            __builder.AddAttribute(7, "autocomplete", "off");
            __builder.AddAttribute(8, "id", _idOfInput);
            __builder.AddAttribute(9, "class", @"form-control  input-height  " + (failedValidation != null ? "invalid" : "") + " h-100 ");
            __builder.AddAttribute(10, "style", GetAttribute(AttributeType.Style));
            __builder.AddAttribute(11, "type", "text");
            __builder.AddAttribute(12, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, (e) => OnInput(e)));
            __builder.AddAttribute(13, "required", Required);
            __builder.AddAttribute(14, "placeholder", Placeholder);
            __builder.AddAttribute(15, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, InputChange));
            __builder.AddAttribute(16, "readonly", Readonly);
            __builder.AddAttribute(17, "disabled", Disabled);
            __builder.CloseElement();
            // The invalid class appears on any failure, but the message only when
            // ShowValidationDetail is also true.
            if (failedValidation != null && ShowValidationDetail == true)
            {
                __builder.OpenElement(18, "div");
                __builder.AddAttribute(19, "class", "invalid-tooltip d-block");
                __builder.AddAttribute(20, "style", "z-index:500;right:0;");
                __builder.AddContent(21, failedValidation.ErrorText);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }

        /// <summary>
        /// Reading returns the base value. Setting true chains a non-empty rule onto
        /// ValidationInfoBuilder and stores the builder it returns; setting false leaves the
        /// builder unchanged.
        /// </summary>
        public override bool Required 
        {
            get => base.Required;
            set 
            {
                if (value)
                    this.ValidationInfoBuilder = this.ValidationInfoBuilder.Required(f => !String.IsNullOrEmpty(f));
            }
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
