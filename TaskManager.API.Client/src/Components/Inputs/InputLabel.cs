/*
 * Renders a label element with muted styling, any class supplied through GetAttribute, the
 * caller's content and, when Required is true, a trailing star; both input components use it for
 * LableText.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components.Inputs
{
    public class InputLabel : ProjectComponent
    {
        #region Parameters
        /// <summary>
        /// Placed inside the label ahead of the star.
        /// </summary>
        [Parameter] public RenderFragment ChildContent { get; set; }

        /// <summary>
        /// Only controls the star here; the inputs pass their own Required value.
        /// </summary>
        [Parameter] public bool Required { get; set; }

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
        #endregion

        #region Methods
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "label");
            // Caller classes are appended after the fixed ones, so they can add to the default
            // styling.
            builder.AddAttribute(1, "class", "text-muted default-label " + GetAttribute(AttributeType.Class));
            builder.AddAttribute(2, "style", "padding-left: 0.5rem");
            builder.AddContent(3, ChildContent);
            if (Required)
            {
                // Added after the content, so the star always follows the label text.
                builder.AddMarkupContent(4, "<span class=\"required-star\">*</span>");
            }
            builder.CloseElement();
        }
        #endregion
    }
}
