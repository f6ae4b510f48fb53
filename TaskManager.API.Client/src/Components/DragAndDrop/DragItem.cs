/*
 * Wraps child content in a draggable div that hands its DragData string to a drop target through
 * browser storage. On dragstart it checks that DragData is set, writes it under the
 * "DragAndDropData" key that DropContainer reads on drop, and then calls OnDragStart. Clicks go to
 * OnClick, and the payload is never placed in the browser's drag event itself.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Net.Http;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.Models;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components.Web;
using System.Text.Json;

namespace TaskManager.API.Client.Components.DragAndDrop
{
    public class DragItem : ProjectComponent
    {
        #region Public Parameters
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public Action OnClick { get; set; }
        [Parameter] public Action OnDragStart { get; set; }
        /// <summary>
        /// Must be non-empty when a drag starts, and is passed as-is to DropContainer's OnDrop.
        /// </summary>
        [Parameter] public string DragData { get; set; }
        #endregion

        #region Public Methods

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "onclick",Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this,OnClick));
            __builder.AddAttribute(2, "class",GetAttribute(AttributeType.Class));
            // draggable="true" lets the browser start a drag on this div, and the ondragstart
            // handler then stores the payload.
            __builder.AddAttribute(3, "ondragstart",Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.DragEventArgs>(this, HandleDragStart));
            __builder.AddAttribute(4, "draggable","true");
            // Keeps a reference to the rendered div in dragElement, refreshed on each render.
            __builder.AddElementReferenceCapture(5, (__o) => {
                               dragElement = __o;
                }
            );
            __builder.AddContent(6, ChildContent);
            __builder.CloseElement();
        }
        private Microsoft.AspNetCore.Components.ElementReference dragElement;
        #endregion

        #region Private Methods

        /// <summary>
        /// Throws for null or empty DragData, so a drag never writes an empty payload;
        /// DropContainer would ignore an empty value in any case.
        /// </summary>
        private void HandleDragStart()
        {
            if (string.IsNullOrEmpty(DragData)) {
                throw new InvalidOperationException("DragData cannot be null or empty");
            }
                    
            Console.WriteLine("Setting drag data: {0}", DragData);
            // The key must match the one DropContainer.HandleDrop reads, because renaming it on
            // only one side breaks the hand-off between the two components.
            LocalStorageService.SetItemAsync("DragAndDropData", DragData);

            // OnDragStart runs after the storage write has been issued.
            OnDragStart?.Invoke();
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
