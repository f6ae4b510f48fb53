/*
 * Lays out ChildContent in one non-wrapping row inside a div whose reference is captured during
 * render. After the first render, that element is passed to the browser function
 * horizontalScroller.initialize. Every instance emits its own copy of the scroll-container and
 * scroll-item styles along with its markup.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Components
{
    public class HorizontalScroller : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        private ElementReference scrollContainer;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Horizontal overflow is hidden and white-space is nowrap, so inline children stay on
            // one line, and anything wider than the strip is clipped with no scrollbar.
            // user-select none stops text from being selected while the pointer drags across it.
            // scroll-item is there for the children to use.
            __builder.AddMarkupContent(0, "<style>\r\n    .scroll-container {\r\n        width: 100%;\r\n        overflow-x: hidden;\r\n        white-space: nowrap;\r\n        user-select: none;\r\n    }\r\n\r\n    .scroll-item {\r\n        display: inline-block;\r\n        padding: 20px;\r\n        margin-right: 10px;\r\n    }\r\n\r\n</style>\r\n");

            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "scroll-container");
            // The captured reference is filled in only after render, which is why it is first used
            // in OnAfterRenderAsync.
            __builder.AddElementReferenceCapture(3, __value => scrollContainer = __value);
            __builder.AddContent(4, ChildContent);
            __builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs once only, because the container div is always rendered and stays the same
            // element on later renders.
            if (firstRender)
            {
                await JSRunTime.InvokeVoidAsync("horizontalScroller.initialize", scrollContainer);
            }
        }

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
        /// <summary>
        /// JSRunTime is the runtime used for the initialize call.
        /// </summary>
        [Inject] private IJSRuntime JSRunTime { get; set; }
    }
}
