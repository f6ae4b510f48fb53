/*
 * Wraps child content in a div that highlights while files are dragged over it and hands dropped
 * files to the host page. Drag enter and leave events adjust a counter that switches the highlight
 * class on and off. After the first render, the div and a .NET reference to the component go to
 * the browser script initializeDropZone. The script reports a drop by calling HandleFilesDrop,
 * which passes each file to OnDrop and clears the highlight.
 */
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.Services;
using TaskManager.API.Client.Interfaces;
using Microsoft.AspNetCore.Components;

namespace TaskManager.API.Client.Components.DragAndDrop
{
    public class DropContainerFile : ProjectComponent, IDisposable
    {
        /// <summary>
        /// Defines the drag-enter class, which the div gets while files hover over it; it is
        /// emitted before the div on every render.
        /// </summary>
        private const string DropZoneStyle =
            "<style>\r\n    .drag-enter {\r\n        border: 2px dashed green !important;\r\n        background: #d6edff;\r\n    }\r\n\r\n        .drag-enter.drag-enter-item {\r\n            display: block;\r\n        }\r\n</style>\r\n";

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        private ElementReference dropZoneElement;

        private DotNetObjectReference<DropContainerFile> objectReference;

        [Parameter]
        public Action<DropFileVM> OnDrop { get; set; }

        private bool isHandleOver;
        /// <summary>
        /// Child elements fire their own enter and leave events. For example, entering the div
        /// counts 1 and moving onto a child counts 2, then the div's leave brings it back to 1, so
        /// the highlight stays until the count reaches 0.
        /// </summary>
        private int enterCounter;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            string dragClass = isHandleOver ? "drag-enter" : "";

            builder.AddMarkupContent(0, DropZoneStyle);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", GetAttribute(AttributeType.Class) + " " + dragClass);
            builder.AddAttribute(3, "style", GetAttribute(AttributeType.Style));
            builder.AddAttribute(4, "ondragenter", EventCallback.Factory.Create<DragEventArgs>(this, HandleDragEnter));
            builder.AddAttribute(5, "ondragleave", EventCallback.Factory.Create<DragEventArgs>(this, HandleDragLeave));
            // An inline script handler: the browser only allows a drop if dragover's default
            // action is prevented.
            builder.AddAttribute(6, "ondragover", "event.preventDefault()");
            // The reference is only filled after rendering, which is why the script setup waits
            // for OnAfterRenderAsync.
            builder.AddElementReferenceCapture(7, element => dropZoneElement = element);
            builder.AddContent(8, ChildContent);
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Runs once, so the script is wired to this element a single time.
                objectReference = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeVoidAsync("initializeDropZone", dropZoneElement, objectReference);
            }
        }

        /// <summary>
        /// The script calls this by this exact name.
        /// </summary>
        [JSInvokable("HandleFilesDrop")]
        public async Task HandleFilesDrop(IEnumerable<DropFileVM> files)
        {
            foreach (DropFileVM file in files)
            {
                if (OnDrop != null)
                {
                    OnDrop(file);
                }
            }
            // A drop ends the drag, so the state is reset here so that the next drag starts from
            // zero.
            isHandleOver = false;
            enterCounter = 0;
            // Calls made from script don't re-render on their own.
            StateHasChanged();
        }
        private void HandleDragEnter()
        {
            enterCounter++;
            isHandleOver = true;
            StateHasChanged();
        }
        public void Dispose()
        {
            objectReference?.Dispose();
        }

        private void HandleDragLeave()
        {
            enterCounter--;
            if (enterCounter == 0)
            {
                isHandleOver = false;
                StateHasChanged();
            }
        }

        [Inject]
        EncryptionService EncryptionService { get; set; }

        [Inject]
        VersionReportPDFService VersionReportPDFService { get; set; }

        [Inject]
        NavigationService NavigationService { get; set; }

        [Inject]
        LoadingService LoadingService { get; set; }

        [Inject]
        IVersionREST VersionREST { get; set; }

        [Inject]
        IGoogleRest GoogleRest { get; set; }

        [Inject]
        IProjectRest ProjectRest { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }

       [Inject]
        LocalStorageService LocalStorageService { get; set; }

        [Inject]
        ITaskRest TaskRest { get; set; }

        [Inject]
        IFilterRest FilterRest { get; set; }

        [Inject]
        IJSInteropService JSInteropService { get; set; }

        [Inject]
        AlertService AlertService { get; set; }

        /// <summary>
        /// Used by OnAfterRenderAsync to start the drop script.
        /// </summary>
        [Inject]
        IJSRuntime JSRuntime { get; set; }


        [Inject]
        ITaskExcelService TaskExcelService { get; set; }

        [Inject]
        IFileRest FileRest { get; set; }

        [Inject]
        IUserRest UserRest { get; set; }

        [Inject]
        IModuleDocumentRest ModuleDocumentRest { get; set; }

        [Inject]
        IJSRuntime JSRunTime { get; set; }
    }
}
