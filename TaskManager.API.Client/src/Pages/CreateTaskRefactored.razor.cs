/*
 * Hosts the task editor page, which creates, opens or copies a task depending on which route
 * matched, inside a layout with no surrounding chrome. The render tree places a loader, a warning
 * modal, a header and the ParticialViewTask editor. The editor reference captured during rendering
 * is used only after the first render, to load the right task. Save navigates to the task's view
 * address. Save-and-close, delete and closing the warning all leave by one rule: go to ReturnUrl
 * when it resolves to this app's own scheme, host and port, otherwise go to the agile board.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TaskManager.API.Client.Components.Headers;
using TaskManager.API.Client.Components.Loaders;
using TaskManager.API.Client.Components.Modals;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.Models;

namespace TaskManager.API.Client.Pages
{
    /// <summary>
    /// Each route fills only the parameters it names, and the rest stay 0 or null;
    /// OnAfterRenderAsync picks its action by which ones are non-zero. The :int constraints mean a
    /// non-numeric segment matches none of these routes.
    /// </summary>
    [Layout(typeof(Shared.EmptyLayout))]
    [Route("/CreateTask")]
    [Route("/CreateTask/{AgileProjectId:int}")]
    [Route("/CopyTask/{CopyProjectId:int}/{CopyIdInProject:int}")]
    [Route("/ViewTask/{ProjectId:int}/{IdInProject:int}")]
    [Route("/ViewTask/{ProjectId:int}/{IdInProject:int}/{ReturnUrl}")]
    public class CreateTaskRefactored : ComponentBase
    {
        [Parameter] public int IdInProject { get; set; }
        [Parameter] public int ProjectId { get; set; }
        [Parameter] public int CopyIdInProject { get; set; }
        [Parameter] public int CopyProjectId { get; set; }
        [Parameter] public int AgileProjectId { get; set; }
        /// <summary>
        /// ReturnUrl comes from a single route segment and is followed only after IsLocalUrl
        /// accepts it.
        /// </summary>
        [Parameter] public string ReturnUrl { get; set; }
        /// <summary>
        /// Each service type below must be registered in the service container, or the page fails
        /// to render.
        /// </summary>
        [Inject]
        EncryptionService EncryptionService { get; set; }
        [Inject]
        private  VersionReportPDFService VersionReportPDFService { get; set; }
        [Inject] NavigationService NavigationService { get; set; }
        [Inject] LoadingService LoadingService { get; set; }
        [Inject] IVersionREST VersionREST { get; set; }
        [Inject] IGoogleRest GoogleRest { get; set; }
        [Inject] IProjectRest ProjectRest { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] LocalStorageService LocalStorageService { get; set; }
        [Inject] ITaskRest TaskRest { get; set; }
        [Inject] IFilterRest FilterRest { get; set; }
        [Inject] IJSInteropService JSInteropService { get; set; }
        [Inject] AlertService AlertService { get; set; }
        [Inject] IJSRuntime JSRuntime { get; set; }
        [Inject] ITaskExcelService TaskExcelService { get; set; }
        [Inject] IFileRest FileRest { get; set; }
        [Inject] IUserRest UserRest { get; set; }
        [Inject] IModuleDocumentRest ModuleDocumentRest { get; set; }
        [Inject] IJSRuntime JSRunTime { get; set; }
        /// <summary>
        /// Starts as an empty model, so the editor gets a non-null MenuItems value before
        /// DefaultHeader reports its items.
        /// </summary>
        MenuItemsModel menuItemsModel = new MenuItemsModel();

        /// <summary>
        /// Sequence numbers are fixed per source position and must stay unique and unchanged, since
        /// the renderer diffs successive trees by them; nested fragments continue the same
        /// numbering.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GlobalLoader>(0);
            builder.CloseComponent();
            builder.AddMarkupContent(1, "\r\n");

            builder.OpenComponent<CustomModal>(2);
            builder.AddAttribute(3, "Width", (object)CustomModal.ModalContainerWidth.Small);
            // The warning modal is shown only while _notAssociatedModal is true; clicking outside
            // it and clicking Close both go through CloseNotAssociatedModal.
            builder.AddAttribute(4, "IsModalVisible", (object)_notAssociatedModal);
            builder.AddAttribute(5, "ClickOutsideAction", new Action(() => CloseNotAssociatedModal()));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(modal =>
            {
                modal.OpenComponent<CustomModalBody>(7);
                modal.AddAttribute(8, "ChildContent", (RenderFragment)(body =>
                    body.AddMarkupContent(9, "<div>\r\n            This entry is not associated with a task.\r\n        </div>")));
                modal.CloseComponent();
                modal.AddMarkupContent(10, "\r\n    ");
                modal.OpenComponent<CustomModalFooter>(11);
                modal.AddAttribute(12, "ChildContent", (RenderFragment)(footer =>
                {
                    footer.OpenElement(13, "button");
                    footer.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CloseNotAssociatedModal()));
                    footer.AddAttribute(15, "class", "btn btn-d btn-d-blue mr-2");
                    footer.AddMarkupContent(16, "\r\n            Close\r\n        ");
                    footer.CloseElement();
                }));
                modal.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(17, "\r\n\r\n");

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "container-fluid");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row justify-content-center");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-9");
            builder.OpenComponent<DefaultHeader>(24);
            // Storing the header's items and calling StateHasChanged re-renders this page, so the
            // editor receives them through its MenuItems attribute.
            builder.AddAttribute(25, "OnMenuItemsChanged", new Action<MenuItemsModel>(items =>
            {
                menuItemsModel = items;
                StateHasChanged();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n    ");

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "row justify-content-center");
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "col-9");
            builder.OpenComponent<ParticialViewTask>(31);
            // Save-and-close and delete ignore the task or id they receive; both just leave the
            // page.
            builder.AddAttribute(32, "OnSaveAction", new Action<FullTaskVM>(vm => OnSave(vm)));
            builder.AddAttribute(33, "OnSaveAndCloseAction", new Action<FullTaskVM>(_ => OnSaveAndClose()));
            builder.AddAttribute(34, "OnDeleteAction", new Action<int>(_ => OnDelete()));
            builder.AddAttribute(35, "MenuItems", (object)menuItemsModel);
            // taskModal stays null until this first render completes, which is why loading happens
            // in OnAfterRenderAsync rather than during initialization.
            builder.AddComponentReferenceCapture(36, component => taskModal = (ParticialViewTask)component);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        protected async override Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only once, so later renders load nothing. The order of checks decides the case:
            // /CreateTask/7 gives CreateTask(7), and /ViewTask/3/12 gives OpenTask(12, 3), with
            // the in-project id first. /CopyTask/3/12 gives OpenCloneTask(12, 3), and a bare
            // /CreateTask falls through to CreateTask().
            if (firstRender)
            {
                //agile board tasks
                if (AgileProjectId != default)
                {
                    await taskModal.CreateTask(AgileProjectId);
                    //search field task
                }
                else if (IdInProject != default && ProjectId != default)
                {
                    await taskModal.OpenTask(IdInProject, ProjectId);
                }
                else if (IdInProject == default && ProjectId != default)
                {
                    _notAssociatedModal = true;
                    StateHasChanged();
                    return;
                }
                else if (CopyIdInProject != default && CopyProjectId != default)
                {
                    await taskModal.OpenCloneTask(CopyIdInProject, CopyProjectId);
                }
                else
                {
                    await taskModal.CreateTask();
                }
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        ParticialViewTask taskModal;
        /// <summary>
        /// Navigates without a full page reload to the view address of the saved task, built from
        /// the ids on the returned model.
        /// </summary>
        public void OnSave(FullTaskVM vm)
        {
            Navigation.NavigateTo($"/ViewTask/{vm.ProjectId}/{vm.IdInProject}",false);
       
        }

        /// <summary>
        /// An empty ReturnUrl, or one that resolves off this site, sends the user to the agile
        /// board; OnDelete applies the same rule.
        /// </summary>
        public void OnSaveAndClose()
        {
            if(string.IsNullOrEmpty(ReturnUrl) || !IsLocalUrl(ReturnUrl))
                NavigationService.ToAgileBoard(null);
            else
                Navigation.NavigateTo(ReturnUrl,false);
        }

        public void OnDelete()
        {
            if (string.IsNullOrEmpty(ReturnUrl) || !IsLocalUrl(ReturnUrl))
                NavigationService.ToAgileBoard(null);
            else
                Navigation.NavigateTo(ReturnUrl,false);
        }

        private bool IsLocalUrl(string url)
        {
            if (!Uri.TryCreate(Navigation.BaseUri, UriKind.Absolute, out var baseUri))
                return false;
            if (!Uri.TryCreate(baseUri, url, out var target))
                return false;
            return Uri.Compare(target, baseUri, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        bool _notAssociatedModal = false;

        /// <summary>
        /// Hides the warning, then leaves by the same ReturnUrl-or-board rule as save-and-close, so
        /// dismissing the warning always navigates away from the empty editor.
        /// </summary>
        private void CloseNotAssociatedModal()
        {
            _notAssociatedModal = false;
            StateHasChanged();
            OnSaveAndClose();
        }
    }
}
