/*
 * Edits a DateTime either as typed text or through a pop-up Calendar component, and rejects any
 * date earlier than MinDate. The whole control sits inside an OutsideContainer. Clicking the box
 * opens the calendar, and calendar picks set Value and report through HandlenOnInput. A click
 * outside closes the calendar and commits through HandleOnChange. Typed text is parsed on the
 * change event. After each commit and on parameter updates, the box is rewritten with a date-only
 * string from Value, so rejected text reverts to the last accepted date.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TaskManager.API.Client.Components.Forms;
using TaskManager.API.Client.Formaters;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs.DateTimes
{
    public class CustomInputDate : BaseInput<DateTime>
    {
        private string id => Attributes.Id;

        /// <summary>
        /// Emitted as raw markup on every render to give the calendar container a white, bordered,
        /// padded background.
        /// </summary>
        private const string CalendarStyle =
            "<style>\r\n" +
            "    .calendar-container{\r\n" +
            "        background-color:white;\r\n" +
            "        padding:10px;\r\n" +
            "        border:1px solid #dee2e6!important;\r\n" +
            "    }\r\n" +
            "</style>";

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
        /// The lower bound for both typed and picked dates; it is also passed to Calendar, and the
        /// initializer gives it a fixed default.
        /// </summary>
        [Parameter]
        public DateTime MinDate { get; set; } = new DateTime(2010, 1, 1);
        /// <summary>
        /// True while the calendar is rendered; only Click sets it and only ClickOutside clears it.
        /// </summary>
        private bool ShowCalendar { get; set; }

        public override bool Required
        {
            get => base.Required;
            // default(DateTime) counts as no entry, so a required field fails until a real date is
            // set.
            set
            {
                if (value)
                {
                    ValidationInfoBuilder = ValidationInfoBuilder.Required((DateTime f) =>
                    {
                        return f != default(DateTime);
                    });
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, CalendarStyle);

            // The first failing entry in currentValidationInfo marks the box invalid and supplies
            // the tooltip text.
            var validationErrorText = currentValidationInfo.FirstOrDefault(v => v.ValidationResult == false);

            builder.OpenComponent<OutsideContainer>(1);
            // The Class attribute goes on this wrapper rather than on the input itself.
            builder.AddAttribute(2, "class", "d-flex flex-column position-relative  " + GetAttribute(AttributeType.Class));
            // The wrapper holds both the box and the calendar, so only clicks outside both of them
            // run ClickOutside.
            builder.AddAttribute(3, "OnClickOutside", new Action(() => ClickOutside()));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(content =>
            {
                if (!string.IsNullOrEmpty(LableText))
                {
                    content.OpenComponent<InputLabel>(5);
                    content.AddAttribute(6, "Required", Required);
                    content.AddAttribute(7, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(8, LableText)));
                    content.CloseComponent();
                }

                content.OpenElement(9, "input");
                content.AddAttribute(10, "autocomplete", "off");
                content.AddAttribute(11, "id", id);
                content.AddAttribute(12, "class", $"form-control custom-input {(validationErrorText != null ? "invalid" : "")} h-100 ");
                content.AddAttribute(13, "style", GetAttribute(AttributeType.Style));
                content.AddAttribute(14, "type", "text");
                content.AddAttribute(15, "required", Required);
                content.AddAttribute(16, "placeholder", Placeholder);
                // Typed text is handled only on the change event, not per keystroke, so the box
                // can hold partial text until the browser fires change.
                content.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnTextInput));
                content.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() => Click())));
                content.AddAttribute(19, "readonly", Readonly);
                // A browser-side format check for two, two and four digits separated by dots; it
                // affects only the input's validity state, while OnTextInput parses with
                // DateTime.TryParse under the current culture.
                content.AddAttribute(20, "pattern", "\\d{2}\\.\\d{2}\\.\\d{4}");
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
                    // The same id that Click passes to adjustCalendarPosition.
                    content.AddAttribute(27, "id", "calendar-container-" + id);
                    content.AddAttribute(28, "class", "calendar-container position-absolute z-1000");
                    content.AddAttribute(29, "style", "top:110%;right:0");
                    content.OpenComponent<Calendar>(30);
                    content.AddAttribute(31, "MinDate", MinDate);
                    content.AddAttribute(32, "Date", Value);
                    // Picks go to OnInput, which reports an input event only; the box text is
                    // rewritten later, in ClickOutside.
                    content.AddAttribute(33, "DateChanged", EventCallback.Factory.Create<DateTime>(this, OnInput));
                    content.CloseComponent();
                    content.CloseElement();
                }
            }));
            builder.CloseComponent();
        }

        private async Task Click()
        {
            // A readonly box never opens the calendar.
            if (!Readonly)
            {
                ShowCalendar = true;

                await JSRunTime.InvokeVoidAsync("adjustCalendarPosition", "calendar-container-" + id);

                StateHasChanged();
            }
        }
        protected override async Task OnParametersSetAsync()
        {
            // Each parameter update overwrites any typed text with the date-only form of Value.
            await JSRuntime.InvokeVoidAsync("setInputValue", id, TimeFormatter.ToDateOnlyString(Value));
            await base.OnParametersSetAsync();
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await JSRuntime.InvokeVoidAsync("setInputValue", id, TimeFormatter.ToDateOnlyString(Value));
            }


            await base.OnAfterRenderAsync(firstRender);
        }
        private async Task ClickOutside()
        {
            if (ShowCalendar)
            {
                ShowCalendar = false;
                // Closing the calendar commits the current Value, so a calendar pick counts as a
                // change only once the user clicks away; a click while the calendar is closed
                // commits nothing.
                await HandleOnChange(Value);
                await JSRuntime.InvokeVoidAsync("setInputValue", id, TimeFormatter.ToDateOnlyString(Value));
            }

            // Re-renders even when the calendar was already closed.
            StateHasChanged();
        }

        private async Task OnInput(DateTime e)
        {
            // Picks before MinDate are dropped: Value and the box keep the previous date, and no
            // handler runs.
            if (e < MinDate)
            {
                return;
            }
            Value = e;
            await HandlenOnInput(Value);
        }
        private async Task OnTextInput(ChangeEventArgs e)
        {

            // A null or unparseable event value makes TryParse fail, so the else branch runs.
            if (DateTime.TryParse(e.Value?.ToString(), out var date))
            {
                // A parsed date before MinDate is handled like unparseable text: Value stays and
                // HandlenOnInput is skipped, but the commit below still runs.
                if (date >= MinDate)
                {
                    Value = date;

                    await HandlenOnInput(Value);
                    await JSRuntime.InvokeVoidAsync("setInputValue", id, TimeFormatter.ToDateOnlyString(Value));
                }
            }
            else
            {
                Value = Value;
            }

            // Runs on every change event, valid or not, so HandleOnChange may receive an unchanged
            // Value. The write after it replaces rejected text with the last accepted date; for
            // example, typing a date before MinDate shows the previous date again.
            await HandleOnChange(Value);
            await JSRuntime.InvokeVoidAsync("setInputValue", id, TimeFormatter.ToDateOnlyString(Value));
        }
    }
}
