/*
 * Renders the outer card div with rounded corners and a small shadow, adds the caller's class and
 * style, and wraps the child content. When a click action is given, the card also gets pointer and
 * hover styling plus an onclick handler that runs the action. Otherwise it renders as a plain,
 * non-interactive card.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Cards
{
    public class CardContainer : ProjectComponent
    {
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

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public Action OnCardClickAction { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The branch is chosen on every render, so setting or clearing OnCardClickAction later
            // switches the card between clickable and static.
            if (this.OnCardClickAction != null)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "card rounded-default shadow-sm cursor-pointer hover-gray " + this.GetAttribute(AttributeType.Class));
                __builder.AddAttribute(2, "style", this.GetAttribute(AttributeType.Style));
                // Wrapping the Action in an EventCallback with this component as receiver makes
                // the framework re-render the card after the action returns. The mouse event
                // arguments are not passed on to the action.
                __builder.AddAttribute(3, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, this.OnCardClickAction));
                __builder.AddContent(4, this.ChildContent);
                __builder.CloseElement();
            }
            else
            {
                // The static branch has its own sequence numbers, 5 to 8, distinct from the
                // clickable branch. The renderer therefore treats a switch between branches as
                // replacing the element rather than patching its attributes.
                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "card rounded-default shadow-sm " + this.GetAttribute(AttributeType.Class));
                __builder.AddAttribute(7, "style", this.GetAttribute(AttributeType.Style));
                __builder.AddContent(8, this.ChildContent);
                __builder.CloseElement();
            }
        }
    }
}
