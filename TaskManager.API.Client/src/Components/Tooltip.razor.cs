/*
 * Wraps child content in a div that shows a text bubble while the pointer is over it, and forwards
 * clicks to an optional action. Mouse-over and mouse-out set and clear the private _showTooltip
 * flag. Because these handlers are bound through EventCallback, the component re-renders after
 * each event, and the bubble div is added or removed. The container's class joins whatever
 * GetAttribute returns for AttributeType.Class with tooltip-container.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using System.Net.Http;
using TaskManager.API.Client.Pages;
using Microsoft.AspNetCore.Components.Web;

namespace TaskManager.API.Client.Components
{
    public class Tooltip : ProjectComponent
    {
        /// <summary>
        /// Not a parameter, so parent re-renders do not reset it; only the mouse handlers change
        /// it. It starts false, so nothing is shown before the first mouseover.
        /// </summary>
        bool _showTooltip = false;
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            // Wrapping the OnClick Action in an EventCallback bound to this component makes the
            // component re-render after the action runs.
            __builder.AddAttribute(1, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OnClick));
            __builder.AddAttribute(2, "class", GetAttribute(AttributeType.Class) + " tooltip-container");
            __builder.AddAttribute(3, "onmouseover", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ShowTooltip));
            // mouseover and mouseout bubble, so moving between the container and its children
            // fires both in turn. Since mouseover comes last, the flag stays set while the pointer
            // remains inside.
            __builder.AddAttribute(4, "onmouseout", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HideTooltip));
            __builder.AddContent(5, ChildContent);
            // No bubble is drawn for null or empty Text even while hovered, so a Tooltip without
            // text acts as a plain wrapper.
            if(_showTooltip && !string.IsNullOrEmpty(Text)) {
                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", "custom-tooltip ");
                __builder.AddContent(8, Text);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }

      [Parameter] 
       public string Text { get; set; }
    [Parameter] 
       public Action OnClick { get; set; }
        [Parameter] 
       public RenderFragment ChildContent { get; set; }
       /// <summary>
       /// The handlers only flip the flag; the re-render that shows or hides the bubble comes from
       /// the EventCallback that calls them.
       /// </summary>
       private void ShowTooltip()
       {
        _showTooltip=true;
       }
       private void HideTooltip()
       {
        _showTooltip=false;
       }

    #region Injects
    /// <summary>
    /// Resolved from the dependency injection container when the component is created; a missing
    /// registration makes creation fail.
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
