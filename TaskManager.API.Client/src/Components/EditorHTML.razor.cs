/*
 * Hosts a rich-text editor in a single div with a per-instance id. Once that div exists, it passes
 * the id and the ReadOnly flag to the browser function initializeQuill and keeps the returned
 * object reference. GetContent, SetContent, ClearContent and InsertLink all pass that reference
 * back to named browser functions. They therefore work only after the first render has finished.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using Task = System.Threading.Tasks.Task;

namespace TaskManager.API.Client.Components
{
    public class EditorHTML : ComponentBase, IAsyncDisposable
    {
        [Parameter] public bool ReadOnly { get; set; }
        [Parameter] public EventCallback<string> OnInput { get; set; }


        /// <summary>
        /// Set once in OnAfterRenderAsync and null until then; every public method forwards it as
        /// it is.
        /// </summary>
        private IJSObjectReference _quillInstance;
        private string id { get; set; }

        public EditorHTML()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each instance gets its own
            // id. The leading letter keeps the id from starting with a digit, which a CSS id
            // selector would not accept.
            id = "s" + Guid.NewGuid().ToString("N");
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "id", id);
            // ReadOnly only drops the border here. For example, ReadOnly true yields "height:
            // min-content;border: none;;z-index:1", and false yields "height:
            // min-content;;z-index:1".
            __builder.AddAttribute(2, "style", "height: min-content;" + (ReadOnly ? "border: none;" : "") + ";z-index:1");
            __builder.CloseElement();
        }


        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The div is in the page only after the first render, so the script is set up then and
            // never again. Later changes to ReadOnly reach the inline style but are not passed to
            // the script.
            if (firstRender)
            {
                IJSObjectReference module = await JSRuntime.InvokeAsync<IJSObjectReference>("initializeQuill", id, ReadOnly);
                _quillInstance = module;
            }

            await base.OnAfterRenderAsync(firstRender);
        }

        public async System.Threading.Tasks.Task<string> GetContent()
        {
            return await JSRuntime.InvokeAsync<string>("getQuillContent", _quillInstance);
        }

        public async Task SetContent(string content)
        {
            await JSRuntime.InvokeVoidAsync("setQuillContent", _quillInstance, content);
        }

        public async Task ClearContent()
        {
            await JSRuntime.InvokeVoidAsync("clearQuillContent", _quillInstance);
        }

        public async Task InsertLink(string text, string link)
        {
            // The script receives the link before the text, the reverse of this method's parameter
            // order.
            await JSRuntime.InvokeVoidAsync("insertLinkQuill", _quillInstance, link, text);
        }

        public async System.Threading.Tasks.ValueTask DisposeAsync()
        {
            if (_quillInstance != null)
            {
                try
                {
                    await _quillInstance.DisposeAsync();
                }
                catch (JSDisconnectedException)
                {
                }
                _quillInstance = null;
            }
        }

        [Inject] private IJSRuntime JSRuntime { get; set; }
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
        [Inject] private ITaskExcelService TaskExcelService { get; set; }
        [Inject] private IFileRest FileRest { get; set; }
        [Inject] private IUserRest UserRest { get; set; }
        [Inject] private IModuleDocumentRest ModuleDocumentRest { get; set; }
        [Inject] private IJSRuntime JSRunTime { get; set; }
    }
}
