/*
 * Wraps the child content in one div whose inline style is built from parameters held in
 * OutsideHandleContainerBase, and passes Id through to that div. WidthMaxContent chooses between
 * two variants: a percentage width taken from Width, or a max-content width that ignores Width.
 * IsFlex and IsInlineBlock add display rules in both variants.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using System.Net.Http;
using TaskManager.API.Client.Pages;
using Microsoft.AspNetCore.Components.Web;

namespace TaskManager.API.Client.Components
{
    public class OutsideHandleContainer : OutsideHandleContainerBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // When WidthMaxContent is true, Width is never read and the div sizes to its content
            // instead.
            if (!WidthMaxContent)
            {
                // Each branch has its own sequence numbers (0–3 here, 4–7 below), so the
                // renderer's diff treats the two variants as different frames when WidthMaxContent
                // changes.
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "id", Id);
                // Width is read as a bare percentage number. For example, "50" gives width:50%,
                // and null or blank gives width:100%. The exact string "no width" writes no width
                // rule, so the div keeps normal block sizing. If IsFlex and IsInlineBlock are both
                // true, both display declarations are written and the later inline-block one wins
                // in CSS.
                __builder.AddAttribute(2, "style", (IsFlex?"display: flex; padding: 1px 0;":"")
                    +"\r\n    "+(IsInlineBlock?"display: inline-block;":"")+"\r\n    "
                    +(Width == "no width" ?string.Empty : string.IsNullOrWhiteSpace(Width) ? "width:100%" : "width:" + Width + "%"));
                __builder.AddContent(3, ChildContent);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "id", Id);
                __builder.AddAttribute(6, "style", (IsFlex?"display: flex; padding: 1px 0;":"")
                    +"\r\n    "+(IsInlineBlock?"display: inline-block;":"")+" width:max-content;");
                __builder.AddContent(7, ChildContent);
                __builder.CloseElement();
            }
        }

    #region Injects
    /// <summary>
    /// Every [Inject] property is resolved from the dependency injection container when the
    /// component is created, and creation fails if a service is not registered there.
    /// </summary>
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
    #endregion
    }
}
