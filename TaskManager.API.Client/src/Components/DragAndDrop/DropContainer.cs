/*
 * Renders a drop zone that highlights while an item is dragged over it. On drop it reads the
 * string stored under "DragAndDropData" by DragItem and passes it to OnDrop. The highlight follows
 * a counter of dragenter minus dragleave events, so moving across child elements does not switch
 * it off. An inline dragover handler cancels the browser default so dropping here is allowed.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.Models;
using Microsoft.AspNetCore.Components.Web;
using System.Text.Json.Serialization;

namespace TaskManager.API.Client.Components.DragAndDrop
{
    public class DropContainer : ProjectComponent
    {
        #region Public Parameters
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public Action<string> OnDrop { get; set; }
        #endregion

        #region Public Methods

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The drag-enter class gives the zone a dashed green border and a light blue
            // background while isHandleOver is true.
            __builder.AddMarkupContent(0, "<style>\r\n    .drag-enter {\r\n        border: 2px dashed green !important;\r\n        background: #d6edff;\r\n    }\r\n\r\n        .drag-enter.drag-enter-item {\r\n            display: block;\r\n        }\r\n</style>\r\n\r\n");
            __builder.OpenElement(1, "div");
            // drag-enter is appended to the configured class only while an item is over the zone.
            __builder.AddAttribute(2, "class", GetAttribute(AttributeType.Class) + " " + (isHandleOver ? "drag-enter" : ""));
            __builder.AddAttribute(3, "style", GetAttribute(AttributeType.Style));
            __builder.AddAttribute(4, "ondrop", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.DragEventArgs>(this, new Func<Task>(HandleDrop)));
            __builder.AddAttribute(5, "ondragenter", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.DragEventArgs>(this, HandleDragEnter));
            __builder.AddAttribute(6, "ondragleave", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.DragEventArgs>(this, HandleDragLeave));
            // A string value is emitted as an inline JavaScript handler. Browsers fire drop only
            // on elements whose dragover default is prevented.
            __builder.AddAttribute(7, "ondragover", "event.preventDefault()");
            __builder.AddContent(8, ChildContent);
            __builder.CloseElement();
        }

        /// <summary>
        /// Reads the payload DragItem stored, and an empty or missing value is logged and not passed on.
        /// Otherwise OnDrop gets the raw string. In both cases the counter and highlight are reset, because
        /// the drop target gets no dragleave after a drop.
        /// </summary>
        private async Task HandleDrop()
        {
            var rawData = await LocalStorageService.GetItemAsync<string>("DragAndDropData");
            Console.WriteLine("Received JSON data: {0}", rawData);
            if (string.IsNullOrEmpty(rawData)) {
                Console.WriteLine("Received empty JSON data");
                isHandleOver = false;
                enterCounter = 0;
                StateHasChanged();
                return;
            }

            OnDrop?.Invoke(rawData);

            isHandleOver = false;
            enterCounter = 0;
            StateHasChanged();
        }

        /// <summary>
        /// isHandleOver drives the drag-enter class, and enterCounter counts dragenter minus
        /// dragleave events.
        /// </summary>
        private bool isHandleOver = false;
        private int enterCounter = 0;

        /// <summary>
        /// Child elements fire their own dragenter and dragleave events, and these bubble up here.
        /// Entering the zone gives 1, moving onto a child fires enter (2) and then leave (1), and
        /// only leaving the zone entirely brings the count back to 0.
        /// </summary>
        private void HandleDragEnter()
        {
            enterCounter++;
            isHandleOver = true;
            StateHasChanged();
        }

        /// <summary>
        /// The highlight is cleared only when the count reaches 0, and no re-render happens before
        /// that because nothing visible changes.
        /// </summary>
        private void HandleDragLeave()
        {
            enterCounter--;
            if (enterCounter == 0) {
                isHandleOver = false;
                StateHasChanged();
            }
        }

        #endregion

        #region Injects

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
    }
}
