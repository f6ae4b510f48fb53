/*
 * Renders a nullable time field as a browser time input with an optional InputLabel and a tooltip
 * for the first failing validation entry, all inside one wrapper div. Each oninput event parses
 * the text into Value and reports it through HandlenOnInput. The later onchange event passes the
 * already updated Value to HandleOnChange. Unlike the date field, the shown text comes from Value
 * through the value attribute on each render.
 */
using TaskManager.API.Client.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Linq;
using TaskManager.API.Client.Interfaces;
using System.Threading.Tasks;

namespace TaskManager.API.Client.Components.Inputs.DateTimes
{
    public class CustomInputNullTime : BaseInput<TimeSpan?>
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

        public override bool Required 
        { 
            get => base.Required;
            set
            {
                // Assigning true adds once to ValidationInfoBuilder a Required rule that passes
                // only for a non-null TimeSpan. The getter still returns base.Required.
                if (value && !base.Required)
                    ValidationInfoBuilder = ValidationInfoBuilder
                        .Required(f => f != null);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var validationErrorText = currentValidationInfo.FirstOrDefault(v => v.ValidationResult == false);
            // The format takes only the hours, minutes and seconds components. A TimeSpan of 1 day
            // 2 hours 5 minutes renders as "02:05:00", and a null Value gives null text.
            var timeText = Value?.ToString("hh\\:mm\\:ss");

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex flex-column position-relative " + GetAttribute(AttributeType.Class));
            builder.AddAttribute(2, "style", GetAttribute(AttributeType.Style));

            if (!string.IsNullOrEmpty(LableText))
            {
                builder.OpenComponent<InputLabel>(3);
                builder.AddAttribute(4, "Required", Required);
                builder.AddAttribute(5, "ChildContent", (RenderFragment)(label => label.AddContent(6, LableText)));
                builder.CloseComponent();
            }

            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "autocomplete", "off");
            builder.AddAttribute(9, "id", ElementId);
            builder.AddAttribute(10, "class", "form-control custom-input  " + (validationErrorText != null ? "invalid" : "") + " h-100 ");
            builder.AddAttribute(11, "type", "time");
            builder.AddAttribute(12, "value", timeText);
            // This event fires on each edit, so Value follows the box before any change event
            // arrives.
            builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnInput));
            builder.AddAttribute(14, "required", Required);
            builder.AddAttribute(15, "placeholder", Placeholder);
            // InputChange ignores the event arguments and commits whatever OnInput last stored in
            // Value.
            builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, InputChange));
            builder.AddAttribute(17, "readonly", Readonly);
            builder.AddAttribute(18, "disabled", Disabled);
            builder.CloseElement();

            if (validationErrorText != null)
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "invalid-tooltip d-block");
                builder.AddAttribute(21, "style", "z-index:500");
                builder.AddContent(22, validationErrorText.ErrorText);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        private async Task InputChange()
        {
            await HandleOnChange(Value);
        }

        private async Task OnInput(ChangeEventArgs e)
        {
            // A cleared time input sends an empty string, which becomes a null Value.
            if (string.IsNullOrEmpty(e.Value?.ToString()))
                Value = null;
            else
            {
                // TimeSpan.Parse turns a time string such as "14:30" into 14 hours 30 minutes.
                // Text it cannot parse throws a FormatException out of this handler, and Value
                // keeps its previous value.
                Value = TimeSpan.Parse(e.Value?.ToString());
            }
            await HandlenOnInput(Value);
        }


    }
}
