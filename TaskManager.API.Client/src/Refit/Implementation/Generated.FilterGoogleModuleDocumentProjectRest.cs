/*
 * Implements four client REST interfaces (filter, Google, module documents and projects) with
 * Refit, turning each interface call into an HTTP request. Every method body takes the same two
 * steps. First it boxes the call's parameters into an object array, in declaration order. Then it
 * asks the IRequestBuilder for the request function that matches the method name and parameter
 * type list, runs that function with the class's HttpClient and the arguments, and casts the
 * untyped result to the method's Task type. The builder and client are read by every call and are
 * the only state the classes hold. The Google and module-document classes expose each operation
 * twice, once as a public method and once as an explicit interface implementation, and the two
 * bodies are identical.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Reflection;
using System.ComponentModel;
namespace Refit.Implementation {
internal static partial class Generated {
/// <inheritdoc />
partial class TaskManagerAPIClientInterfacesIFilterRest : TaskManager.API.Client.Interfaces.IFilterRest
{
    /// <inheritdoc />
    global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetVersionReportsVersions(TaskManager.API.Shared.DTO.IDS projects)
    {
        // The single IDS value sits at index 0, matching the one typeof(IDS) entry in the type
        // array on the next line, so the builder binds it to the interface method's only
        // parameter.
        var arguments = new object[] { projects };
        // BuildRestResultFuncForMethod selects the interface method by the name string plus the
        // exact parameter types, and returns a function that sends the request over Client. The
        // cast holds only if that function yields a Task of List of IdNameDTO, the declared return
        // type.
        return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetVersionReportsVersions", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) } )(Client, arguments);
    }

    /// <inheritdoc />
    global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetVersionReportsCustomers(TaskManager.API.Shared.DTO.IDS projects)
    {
        // Same shape as the versions call: one IDS argument at index 0 paired with the single
        // typeof(IDS) entry.
        var arguments = new object[] { projects };
        // Only the name string differs from the versions call. The arguments would still fit if
        // the string named another method with the same signature, so the name alone picks the
        // request.
        return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetVersionReportsCustomers", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) } )(Client, arguments);
    }

    /// <inheritdoc />
    global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetVersionReportsResolutions()
    {
        // Parameterless call, so both arrays are empty: zero values to bind and zero types to
        // match.
        var arguments = new object[] {  };
        // With an empty type array the builder looks up the overload of this name that takes no
        // parameters. The result is cast to the same list type as the other filter calls.
        return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetVersionReportsResolutions", new global::System.Type[] {  } )(Client, arguments);
    }

    /// <inheritdoc />
    global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IFilterRest.GetVersionReportsShowInVerContents(TaskManager.API.Shared.DTO.IDS projects)
    {
        // One IDS argument at index 0, as in the other project-scoped filter calls.
        var arguments = new object[] { projects };
        // Resolved by name and the single IDS type. The result is a Task of List of IdNameDTO like
        // the rest of this class.
        return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetVersionReportsShowInVerContents", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) } )(Client, arguments);
    }
}
/// <inheritdoc />
[ExcludeFromCodeCoverage]
[DebuggerNonUserCode]
[TaskManager.API.ClientRefitInternalGenerated.Preserve]
[Obfuscation(Exclude=true)]
[EditorBrowsable(EditorBrowsableState.Never)]
class TaskManagerAPIClientInterfacesIGoogleRest : TaskManager.API.Client.Interfaces.IGoogleRest
{
    /// <summary>
    /// The builder is shared by every method of this class. It turns a method name and type list
    /// into the callable request function, and it is fixed at construction because the field is
    /// readonly.
    /// </summary>
    readonly IRequestBuilder requestBuilder;

    /// <inheritdoc />
    public HttpClient Client { get; }
        /// <summary>
        /// Both dependencies are stored as given. Every request method reads them later, so the
        /// instance keeps the same client and builder for its whole lifetime.
        /// </summary>
        public TaskManagerAPIClientInterfacesIGoogleRest(HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            this.requestBuilder = requestBuilder;
        }



        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Models.CalendarModel>> GetCalendars(TaskManager.API.Shared.REQMs.GetGoogleCalendarsREQM reqm)
        {
            // The request model goes in at index 0, paired with typeof(GetGoogleCalendarsREQM).
            var arguments = new object[] { reqm };
            // This public method and the explicit IGoogleRest.GetCalendars below pass the same
            // name and type array, so both resolve to the same request and return the same list
            // type.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Models.CalendarModel>>)requestBuilder.BuildRestResultFuncForMethod("GetCalendars", new Type[] { typeof(TaskManager.API.Shared.REQMs.GetGoogleCalendarsREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Models.GoogleCalendarEventModel>> GetGoogleCalendarEvents(TaskManager.API.Shared.REQMs.GetGoogleCalendarEventsREQM reqm)
        {
            // Single event-query model at index 0.
            var arguments = new object[] { reqm };
            // The cast target is a Task of List of GoogleCalendarEventModel. A different return
            // type on the interface method would make this cast throw InvalidCastException.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Models.GoogleCalendarEventModel>>)requestBuilder.BuildRestResultFuncForMethod("GetGoogleCalendarEvents", new Type[] { typeof(TaskManager.API.Shared.REQMs.GetGoogleCalendarEventsREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<string> GetAccessTokenByRefresh(string refresh)
        {
            // The raw refresh string goes in unchanged at index 0. Whether it travels in the path,
            // query or body is decided by the builder from the interface method's declaration, not
            // here.
            var arguments = new object[] { refresh };
            // Matched with typeof(string). The result is a plain Task of string with no wrapping
            // model.
            return (Task<string>)requestBuilder.BuildRestResultFuncForMethod("GetAccessTokenByRefresh", new Type[] { typeof(string) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<bool> UpdateEventDateTime(TaskManager.API.Shared.REQMs.UpdateEventDateTimeREQM reqm)
        {
            // Update model at index 0.
            var arguments = new object[] { reqm };
            // The caller gets back a Task of bool; the value comes from the builder's function,
            // not from this method.
            return (Task<bool>)requestBuilder.BuildRestResultFuncForMethod("UpdateEventDateTime", new Type[] { typeof(TaskManager.API.Shared.REQMs.UpdateEventDateTimeREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<TaskManager.API.Client.Models.Google.GoogleDriveFileVM> UploadFileToDrive(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveUploadREQM reqm)
        {
            // The upload request model comes from the shared REQMs namespace, while the result
            // type lives in the client's own Models namespace.
            var arguments = new object[] { reqm };
            // The generic cast needs the builder's function to produce exactly a Task of
            // GoogleDriveFileVM.
            return (Task<TaskManager.API.Client.Models.Google.GoogleDriveFileVM>)requestBuilder.BuildRestResultFuncForMethod("UploadFileToDrive", new Type[] { typeof(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveUploadREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<TaskManager.API.Client.Models.Google.GoogleDriveFolderVM> CreateNestedFolders(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveCreateFoldersREQM reqm)
        {
            // Folder-creation model at index 0.
            var arguments = new object[] { reqm };
            // CreateNestedFolders and RenameFolder share the GoogleDriveFolderVM result type, so
            // the name string and request type are all that tell the two calls apart.
            return (Task<TaskManager.API.Client.Models.Google.GoogleDriveFolderVM>)requestBuilder.BuildRestResultFuncForMethod("CreateNestedFolders", new Type[] { typeof(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveCreateFoldersREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<TaskManager.API.Client.Models.Google.GoogleDriveFolderVM> RenameFolder(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveRenameFolderREQM reqm)
        {
            // Rename model at index 0.
            var arguments = new object[] { reqm };
            // Resolved by the name RenameFolder and typeof(GoogleDriveRenameFolderREQM).
            return (Task<TaskManager.API.Client.Models.Google.GoogleDriveFolderVM>)requestBuilder.BuildRestResultFuncForMethod("RenameFolder", new Type[] { typeof(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveRenameFolderREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Models.CalendarModel>> global::TaskManager.API.Client.Interfaces.IGoogleRest.GetCalendars(TaskManager.API.Shared.REQMs.GetGoogleCalendarsREQM reqm)
        {
            // The explicit interface implementation runs when the caller holds an IGoogleRest
            // reference. Its body matches the public GetCalendars, so both paths send the same
            // request.
            var arguments = new object[] { reqm };
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Models.CalendarModel>>)requestBuilder.BuildRestResultFuncForMethod("GetCalendars", new Type[] { typeof(TaskManager.API.Shared.REQMs.GetGoogleCalendarsREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Models.GoogleCalendarEventModel>> global::TaskManager.API.Client.Interfaces.IGoogleRest.GetGoogleCalendarEvents(TaskManager.API.Shared.REQMs.GetGoogleCalendarEventsREQM reqm)
        {
            // Explicit IGoogleRest path; same argument layout as the public
            // GetGoogleCalendarEvents.
            var arguments = new object[] { reqm };
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Models.GoogleCalendarEventModel>>)requestBuilder.BuildRestResultFuncForMethod("GetGoogleCalendarEvents", new Type[] { typeof(TaskManager.API.Shared.REQMs.GetGoogleCalendarEventsREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<string> global::TaskManager.API.Client.Interfaces.IGoogleRest.GetAccessTokenByRefresh(string refresh)
        {
            // Explicit IGoogleRest path for the refresh-token call. The string is passed at index
            // 0 unchanged.
            var arguments = new object[] { refresh };
            return (Task<string>)requestBuilder.BuildRestResultFuncForMethod("GetAccessTokenByRefresh", new Type[] { typeof(string) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<bool> global::TaskManager.API.Client.Interfaces.IGoogleRest.UpdateEventDateTime(TaskManager.API.Shared.REQMs.UpdateEventDateTimeREQM reqm)
        {
            // Explicit IGoogleRest path; the update model is again at index 0.
            var arguments = new object[] { reqm };
            return (Task<bool>)requestBuilder.BuildRestResultFuncForMethod("UpdateEventDateTime", new Type[] { typeof(TaskManager.API.Shared.REQMs.UpdateEventDateTimeREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<TaskManager.API.Client.Models.Google.GoogleDriveFileVM> global::TaskManager.API.Client.Interfaces.IGoogleRest.UploadFileToDrive(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveUploadREQM reqm)
        {
            // Explicit IGoogleRest path for uploads; same name and type list as the public method.
            var arguments = new object[] { reqm };
            return (Task<TaskManager.API.Client.Models.Google.GoogleDriveFileVM>)requestBuilder.BuildRestResultFuncForMethod("UploadFileToDrive", new Type[] { typeof(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveUploadREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<TaskManager.API.Client.Models.Google.GoogleDriveFolderVM> global::TaskManager.API.Client.Interfaces.IGoogleRest.CreateNestedFolders(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveCreateFoldersREQM reqm)
        {
            // Explicit IGoogleRest path for folder creation.
            var arguments = new object[] { reqm };
            return (Task<TaskManager.API.Client.Models.Google.GoogleDriveFolderVM>)requestBuilder.BuildRestResultFuncForMethod("CreateNestedFolders", new Type[] { typeof(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveCreateFoldersREQM) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<TaskManager.API.Client.Models.Google.GoogleDriveFolderVM> global::TaskManager.API.Client.Interfaces.IGoogleRest.RenameFolder(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveRenameFolderREQM reqm)
        {
            // Explicit IGoogleRest path for renaming; the body is identical to the public
            // RenameFolder.
            var arguments = new object[] { reqm };
            return (Task<TaskManager.API.Client.Models.Google.GoogleDriveFolderVM>)requestBuilder.BuildRestResultFuncForMethod("RenameFolder", new Type[] { typeof(TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveRenameFolderREQM) } )(Client, arguments);
        }
}
/// <inheritdoc />
[ExcludeFromCodeCoverage]
[DebuggerNonUserCode]
[TaskManager.API.ClientRefitInternalGenerated.Preserve]
[Obfuscation(Exclude=true)]
[EditorBrowsable(EditorBrowsableState.Never)]
class TaskManagerAPIClientInterfacesIModuleDocumentRest : TaskManager.API.Client.Interfaces.IModuleDocumentRest
{
    /// <summary>
    /// The builder is shared by all module-document calls. It is set once in the constructor and
    /// read by every method.
    /// </summary>
    readonly IRequestBuilder requestBuilder;

    /// <inheritdoc />
    public HttpClient Client { get; }
        /// <summary>
        /// Stores the client and builder for the calls below; nothing is sent during construction.
        /// </summary>
        public TaskManagerAPIClientInterfacesIModuleDocumentRest(HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            this.requestBuilder = requestBuilder;
        }



        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.ModuleDocumentModel>> GetModuleDocumentsAsync(int moduleId)
        {
            // The int moduleId is boxed into the object array at index 0.
            var arguments = new object[] { moduleId };
            // Paired with typeof(int). The result is a Task of List of ModuleDocumentModel.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.ModuleDocumentModel>>)requestBuilder.BuildRestResultFuncForMethod("GetModuleDocumentsAsync", new Type[] { typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.ModuleDocumentModel>> GetTaskModuleDocumentsAsync(int moduleId)
        {
            // This call takes the same single int as GetModuleDocumentsAsync and returns the same
            // list type.
            var arguments = new object[] { moduleId };
            // Only the name string GetTaskModuleDocumentsAsync separates this request from
            // GetModuleDocumentsAsync.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.ModuleDocumentModel>>)requestBuilder.BuildRestResultFuncForMethod("GetTaskModuleDocumentsAsync", new Type[] { typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetModuleDocumentPermissionsAsync(int documentId)
        {
            // Here the int is a document id rather than a module id, but binding is by position
            // and type, so index 0 goes to the sole int parameter.
            var arguments = new object[] { documentId };
            // The permission list comes back as IdNameDTO entries, not ModuleDocumentModel.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetModuleDocumentPermissionsAsync", new Type[] { typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<TaskManager.API.Shared.Entities.ModuleDocumentModel> UpdateModuleDocumentAsync(TaskManager.API.Shared.DTO.UpdateModuleDocumentDTO moduleDocumentDTO)
        {
            // The update DTO is at index 0.
            var arguments = new object[] { moduleDocumentDTO };
            // The call returns the ModuleDocumentModel that the builder's function produces for
            // the update.
            return (Task<TaskManager.API.Shared.Entities.ModuleDocumentModel>)requestBuilder.BuildRestResultFuncForMethod("UpdateModuleDocumentAsync", new Type[] { typeof(TaskManager.API.Shared.DTO.UpdateModuleDocumentDTO) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<TaskManager.API.Shared.Entities.ModuleDocumentModel> AddModuleDocumentAsync(TaskManager.API.Shared.DTO.AddModuleDocumentDTO moduleDocumentDTO)
        {
            // The add DTO is at index 0. It is a different type from the update DTO, so the type
            // array also tells the two calls apart.
            var arguments = new object[] { moduleDocumentDTO };
            // Same result type as the update call.
            return (Task<TaskManager.API.Shared.Entities.ModuleDocumentModel>)requestBuilder.BuildRestResultFuncForMethod("AddModuleDocumentAsync", new Type[] { typeof(TaskManager.API.Shared.DTO.AddModuleDocumentDTO) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task UpdateModuleDocumentPermissionAsync(int documentId, int roleId)
        {
            // Order matters because both values are int. For documentId 5 and roleId 2 the array
            // is [5, 2]. Swapping them would still match (int, int) but would bind 2 as the
            // document id.
            var arguments = new object[] { documentId, roleId };
            // The non-generic Task cast gives the caller completion only, with no result value.
            return (Task)requestBuilder.BuildRestResultFuncForMethod("UpdateModuleDocumentPermissionAsync", new Type[] { typeof(int), typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task DeleteModuleDocumentAsync(int documentId)
        {
            // Single document id at index 0.
            var arguments = new object[] { documentId };
            // Also a non-generic Task, so awaiting it yields no value.
            return (Task)requestBuilder.BuildRestResultFuncForMethod("DeleteModuleDocumentAsync", new Type[] { typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.ModuleDocumentModel>> global::TaskManager.API.Client.Interfaces.IModuleDocumentRest.GetModuleDocumentsAsync(int moduleId)
        {
            // Explicit IModuleDocumentRest path; the body matches the public
            // GetModuleDocumentsAsync.
            var arguments = new object[] { moduleId };
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.ModuleDocumentModel>>)requestBuilder.BuildRestResultFuncForMethod("GetModuleDocumentsAsync", new Type[] { typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.ModuleDocumentModel>> global::TaskManager.API.Client.Interfaces.IModuleDocumentRest.GetTaskModuleDocumentsAsync(int moduleId)
        {
            // Explicit interface path for task module documents; same int layout.
            var arguments = new object[] { moduleId };
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.ModuleDocumentModel>>)requestBuilder.BuildRestResultFuncForMethod("GetTaskModuleDocumentsAsync", new Type[] { typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IModuleDocumentRest.GetModuleDocumentPermissionsAsync(int documentId)
        {
            // Explicit interface path for permissions, keyed by document id.
            var arguments = new object[] { documentId };
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetModuleDocumentPermissionsAsync", new Type[] { typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<TaskManager.API.Shared.Entities.ModuleDocumentModel> global::TaskManager.API.Client.Interfaces.IModuleDocumentRest.UpdateModuleDocumentAsync(TaskManager.API.Shared.DTO.UpdateModuleDocumentDTO moduleDocumentDTO)
        {
            // Explicit interface path for updates; same DTO at index 0.
            var arguments = new object[] { moduleDocumentDTO };
            return (Task<TaskManager.API.Shared.Entities.ModuleDocumentModel>)requestBuilder.BuildRestResultFuncForMethod("UpdateModuleDocumentAsync", new Type[] { typeof(TaskManager.API.Shared.DTO.UpdateModuleDocumentDTO) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task<TaskManager.API.Shared.Entities.ModuleDocumentModel> global::TaskManager.API.Client.Interfaces.IModuleDocumentRest.AddModuleDocumentAsync(TaskManager.API.Shared.DTO.AddModuleDocumentDTO moduleDocumentDTO)
        {
            // Explicit interface path for adds.
            var arguments = new object[] { moduleDocumentDTO };
            return (Task<TaskManager.API.Shared.Entities.ModuleDocumentModel>)requestBuilder.BuildRestResultFuncForMethod("AddModuleDocumentAsync", new Type[] { typeof(TaskManager.API.Shared.DTO.AddModuleDocumentDTO) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task global::TaskManager.API.Client.Interfaces.IModuleDocumentRest.UpdateModuleDocumentPermissionAsync(int documentId, int roleId)
        {
            // Explicit interface path: documentId before roleId, the same positional rule as the
            // public method.
            var arguments = new object[] { documentId, roleId };
            return (Task)requestBuilder.BuildRestResultFuncForMethod("UpdateModuleDocumentPermissionAsync", new Type[] { typeof(int), typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        Task global::TaskManager.API.Client.Interfaces.IModuleDocumentRest.DeleteModuleDocumentAsync(int documentId)
        {
            // Explicit interface path for deletes; the result is again a plain Task.
            var arguments = new object[] { documentId };
            return (Task)requestBuilder.BuildRestResultFuncForMethod("DeleteModuleDocumentAsync", new Type[] { typeof(int) } )(Client, arguments);
        }
}
/// <inheritdoc />
[ExcludeFromCodeCoverage]
[DebuggerNonUserCode]
[TaskManager.API.ClientRefitInternalGenerated.Preserve]
[Obfuscation(Exclude=true)]
[EditorBrowsable(EditorBrowsableState.Never)]
partial class TaskManagerAPIClientInterfacesIProjectRest : TaskManager.API.Client.Interfaces.IProjectRest
{
    /// <summary>
    /// The builder is shared by all project calls and set once by the constructor.
    /// </summary>
    readonly IRequestBuilder requestBuilder;

    /// <inheritdoc />
    public HttpClient Client { get; }
        /// <summary>
        /// Stores the client and builder that every project request below reads.
        /// </summary>
        public TaskManagerAPIClientInterfacesIProjectRest(HttpClient client, IRequestBuilder requestBuilder)
        {
            Client = client;
            this.requestBuilder = requestBuilder;
        }



        /// <inheritdoc />
        public Task<TaskManager.API.Shared.Entities.Sprint> GetCurrentSprint(int projectId, int sprintId)
        {
            // projectId comes first, then sprintId. For (10, 3) the array is [10, 3], matched to
            // (int, int) in that order.
            var arguments = new object[] { projectId, sprintId };
            // The result is a single Sprint entity rather than a list.
            return (Task<TaskManager.API.Shared.Entities.Sprint>)requestBuilder.BuildRestResultFuncForMethod("GetCurrentSprint", new Type[] { typeof(int), typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetProjectSprints(int projectId)
        {
            // Single project id at index 0.
            var arguments = new object[] { projectId };
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetProjectSprints", new Type[] { typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.GetProjectsViewModel>> GetProjects()
        {
            // No parameters, so both arrays are empty.
            var arguments = new object[] {  };
            // Returns GetProjectsViewModel entries, a richer type than the IdNameDTO list from
            // GetProjectsMobile.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.GetProjectsViewModel>>)requestBuilder.BuildRestResultFuncForMethod("GetProjects", new Type[] {  } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetProjectsMobile()
        {
            // Parameterless, like GetProjects.
            var arguments = new object[] {  };
            // Only the name string separates this request from GetProjects and
            // GetProjectsForSettings, which also take no arguments.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetProjectsMobile", new Type[] {  } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.GetProjectsViewModel>> GetProjectsForSettings()
        {
            // Parameterless; same result type as GetProjects.
            var arguments = new object[] {  };
            // Resolved solely by the name GetProjectsForSettings and an empty type list.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.GetProjectsViewModel>>)requestBuilder.BuildRestResultFuncForMethod("GetProjectsForSettings", new Type[] {  } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task AddRemoveProject(TaskManager.API.Shared.DTO.AddProjectDTO projectDTO)
        {
            // One AddProjectDTO at index 0; the call returns no value.
            var arguments = new object[] { projectDTO };
            return (Task)requestBuilder.BuildRestResultFuncForMethod("AddRemoveProject", new Type[] { typeof(TaskManager.API.Shared.DTO.AddProjectDTO) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task RenameProject(int projectId, string projectName)
        {
            // The values are mixed: an int at index 0 and a string at index 1, mirrored by
            // typeof(int), typeof(string).
            var arguments = new object[] { projectId, projectName };
            return (Task)requestBuilder.BuildRestResultFuncForMethod("RenameProject", new Type[] { typeof(int), typeof(string) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.IdNameExtended>> AddModule(TaskManager.API.Shared.DTO.AddModuleDTO addModuleDTO)
        {
            // The add-module DTO is at index 0.
            var arguments = new object[] { addModuleDTO };
            // The result is a list of IdNameExtended, the same type RemoveModule returns.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.IdNameExtended>>)requestBuilder.BuildRestResultFuncForMethod("AddModule", new Type[] { typeof(TaskManager.API.Shared.DTO.AddModuleDTO) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task UpdateModule(TaskManager.API.Shared.Entities.Module module)
        {
            // The Module entity itself is passed at index 0, not a DTO.
            var arguments = new object[] { module };
            return (Task)requestBuilder.BuildRestResultFuncForMethod("UpdateModule", new Type[] { typeof(TaskManager.API.Shared.Entities.Module) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> AddDepartment(int projectId, string teamName)
        {
            // The project id comes first, then the team name string.
            var arguments = new object[] { projectId, teamName };
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("AddDepartment", new Type[] { typeof(int), typeof(string) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.IdNameExtended>> RemoveModule(int moduleId, int projectId)
        {
            // Here the module id comes first and the project id second, the reverse of
            // AddDepartment and AddSubSystem. For module 7 in project 10 the array is [7, 10].
            var arguments = new object[] { moduleId, projectId };
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.IdNameExtended>>)requestBuilder.BuildRestResultFuncForMethod("RemoveModule", new Type[] { typeof(int), typeof(int) } )(Client, arguments);
        }

        /// <inheritdoc />
        public Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> AddSubSystem(int projectId, string subSystemName)
        {
            // The project id comes first, then the subsystem name, as in AddDepartment.
            var arguments = new object[] { projectId, subSystemName };
            // Matched to (int, string); the result is an IdNameDTO list like AddDepartment's.
            return (Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("AddSubSystem", new Type[] { typeof(int), typeof(string) } )(Client, arguments);
        }
}
}
}
