/*
 * Renders a boolean input as a clickable image of a checked or unchecked box. It can also show a
 * label and a tooltip for the first validation entry that failed. A click flips Value unless
 * Readonly is true. The new value then goes to the base class's change handler and then its input
 * handler, and after both the component asks to be rendered again.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs.Checkbox
{
    public class CustomInputCheckbox : BaseInput<bool>
    {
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
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Only the first failed validation is shown. FirstOrDefault yields null when every
            // entry passed or when the list is empty, and the tooltip below is then skipped.
            var validationInfo = ValidationInfoBuilder.ValidationInfos.FirstOrDefault(v => v.ValidationResult == false);
            __builder.OpenElement(0, "div");
            // Classes from GetAttribute(AttributeType.Class) are appended after the fixed layout
            // classes, so a caller can add styling while the flex column layout stays in place.
            __builder.AddAttribute(1, "class", "d-flex flex-column position-relative " + GetAttribute(AttributeType.Class));
            // The label component is built only when LableText has text, and Required is passed on
            // to it.
            if (!string.IsNullOrEmpty(LableText))
            {
                __builder.OpenComponent<InputLabel>(2);
                __builder.AddAttribute(3, "Required", Required);
                __builder.AddAttribute(4, "ChildContent", (RenderFragment)((__builder2) =>
                {
                    __builder2.AddContent(5, LableText);
                }));
                __builder.CloseComponent();
            }

            // Both branches attach the same OnClick handler and differ only in the image, so the
            // box can be toggled from either state.
            if (Value)
            {
                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", "cursor-pointer");
                // EventCallback.Factory.Create binds the handler to this component as its
                // receiver, so Blazor renders the component again after the handler finishes.
                __builder.AddAttribute(8, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new Func<Task>(OnClick)));
                __builder.AddMarkupContent(9, "<img src=\"images/check-box-gray-checked.png\" width=\"20\">");
                __builder.CloseElement();
            }
            else if (!Value)
            {
                __builder.OpenElement(10, "div");
                __builder.AddAttribute(11, "class", "cursor-pointer");
                __builder.AddAttribute(12, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new Func<Task>(OnClick)));
                __builder.AddMarkupContent(13, "<img src=\"images/check-box-gray.png\" width=\"20\">");
                __builder.CloseElement();
            }

            if (validationInfo != null)
            {
                __builder.OpenElement(14, "div");
                __builder.AddAttribute(15, "class", "invalid-tooltip");
                // The validation info object itself is added as content, so its string form is the
                // text that appears in the tooltip.
                __builder.AddContent(16, validationInfo);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        private async Task InputChange()
        {
            await ValueChanged.InvokeAsync(Value);
            StateHasChanged();
        }

        private async Task OnClick()
        {
            // A read-only box ignores clicks completely: Value stays the same and no handler runs.
            if (Readonly == true)
                return;

            // Flip the value. For example, true becomes false and then false becomes true again on
            // the next click.
            if (Value)
            {
                Value = false;
            }
            else if (!Value)
            {
                Value = true;
            }
            // The change handler is awaited before the input handler, and both receive the value
            // that was just flipped.
            await HandleOnChange(Value);
            await HandlenOnInput(Value);
            StateHasChanged();
        }
    }
}
