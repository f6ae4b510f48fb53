/*
 * Renders a nullable date field made of a text box and a pop-up Calendar inside an
 * OutsideContainer, with an optional InputLabel and a tooltip for the first failing validation
 * entry. Typed text arrives through OnTextInput and calendar picks arrive through OnInput. Both
 * reject dates before MinDate and report accepted values through HandlenOnInput. The text box has
 * no value attribute, so its text is written only by the setInputValue JS call after a parameter
 * set, a typed edit or the calendar closing. Click opens the calendar unless Readonly is set, and
 * ClickOutside closes it and passes the current Value to HandleOnChange.
 */
using TaskManager.API.Client.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Linq;
using TaskManager.API.Client.Components.Forms;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Formaters;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components.Inputs.DateTimes
{
    public class CustomInputNullDate : BaseInput<DateTime?>
    {
        private string ElementId => Attributes.Id;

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

        /// <summary>
        /// Click sets this and ClickOutside clears it. While it is true, the render tree adds the
        /// Calendar container under the input.
        /// </summary>
        private bool ShowCalendar { get; set; }

        /// <summary>
        /// This is the lower bound for both typed and calendar dates, and it is also passed to
        /// Calendar. A date equal to MinDate is accepted.
        /// </summary>
        [Parameter]
        public DateTime MinDate { get; set; } = new DateTime(2010,1,1);

        public override bool Required 
        { 
            get => base.Required;
            set
            {
                // Turning the property on chains onto ValidationInfoBuilder, once, a Required rule
                // that passes only for a non-null Value. The getter returns base.Required.
                if (value && !base.Required)
                    ValidationInfoBuilder = ValidationInfoBuilder
                        .Required(f => f != null);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n    .calendar-container {\r\n        background-color: white;\r\n        padding: 10px;\r\n        border: 1px solid #dee2e6 !important;\r\n    }\r\n</style>");

            // Only the first entry whose ValidationResult is false is shown. A non-null result
            // adds the invalid class to the input and renders the tooltip below it.
            var validationErrorText = currentValidationInfo.FirstOrDefault(v => v.ValidationResult == false);
            var containerClass = "d-flex flex-column position-relative  " + GetAttribute(AttributeType.Class);

            builder.OpenComponent<OutsideContainer>(1);
            builder.AddAttribute(2, "class", containerClass);
            // Clicks outside the container close the calendar and commit the value through
            // ClickOutside.
            builder.AddAttribute(3, "OnClickOutside", (Action)(() => ClickOutside()));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(content =>
            {
                if (!string.IsNullOrEmpty(LableText))
                {
                    content.OpenComponent<InputLabel>(5);
                    content.AddAttribute(6, "Required", Required);
                    content.AddAttribute(7, "ChildContent", (RenderFragment)(label => label.AddContent(8, LableText)));
                    content.CloseComponent();
                }

                content.OpenElement(9, "input");
                content.AddAttribute(10, "autocomplete", "off");
                content.AddAttribute(11, "id", ElementId);
                content.AddAttribute(12, "class", "form-control custom-input " + (validationErrorText != null ? "invalid" : "") + " h-100 ");
                content.AddAttribute(13, "style", GetAttribute(AttributeType.Style));
                content.AddAttribute(14, "type", "text");
                content.AddAttribute(15, "required", Required);
                content.AddAttribute(16, "placeholder", Placeholder);
                content.AddAttribute(17, "readonly", Readonly);
                // This is only the browser's constraint of two digits, a dot, two digits, a dot
                // and four digits. OnTextInput parses the text with DateTime.TryParse whether or
                // not it matches this pattern.
                content.AddAttribute(18, "pattern", "\\d{2}\\.\\d{2}\\.\\d{4}");
                content.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnTextInput));
                content.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (Action)(() => Click())));
                content.AddAttribute(21, "disabled", Disabled);
                content.CloseElement();

                if (validationErrorText != null)
                {
                    content.OpenElement(22, "div");
                    content.AddAttribute(23, "class", "invalid-tooltip d-block");
                    content.AddAttribute(24, "style", "z-index:500");
                    content.AddContent(25, validationErrorText.ErrorText);
                    content.CloseElement();
                }

                if (ShowCalendar)
                {
                    content.OpenElement(26, "div");
                    content.AddAttribute(27, "id", "calendar-container-" + ElementId);
                    content.AddAttribute(28, "class", "calendar-container position-absolute z-1000");
                    content.AddAttribute(29, "style", "top:110%;right:0");
                    content.OpenComponent<Calendar>(30);
                    content.AddAttribute(31, "MinDate", MinDate);
                    // When Value is null, the calendar opens at the current date and time instead.
                    content.AddAttribute(32, "Date", Value ?? DateTime.Now);
                    // Calendar picks go to OnInput. That path only calls HandlenOnInput, and the
                    // change notification waits until the calendar is closed.
                    content.AddAttribute(33, "DateChanged", EventCallback.Factory.Create<DateTime>(this, OnInput));
                    content.CloseComponent();
                    content.CloseElement();
                }
            }));
            builder.CloseComponent();
        }

        private async Task Click()
        {
            if(Readonly == false)
            {
                ShowCalendar = true;
                // The container id passed here is the same id built for the calendar div in
                // BuildRenderTree.
                await JSRunTime.InvokeVoidAsync("adjustCalendarPosition", "calendar-container-"+ElementId);
                StateHasChanged();
            }
        }

        protected override async Task OnParametersSetAsync()
        {
            // The input has no value attribute in the render tree, so every parameter set pushes
            // Value, formatted by ToDateOnlyString, into the element with this id.
            await this.JSRuntime.InvokeVoidAsync("setInputValue", ElementId, Value.ToDateOnlyString());
            await base.OnParametersSetAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            if (firstRender)
                await this.JSRuntime.InvokeVoidAsync("setInputValue", ElementId, Value.ToDateOnlyString());
        }

        private async Task ClickOutside()
        {
            if (ShowCalendar)
            {   
                ShowCalendar = false;
                // This runs only when the calendar was open, so a click outside a closed calendar
                // re-renders without raising a change.
                await HandleOnChange(Value);
                await this.JSRuntime.InvokeVoidAsync("setInputValue", ElementId, Value.ToDateOnlyString());
            }
            StateHasChanged();
        }

        private async Task OnInput(DateTime e)
        {
            // Dates earlier than MinDate are ignored, which leaves Value as it was.
            if (e < MinDate)
                return;

            Value = e;
            await HandlenOnInput(Value);
        }

        private async Task OnTextInput(ChangeEventArgs e)
        {
            DateTime tryDate;
            // DateTime.TryParse reads the text with the current culture's date rules.
            if (DateTime.TryParse(e.Value?.ToString(), out tryDate))
            {
                // With the default MinDate of 1 January 2010, a parsed 31 December 2009 leaves
                // Value unchanged, and the rewrite below puts the previous date back in the box.
                if (tryDate >= MinDate)
                {
                    Value = tryDate;
                    await HandlenOnInput(Value);
                    await this.JSRuntime.InvokeVoidAsync("setInputValue", ElementId, Value.ToDateOnlyString());
                }
            }
            else
            {
                Value = Value;
            }
            // This runs for every outcome (accepted, too early or unparseable), so HandleOnChange
            // always receives the current Value and the box shows that Value's text rather than
            // what was typed.
            await HandleOnChange(Value);
            await this.JSRuntime.InvokeVoidAsync("setInputValue", ElementId, Value.ToDateOnlyString());
        }

    }
}
