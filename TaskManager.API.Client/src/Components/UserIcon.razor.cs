/*
 * Draws a round badge for a user: an outer span shows the initials over a two-colour linear
 * gradient, and a nested span holds the full UserName. The initials, both colours and the angle
 * all come from UserIconBase (GetInitials, GetSubmitterColor1, GetSubmitterColor2 and Deg), so
 * this code only puts them into markup. IsBillable adds the billable class to the badge.
 */
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http;
using TaskManager.API.Client.Pages;
using Microsoft.AspNetCore.Components.Web;

namespace TaskManager.API.Client.Components
{
    public class UserIcon : UserIconBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "span");
            // When IsBillable is false, the class value ends in a trailing space, which the
            // browser ignores.
            __builder.AddAttribute(1, "class", "user_icon " +(IsBillable?"billable":""));
            // Worked example: with Deg 45 and colours #123 and #abc, this gives background-image:
            // linear-gradient(45deg, #123 30%, #abc 70%). The first colour is solid up to 30% of
            // the gradient line and the second from 70% onward, with a blend in between.
            __builder.AddAttribute(2, "style", "background-image: linear-gradient("+string.Format("{0}deg,",Deg)+" "+GetSubmitterColor1()+@" 30%, "+GetSubmitterColor2()+ @" 70%)");
            __builder.AddContent(3, GetInitials());
            __builder.AddMarkupContent(4, "\r\n    ");
            __builder.OpenElement(5, "span");
            __builder.AddAttribute(6, "class", "position-absolute");
            // UserName is added as a text node, so characters in the name are escaped rather than
            // parsed as markup.
            __builder.AddContent(7, UserName);
            __builder.CloseElement();
            __builder.CloseElement();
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
