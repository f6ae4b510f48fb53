/*
 * Renders a modal overlay whose visibility follows the Display flag from PopupBase: the outer
 * popup_container div is shown as flex when Display is true and hidden otherwise. Clicking the
 * overlay sets Display to false and reports it through DisplayChanged, so a parent bound to
 * Display stays in step. It then calls OnClose and re-renders. The inner panel stops click
 * propagation, so only clicks outside the content close the popup. IsImage selects a bare image
 * panel; otherwise a titled panel is shown, sized by IsLarge.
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
    public class Popup : PopupBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Both branches share the same close behaviour. They differ only in the inner panel's
            // class and in whether a Title heading is rendered.
            if(IsImage)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "popup_container");
                // Display is cleared before DisplayChanged is awaited, so the value passed out is
                // the new false state. OnClose runs after the parent has been told, and is skipped
                // when unset. StateHasChanged is requested last, so the display: none style is
                // applied. If the parent binds nothing to DisplayChanged, invoking it completes
                // without doing anything.
                __builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => 
                                                                                                                            {
                                                                                                                            Display = false;
                                                                                                                            await DisplayChanged.InvokeAsync(Display);
                                                                                                                            OnClose?.Invoke();
                                                                                                                            await InvokeAsync(() => StateHasChanged());
                                                                                                                            }
                                                                                                        ));
                // The overlay stays in the DOM while hidden and only its style toggles, so
                // ChildContent is rendered all the time and keeps its component state between
                // openings.
                __builder.AddAttribute(3, "style", Display?"display: flex":"display: none");
                __builder.OpenElement(4, "div");
                // Stops the click from bubbling up to popup_container, so a click inside the image
                // panel does not reach the close handler.
                Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder, 5, "onclick", true);
                __builder.AddAttribute(6, "class", "popup_inner_container_image");
                __builder.OpenElement(7, "div");
                __builder.AddContent(8, ChildContent);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(9, "div");
                __builder.AddAttribute(10, "class", "popup_container");
                // Same close sequence as the image branch: clear Display, notify the bound parent,
                // call OnClose, then re-render.
                __builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => 
                                                                                                                        {
                                                                                                                        Display = false;
                                                                                                                        await DisplayChanged.InvokeAsync(Display);
                                                                                                                        OnClose?.Invoke();
                                                                                                                        await InvokeAsync(() => StateHasChanged());
                                                                                                                        }
                                                                                                ));
                __builder.AddAttribute(12, "style", Display?"display: flex":"display: none");
                __builder.OpenElement(13, "div");
                // Without this, any click on the title or the content would bubble to the overlay
                // and close the popup.
                Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventStopPropagationAttribute(__builder, 14, "onclick", true);
                __builder.AddAttribute(15, "class", IsLarge?"popup_inner_container_large":"popup_inner_container");
                __builder.OpenElement(16, "h3");
                __builder.AddAttribute(17, "style", "padding-left:0.4rem");
                // Title is added as a text node, so any markup in it is escaped rather than
                // interpreted.
                __builder.AddContent(18, Title);
                __builder.CloseElement();
                __builder.AddMarkupContent(19, "\r\n            ");
                __builder.OpenElement(20, "div");
                __builder.AddContent(21, ChildContent);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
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
