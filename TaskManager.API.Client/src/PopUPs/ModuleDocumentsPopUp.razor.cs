/*
 * Shows a module's documents inside a large Popup. At the top is a form for adding a document by
 * name and link. Below it, each document gets a block with its name and link fields (read-only or
 * editable), remove buttons, and badges for the roles attached to it. Assigning a non-null Module
 * starts a reload: the list is cleared, the module's documents are fetched, then each document's
 * permissions, then all roles for the add-role dropdown. Adding, updating or removing a document
 * calls the REST service and then repeats that full reload. A role change only re-fetches the
 * roles of the document it touched. A version counter lets only the newest reload publish its
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TaskManager.API.Client.Components;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.PopUPs
{
    /// <summary>
    /// A module document popup for a view of TaskManager.
    /// </summary>
    public class ModuleDocumentsPopUp : ComponentBase
    {
        /// <summary>
        /// Backing field for Module; the Module setter stores it here and starts a reload whenever
        /// it is non-null.
        /// </summary>
        private IdNameDTO _module;

        /// <summary>
        /// Renders nothing while Module is null. Sequence numbers identify source positions, not
        /// instances, so the frames inside the document loop reuse the same numbers for every
        /// document.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Module is null)
            {
                return;
            }

            builder.OpenComponent<Popup>(0);
            builder.AddAttribute(1, "IsLarge", true);
            // The async lambda becomes an Action delegate, so Popup gets no task to await.
            // ClosePopUp still runs, resets IsOpened and notifies the parent.
            builder.AddAttribute(2, "OnClose", new Action(async () => await ClosePopUp()));
            builder.AddAttribute(3, "Display", IsOpened);
            // DisplayChanged only updates the local IsOpened. Unlike ClosePopUp, it does not raise
            // IsOpenedChanged.
            builder.AddAttribute(4, "DisplayChanged", EventCallback.Factory.Create<bool>(this, new Action<bool>(value => IsOpened = value)));
            // The child content is one d-flex row: the form and document list on the left, and a
            // static sidebar on the right.
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(6, "div");
                content.AddAttribute(7, "class", "d-flex");

                content.OpenElement(8, "div");
                content.AddAttribute(9, "class", "flex-grow-1 width-800");

                content.OpenElement(10, "div");
                content.AddAttribute(11, "class", "container-fluid");

                content.OpenElement(12, "div");
                content.AddAttribute(13, "class", "row mb-2");
                content.OpenElement(14, "div");
                content.AddAttribute(15, "class", "col");
                content.OpenElement(16, "h4");
                content.AddContent(17, Module.Name);
                content.CloseElement();
                content.CloseElement();
                content.CloseElement();

                content.OpenElement(18, "div");
                content.AddAttribute(19, "class", "row mb-2");
                content.OpenElement(20, "div");
                content.AddAttribute(21, "class", "col-10 pr-0");
                // The value attribute, onchange binder and SetUpdatesAttributeName together are
                // the hand-written form of @bind, writing the typed text back into
                // addDocumentName.
                content.OpenElement(22, "input");
                content.AddAttribute(23, "class", "form-control");
                content.AddAttribute(24, "placeholder", "Document name");
                content.AddAttribute(25, "value", BindConverter.FormatValue(addDocumentName));
                content.AddAttribute(26, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addDocumentName = value, addDocumentName));
                content.SetUpdatesAttributeName("value");
                content.CloseElement();
                content.CloseElement();
                content.CloseElement();

                content.OpenElement(27, "div");
                content.AddAttribute(28, "class", "row mb-5");
                content.OpenElement(29, "div");
                content.AddAttribute(30, "class", "col-10 pr-0");
                content.OpenElement(31, "input");
                content.AddAttribute(32, "class", "form-control");
                content.AddAttribute(33, "placeholder", "Document link");
                content.AddAttribute(34, "value", BindConverter.FormatValue(addDocumentLink));
                content.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => addDocumentLink = value, addDocumentLink));
                content.SetUpdatesAttributeName("value");
                content.CloseElement();
                content.CloseElement();
                content.OpenElement(36, "div");
                content.AddAttribute(37, "class", "col-2 pl-2");
                content.OpenElement(38, "button");
                content.AddAttribute(39, "class", "btn btn-d btn-d-blue  w-100");
                // The DTO is built when the button is clicked, so it carries Module.Id and
                // whatever the two add fields hold at that moment.
                content.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    await AddDocument(new AddModuleDocumentDTO(Module.Id, addDocumentName, addDocumentLink))));
                content.AddContent(41, "Add");
                content.CloseElement();
                content.CloseElement();
                content.CloseElement();

                // Each DocumentViewModel yields one block. IsInEditMode decides whether its name
                // and link rows render as editable inputs or read-only ones.
                foreach (var documentModel in Documents)
                {
                    content.OpenElement(42, "div");
                    content.AddAttribute(43, "class", "container-fluid p-0 mb-4");

                    content.OpenElement(44, "div");
                    content.AddAttribute(45, "class", "row mb-2");
                    // In edit mode the name row holds an editable input plus Accept, Cancel and
                    // Remove. In read mode it holds a read-only input plus Edit and Remove.
                    if (documentModel.IsInEditMode)
                    {
                        content.OpenElement(46, "div");
                        content.AddAttribute(47, "class", "col-6 d-flex   align-items-center");
                        content.OpenElement(48, "input");
                        content.AddAttribute(49, "class", "form-control bold");
                        content.AddAttribute(50, "value", BindConverter.FormatValue(documentModel.ModuleDocument.Name));
                        // This binder writes straight into the ModuleDocument held by the view
                        // model, so edits change the local object before Accept is pressed.
                        content.AddAttribute(51, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => documentModel.ModuleDocument.Name = value, documentModel.ModuleDocument.Name));
                        content.SetUpdatesAttributeName("value");
                        content.CloseElement();
                        content.CloseElement();

                        content.OpenElement(52, "div");
                        content.AddAttribute(53, "class", "col-4  pr-0  ");
                        content.AddAttribute(54, "style", "text-align:end;");
                        content.OpenElement(55, "a");
                        content.AddAttribute(56, "class", "btn btn-primary ");
                        // Accept sends the current local Name and Link of this document, then
                        // reloads the whole list from the server.
                        content.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                            await UpdateDocument(new UpdateModuleDocumentDTO(Module.Id, documentModel.ModuleDocument.Id, documentModel.ModuleDocument.Name, documentModel.ModuleDocument.Link))));
                        content.AddContent(58, "Accept");
                        content.CloseElement();
                        content.OpenElement(59, "a");
                        content.AddAttribute(60, "class", "btn btn-d btn-d-blue ");
                        // Cancel leaves edit mode and reloads. The reload builds new view models
                        // from fetched data, so unsaved local edits to the name or link are
                        // replaced by the stored values.
                        content.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                        {
                            documentModel.IsInEditMode = false;
                            StateHasChanged();
                            await SyncModuleModelAsync();
                        }));
                        content.AddContent(62, "Chancel");
                        content.CloseElement();
                        content.CloseElement();

                        content.OpenElement(63, "div");
                        content.AddAttribute(64, "class", "col-2  pl-2 d-flex align-items-center ");
                        content.OpenElement(65, "a");
                        content.AddAttribute(66, "class", "btn btn-d btn-d-blue w-100 m-0");
                        // The delegate returns the Task from RemoveModuleDocumentAsync, so the
                        // EventCallback awaits the delete and the reload before its automatic
                        // re-render.
                        content.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveModuleDocumentAsync(documentModel.ModuleDocument.Id)));
                        content.AddContent(68, "Remove");
                        content.CloseElement();
                        content.CloseElement();
                    }
                    else
                    {
                        content.OpenElement(69, "div");
                        content.AddAttribute(70, "class", "col-8 d-flex  align-items-center");
                        content.OpenElement(71, "input");
                        content.AddAttribute(72, "class", "form-control  form-control-readonly bold");
                        // AddAttribute with only a name adds a boolean attribute, so the input
                        // renders with readonly present.
                        content.AddAttribute(73, "readonly");
                        content.AddAttribute(74, "value", BindConverter.FormatValue(documentModel.ModuleDocument.Name));
                        content.AddAttribute(75, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => documentModel.ModuleDocument.Name = value, documentModel.ModuleDocument.Name));
                        content.SetUpdatesAttributeName("value");
                        content.CloseElement();
                        content.CloseElement();

                        content.OpenElement(76, "div");
                        content.AddAttribute(77, "class", "col-2 pr-0");
                        content.AddAttribute(78, "style", "text-align:end;");
                        content.OpenElement(79, "a");
                        content.AddAttribute(80, "class", "btn btn-d btn-d-blue");
                        content.AddAttribute(81, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                        {
                            documentModel.IsInEditMode = true;
                            StateHasChanged();
                        }));
                        content.AddContent(82, "Edit");
                        content.CloseElement();
                        content.CloseElement();

                        content.OpenElement(83, "div");
                        content.AddAttribute(84, "class", "col-2 pl-2");
                        content.OpenElement(85, "a");
                        content.AddAttribute(86, "class", "btn btn-d btn-d-blue w-100 m-0");
                        content.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveModuleDocumentAsync(documentModel.ModuleDocument.Id)));
                        content.AddContent(88, "Remove");
                        content.CloseElement();
                        content.CloseElement();
                    }
                    content.CloseElement();

                    content.OpenElement(89, "div");
                    content.AddAttribute(90, "class", "row mb-2");
                    content.AddAttribute(91, "style", "height:23.5px");
                    content.OpenElement(92, "div");
                    content.AddAttribute(93, "class", "col");
                    if (documentModel.IsInEditMode)
                    {
                        content.OpenElement(94, "input");
                        content.AddAttribute(95, "class", "form-control ");
                        content.AddAttribute(96, "value", BindConverter.FormatValue(documentModel.ModuleDocument.Link));
                        content.AddAttribute(97, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => documentModel.ModuleDocument.Link = value, documentModel.ModuleDocument.Link));
                        content.SetUpdatesAttributeName("value");
                        content.CloseElement();
                    }
                    else
                    {
                        content.OpenElement(98, "input");
                        content.AddAttribute(99, "class", "form-control form-control-readonly ");
                        // In read mode the link is written as a plain value with no binder, so
                        // nothing flows back into the model.
                        content.AddAttribute(100, "value", documentModel.ModuleDocument.Link);
                        content.AddAttribute(101, "readonly");
                        content.CloseElement();
                    }
                    content.CloseElement();
                    content.CloseElement();

                    content.OpenElement(102, "div");
                    content.AddAttribute(103, "class", "row  mb-1");
                    content.OpenElement(104, "div");
                    content.AddAttribute(105, "class", "col");
                    content.OpenElement(106, "span");
                    content.AddAttribute(107, "class", "group");

                    // One badge per attached role. Clicking its X image removes that role from
                    // this document.
                    foreach (var role in documentModel.Roles)
                    {
                        content.OpenElement(108, "div");
                        content.AddAttribute(109, "class", "badge1 ml-0");
                        content.AddAttribute(110, "style", "margin-right:5px;");
                        content.OpenElement(111, "p");
                        content.AddContent(112, role.Name);
                        content.CloseElement();
                        content.OpenElement(113, "div");
                        content.AddAttribute(114, "class", "xbtn");
                        content.OpenElement(115, "img");
                        content.AddAttribute(116, "src", "/Red_X.png");
                        content.AddAttribute(117, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                        {
                            // The task is discarded, so the handler returns at once and the
                            // EventCallback re-renders immediately. The updated badges appear
                            // through the StateHasChanged at the end of
                            // UpdateModuleDocumentRoleAsync.
                            _ = RemoveRoleFromDocument(documentModel.ModuleDocument.Id, role);
                        }));
                        content.CloseElement();
                        content.CloseElement();
                        content.CloseElement();
                    }

                    // The per-document flag toggles between the role dropdown and the "Add role"
                    // button.
                    if (documentModel.IsAddRoleDropdawnDisplayed)
                    {
                        content.OpenComponent<ButtonDropdown<IdNameDTO, IdNameDTO>>(118);
                        // Offers only roles not already on the document. The check uses
                        // List.Contains, so what counts as already attached depends on how
                        // IdNameDTO defines equality.
                        content.AddAttribute(119, "Elements", Roles.Where(availableRole => !documentModel.Roles.Contains(availableRole)));
                        // Selecting a role adds it to this document. The dropdown flag is not
                        // reset here, so the dropdown stays shown until an outside click.
                        content.AddAttribute(120, "ValueSelected", new Action<IdNameDTO>(async value => await AddRoleToDocument(documentModel.ModuleDocument.Id, value)));
                        content.AddAttribute(121, "CaptionFunc", new Func<IdNameDTO, string>(p => p?.Name));
                        content.AddAttribute(122, "ValueFunc", new Func<IdNameDTO, IdNameDTO>(p => p));
                        // These callbacks are plain Actions rather than EventCallbacks, so no
                        // automatic render follows them; StateHasChanged is called explicitly to
                        // hide the dropdown.
                        content.AddAttribute(123, "OnOutsideClick", new Action(() =>
                        {
                            documentModel.IsAddRoleDropdawnDisplayed = false;
                            StateHasChanged();
                        }));
                        content.CloseComponent();
                    }
                    else
                    {
                        content.OpenElement(124, "button");
                        content.AddAttribute(125, "class", "btn btn-d btn-d-blue");
                        content.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                        {
                            documentModel.IsAddRoleDropdawnDisplayed = true;
                            StateHasChanged();
                        }));
                        content.AddContent(127, "Add role");
                        content.CloseElement();
                    }

                    // These four closes end the badge span, its column, the roles row and the
                    // document's container-fluid block.
                    content.CloseElement();
                    content.CloseElement();
                    content.CloseElement();
                    content.CloseElement();
                }

                // Closes the container-fluid and the flex-grow column. The sidebar markup that
                // follows is therefore a sibling column inside the d-flex row.
                content.CloseElement();
                content.CloseElement();

                // The sidebar is static HTML added as one markup frame, not built element by
                // element.
                content.AddMarkupContent(128,
                    "<div class=\"createTask_sidebar p-0\"><div class=\"pl-2 pr-2 pt-2 \" style=\"padding-bottom:400px\">" +
                    "<img alt src=\"images/editors2.jpg\" class=\"img-fluid\" style=\"max-width: 100%;\">" +
                    "<span class=\"bold\" style=\"color: red; display: block; margin-top: 20px; text-align: left; font-size:1rem;\">" +
                    "If you do not want all viewers to be able to edit the document:<br><br>" +
                    "- grant access for editing personally<br>" +
                    "- access via the link with viewing rights only" +
                    "</span></div></div>");

                // Closes the outer d-flex div opened at the start of the child content.
                content.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// IsOpened paired with IsOpenedChanged lets a parent use two-way binding on the popup's
        /// visibility.
        /// </summary>
        [Parameter]
        public bool IsOpened { get; set; }
        [Parameter]
        public EventCallback<bool> IsOpenedChanged { get; set; }
        /// <summary>
        /// Blazor runs this setter each time parameters are set, so every assignment with a
        /// non-null module starts a new reload.
        /// </summary>
        [Parameter]
        public IdNameDTO Module
        {
            get => _module;
            set
            {
                _module = value;
                if (_module is not null)
                {
                    // The reload is started without awaiting. Overlapping reloads are sorted out
                    // by the version check inside SyncModuleModelAsync.
                    SyncModuleModelAsync();
                }
            }
        }
        
        /// <summary>
        /// Takes a new version number, then does the fetches. Example: reload A takes version 1,
        /// and reload B starts before A finishes and takes 2. When A's fetches complete, 1 != 2, so
        /// A returns without touching Documents, and B publishes its list.
        /// </summary>
        private async Task SyncModuleModelAsync()
        {
            var syncVersion = ++_syncVersion;
            // Clearing first empties the popup while fetching. It also drops every document's
            // edit-mode and dropdown flags, because new view models are created later.
            Documents.Clear();
            StateHasChanged();

            if (Module is null)
            {
                return;
            }
            
            var moduleDocuments = await ModuleDocumentRest.GetModuleDocumentsAsync(Module.Id);


            var documents = new List<DocumentViewModel>();
            // Permissions are fetched one document at a time, so a module with N documents costs
            // N+1 requests before anything is shown.
            foreach (var moduleDocument in moduleDocuments)
            {
                var moduleDocumentRoles = await GetDocumentRole(moduleDocument.Id);
                documents.Add(new DocumentViewModel(moduleDocument, moduleDocumentRoles));
            }

            // A newer reload has started since this one began, so these results are stale and are
            // dropped.
            if (syncVersion != _syncVersion)
            {
                return;
            }

            Documents = documents;
            StateHasChanged();
            // Roles are refreshed after the documents are published and are not awaited. The
            // dropdown list stays empty or outdated until that call returns.
            SyncRolesAsync();
        }

        /// <summary>
        /// Re-fetches roles only for the given document ids and assigns them onto the existing view
        /// models. Because the objects are kept, edit mode and dropdown state survive, unlike a
        /// full reload.
        /// </summary>
        private async Task SyncDocumentsRoles(params int[] documentIds)
        {
            // The Where query is lazy and is evaluated against Documents when the foreach
            // enumerates it.
            var docs = Documents.Where(documentViewModel => documentIds.Contains(documentViewModel.ModuleDocument.Id));

            foreach (var moduleDocument in docs)
            {
                var moduleDocumentRoles = await GetDocumentRole(moduleDocument.ModuleDocument.Id);

                moduleDocument.Roles = moduleDocumentRoles;
            }
        }
        
        /// <summary>
        /// Returns the roles attached to one document, as reported by the permissions endpoint.
        /// </summary>
        private async Task<List<IdNameDTO>> GetDocumentRole(int documentId)
        {
          return await ModuleDocumentRest.GetModuleDocumentPermissionsAsync(documentId);
        }


        /// <summary>
        /// Replaced as a whole by each reload that is not superseded; BuildRenderTree iterates it
        /// directly.
        /// </summary>
        private List<DocumentViewModel> Documents = new List<DocumentViewModel>();
        /// <summary>
        /// Incremented by every SyncModuleModelAsync call; compared after the awaits to detect a
        /// newer reload.
        /// </summary>
        private int _syncVersion;
        /// <summary>
        /// All available roles, used as the source list for every document's add-role dropdown.
        /// </summary>
        private List<IdNameDTO> Roles = new List<IdNameDTO>();

        
        [Inject] private EncryptionService EncryptionService { get; set; }
        [Inject] private VersionReportPDFService VersionReportPDFService { get; set; }
        

        [Inject] private NavigationService NavigationService { get; set; } = default!;
        [Inject] private LoadingService LoadingService { get; set; } = default!;
        [Inject] private IVersionREST VersionREST { get; set; } = default!;
        [Inject] private IGoogleRest GoogleRest { get; set; } = default!;
        [Inject] private IProjectRest ProjectRest { get; set; } = default!;
        [Inject] private NavigationManager Navigation { get; set; } = default!;
        [Inject] private LocalStorageService LocalStorageService { get; set; } = default!;
        [Inject] private ITaskRest TaskRest { get; set; } = default!;
        [Inject] private IFilterRest FilterRest { get; set; } = default!;
        [Inject] private IJSInteropService JSInteropService { get; set; } = default!;
        [Inject] private AlertService AlertService { get; set; } = default!;
        [Inject] private IJSRuntime JSRuntime { get; set; } = default!;
        [Inject] private ITaskExcelService TaskExcelService { get; set; } = default!;
        [Inject] private IFileRest FileRest { get; set; } = default!;
        [Inject] private IUserRest UserRest { get; set; } = default!;
        /// <summary>
        /// Every document and permission call in this component goes through ModuleDocumentRest.
        /// </summary>
        [Inject] private IModuleDocumentRest ModuleDocumentRest { get; set; } = default!;
        [Inject] private IJSRuntime JSRunTime { get; set; } 

        

        /// <summary>
        /// Replaces the role list and re-renders, so any open dropdown shows the new choices.
        /// </summary>
        private async Task SyncRolesAsync()
        {
            Roles = await UserRest.GetRoles();

            StateHasChanged();
        }
        
        public async Task ClosePopUp()
        {
            IsOpened = false;
           await IsOpenedChanged.InvokeAsync(IsOpened);
            StateHasChanged();
        }

        /// <summary>
        /// Adding and removing a role both go through the same helper. The server call receives
        /// only the document id and the role id.
        /// </summary>
        public Task RemoveRoleFromDocument(int documentId, IdNameDTO role) => UpdateModuleDocumentRoleAsync(documentId, role, false);
        private Task AddRoleToDocument(int documentId, IdNameDTO role) => UpdateModuleDocumentRoleAsync(documentId, role, true);
        /// <summary>
        /// After the permission call, only this document's roles are re-fetched, then the component
        /// re-renders.
        /// </summary>
        private async Task UpdateModuleDocumentRoleAsync(int documentId, IdNameDTO role,bool addRole = true)
        {
          await  ModuleDocumentRest.UpdateModuleDocumentPermissionAsync(documentId, role.Id);
            await SyncDocumentsRoles(documentId);
            
            StateHasChanged();
        }

        
        
        /// <summary>
        /// Deletes on the server, then fully reloads, which also resets edit mode on every
        /// document.
        /// </summary>
        private async Task RemoveModuleDocumentAsync(int documentId)
        {
            await ModuleDocumentRest.DeleteModuleDocumentAsync(documentId);
            await SyncModuleModelAsync();
        }
          /// <summary>
          /// Posts the new document, then fully reloads the list so it appears with its roles.
          /// </summary>
          private async Task AddDocument(AddModuleDocumentDTO addModel)
        {
            await ModuleDocumentRest.AddModuleDocumentAsync(addModel);
            await SyncModuleModelAsync();
        }
          /// <summary>
          /// Saves the edited name and link, then fully reloads. The new view models start outside
          /// edit mode, which closes the editor.
          /// </summary>
          private async Task UpdateDocument(UpdateModuleDocumentDTO updateModel)
        {
            await ModuleDocumentRest.UpdateModuleDocumentAsync(updateModel);
            await SyncModuleModelAsync();
        }
          /// <summary>
          /// Values of the add form's two inputs, kept in sync by their onchange binders.
          /// </summary>
          private string addDocumentName = string.Empty;
          private string addDocumentLink = string.Empty;
        
    }
}
