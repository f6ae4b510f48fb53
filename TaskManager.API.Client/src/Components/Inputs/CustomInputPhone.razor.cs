/*
 * Edits a phone number kept as a string Value, which is set to +972 whenever it arrives empty.
 * Each keystroke passes a loose filter: a plus sign followed only by digits, at most 13
 * characters. Accepted text becomes Value and is reported through HandlenOnInput. The box is then
 * rewritten with _displayedValue, so a rejected keystroke disappears. A stricter pattern, added to
 * ValidationInfoBuilder on the first render, decides validity, and the first failing rule marks
 * the box invalid with its error text shown beneath it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs
{
    public class CustomInputPhone: BaseInput<string>
    {
        private string _idOfInput => Attributes.Id;

        /// <summary>
        /// The last accepted text; OnInput writes it back into the element, so it is what the box
        /// shows after every keystroke.
        /// </summary>
        private string _displayedValue = string.Empty;
        /// <summary>
        /// Runs on each parameter update; a null or empty Value is replaced with +972 before it is
        /// shown, so the box never starts blank.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if(string.IsNullOrEmpty(this.Value))
            {
                this.Value = "+972";
            }

            this._displayedValue = this.Value;
            await JSRuntime.InvokeVoidAsync("setInputValue", _idOfInput, this._displayedValue);
            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Added once per instance, after the first render; the message text is passed as
                // written.
                this.ValidationInfoBuilder.Other(v => this.IsIsraeliPhoneNumberFullCheck(v), "Phone not valid (+972|0 23489 )");
                await JSRuntime.InvokeVoidAsync("initializeInputSelection", _idOfInput);
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        private Task InputChange()
        {
            return HandleOnChange(Value);
        }

        /// <summary>
        /// Example with +972 shown: typing 5 gives +9725, which is accepted and stored. Typing a
        /// letter next gives +9725a, which is rejected, so Value stays +9725 and the JavaScript
        /// call puts +9725 back. Deleting everything gives an empty string, which is accepted but
        /// stored and shown as +.
        /// </summary>
        private async Task OnInput(ChangeEventArgs e)
        {
            var input = e.Value?.ToString() ?? string.Empty;
            if (IsIsraeliPhoneNumber(input))
            {
                if (string.IsNullOrEmpty(input))
                {
                    _displayedValue = "+";
                }
                else 
                {
                    _displayedValue = input.ToString();
                }

                this.Value = _displayedValue;
                await HandlenOnInput(_displayedValue);
            }
  
            await JSRuntime.InvokeVoidAsync("setInputValue", _idOfInput, _displayedValue);
            StateHasChanged();
        }


        /// <summary>
        /// Allows partial numbers while typing. The empty string passes; otherwise the text needs a
        /// leading plus, at most 13 characters and only digits after the plus. +972501234567 has 13
        /// characters and passes; one more digit fails.
        /// </summary>
        private bool IsIsraeliPhoneNumber(string input)
        {
            if (input == string.Empty) { return true; };

            if (!input.StartsWith('+')) { return false; }

            if (input.Length > 13) { return false; }

            var regex = new Regex(@"^\+\d*$");

            return regex.IsMatch(input);
        }

        /// <summary>
        /// The prefix +972 or 0 must be followed by one digit from 2, 3, 4, 8 or 9 and then eight
        /// or nine more digits. Example: 0212345678 passes, as 2 is followed by eight digits;
        /// +972212345678 passes the same way. Null or whitespace fails at once.
        /// </summary>
        bool IsIsraeliPhoneNumberFullCheck(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return false;

            var regex = new Regex(@"^(\+972|0)([23489]\d{1,2}\d{7})$");
            return regex.IsMatch(input);
        }


        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The first failing rule sets both the invalid class and the tooltip, which here shows
            // whenever a rule fails.
            var failedValidation = currentValidationInfo.FirstOrDefault(v => v.ValidationResult == false);
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "d-flex flex-column position-relative");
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
            __builder.AddAttribute(9, "class", @"form-control custom-input " + GetAttribute(AttributeType.Class) + " " + (failedValidation != null ? "invalid" : "") + " h-100  ");
            __builder.AddAttribute(10, "style", GetAttribute(AttributeType.Style));
            __builder.AddAttribute(11, "type", "text");
            __builder.AddAttribute(12, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, (e) => OnInput(e)));
            __builder.AddAttribute(13, "required", Required);
            __builder.AddAttribute(14, "placeholder", Placeholder);
            __builder.AddAttribute(15, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, InputChange));
            __builder.AddAttribute(16, "readonly", Readonly);
            __builder.AddAttribute(17, "disabled", Disabled);
            __builder.CloseElement();
            if (failedValidation != null)
            {
                __builder.OpenElement(18, "div");
                __builder.AddAttribute(19, "class", "invalid-tooltip d-block");
                __builder.AddAttribute(20, "style", "z-index:500");
                __builder.AddContent(21, failedValidation.ErrorText);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        /// <summary>
        /// Reading returns the base value. Setting true adds a non-empty rule through
        /// ValidationInfoBuilder.Required; setting false changes nothing.
        /// </summary>
        public override bool Required { 
            get 
            {
                return base.Required;
            } 
            set 
            {
                if (value)
                    this.ValidationInfoBuilder.Required(f => !String.IsNullOrEmpty(f));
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
