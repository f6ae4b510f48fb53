/*
 * Warnings are switched off from here to the matching restore at the end. The file implements two
 * REST client interfaces as classes nested in a static partial class: one for file operations, and
 * one for filter, preset and lookup queries. Each class keeps the HttpClient and IRequestBuilder
 * given to its constructor and uses them in all of its methods. Every method packs its parameters
 * into an object array in declaration order. It then asks the builder for the delegate of the
 * interface method that has that name and parameter-type list, invokes that delegate with the
 * client and the array, and casts the result to the declared Task type. No method awaits, checks
 * or changes the result; the request itself is made by the delegate the builder returns.
 */
#pragma warning disable
namespace Refit.Implementation
{
    using global::System;
    using global::System.IO;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Net.Http;
    using global::System.Net.Http.Headers;
    using global::System.Reflection;
    using global::System.Text;
    using global::System.Threading;
    using global::System.Threading.Tasks;

    using global::Refit;

    [global::TaskManager.API.ClientRefitInternalGenerated.Preserve]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obfuscation(Exclude = true)]
    static partial class Generated
    {
        /// <summary>
        /// Client for the file interface. It has two AddRemoveFile overloads, so the Type array
        /// passed to the builder, not the name, tells them apart. Each public method has an
        /// explicit interface implementation with the same signature and body. Calls made through
        /// IFileRest reach the explicit ones, and calls made on the class type reach the public
        /// ones, so any change must be made to both copies.
        /// </summary>
        [global::TaskManager.API.ClientRefitInternalGenerated.Preserve]
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obfuscation(Exclude = true)]
        class TaskManagerAPIClientInterfacesIFileRest : global::TaskManager.API.Client.Interfaces.IFileRest
        {
            /// <summary>
            /// Set once in the constructor and read by every method. Given a method name and its
            /// parameter types, it supplies the delegate that performs the request.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Both dependencies are stored as given, with no null check, so the constructor itself
            /// cannot fail. A null builder shows up only on the first method call, as a
            /// NullReferenceException.
            /// </summary>
            public TaskManagerAPIClientInterfacesIFileRest(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Get-only, so the client chosen at construction stays fixed for the object's
            /// lifetime, and the same instance is handed to every request delegate.
            /// </summary>
            public System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public Task<global::TaskManager.API.Shared.Entities.FileModel> AddRemoveFile(string fileName, string filePath, int taskId, int projectId, byte[] file, int fileId)
            {
                // The order must match the interface parameter list, because the delegate receives
                // the arguments by position. The ints taskId and projectId are boxed when stored.
                // Swapping them here would still compile but would send each value under the other
                // parameter.
                var arguments = new object[] { fileName, filePath, taskId, projectId, file, fileId };
                // The six-entry Type array selects the six-parameter AddRemoveFile, since the name
                // alone is shared with the FileModel overload. The delegate is fetched and invoked
                // in one expression. Its object result is cast to Task of FileModel, which throws
                // InvalidCastException if it is any other type.
                return (Task<global::TaskManager.API.Shared.Entities.FileModel>)requestBuilder.BuildRestResultFuncForMethod("AddRemoveFile", new Type[] { typeof(string), typeof(string), typeof(int), typeof(int), typeof(byte[]), typeof(int), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<global::TaskManager.API.Shared.Entities.FileModel> UploadFile(byte[] file, int taskId, int projectId, string extension)
            {
                // The array order file, taskId, projectId, extension mirrors the signature. A call
                // with taskId 7 and projectId 3 gives arguments[1] = 7 and arguments[2] = 3.
                var arguments = new object[] { file, taskId, projectId, extension };
                // UploadFile has only one overload, but the type list is still passed so that the
                // lookup names exactly one interface method. Awaiting the returned task is left to
                // the caller.
                return (Task<global::TaskManager.API.Shared.Entities.FileModel>)requestBuilder.BuildRestResultFuncForMethod("UploadFile", new Type[] { typeof(byte[]), typeof(int), typeof(int), typeof(string), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task AddRemoveFile(global::TaskManager.API.Shared.Entities.FileModel fileModel)
            {
                // A one-element array: the whole FileModel is sent as a single argument, unlike
                // the six loose values of the other overload.
                var arguments = new object[] { fileModel };
                // The one-entry type list selects this overload. The cast is to plain Task, so the
                // caller gets no result value, only completion or failure.
                return (Task)requestBuilder.BuildRestResultFuncForMethod("AddRemoveFile", new Type[] { typeof(global::TaskManager.API.Shared.Entities.FileModel), })(Client, arguments);
            }

            /// <summary>
            /// Explicit implementation, used when the object is called through an IFileRest
            /// reference. Its body is the same as the public six-parameter overload above.
            /// </summary>
            Task<global::TaskManager.API.Shared.Entities.FileModel> global::TaskManager.API.Client.Interfaces.IFileRest.AddRemoveFile(string fileName, string filePath, int taskId, int projectId, byte[] file, int fileId)
            {
                var arguments = new object[] { fileName, filePath, taskId, projectId, file, fileId };
                return (Task<global::TaskManager.API.Shared.Entities.FileModel>)requestBuilder.BuildRestResultFuncForMethod("AddRemoveFile", new Type[] { typeof(string), typeof(string), typeof(int), typeof(int), typeof(byte[]), typeof(int), })(Client, arguments);
            }
            /// <summary>
            /// Interface-side twin of UploadFile, with the same argument order and type list; a
            /// change to one must be copied to the other.
            /// </summary>
            Task<global::TaskManager.API.Shared.Entities.FileModel> global::TaskManager.API.Client.Interfaces.IFileRest.UploadFile(byte[] file, int taskId, int projectId, string extension)
            {
                var arguments = new object[] { file, taskId, projectId, extension };
                return (Task<global::TaskManager.API.Shared.Entities.FileModel>)requestBuilder.BuildRestResultFuncForMethod("UploadFile", new Type[] { typeof(byte[]), typeof(int), typeof(int), typeof(string), })(Client, arguments);
            }
            /// <summary>
            /// Interface-side twin of the FileModel overload. A call such as
            /// ((IFileRest)client).AddRemoveFile(model) runs here rather than in the public method.
            /// </summary>
            Task global::TaskManager.API.Client.Interfaces.IFileRest.AddRemoveFile(global::TaskManager.API.Shared.Entities.FileModel fileModel)
            {
                var arguments = new object[] { fileModel };
                return (Task)requestBuilder.BuildRestResultFuncForMethod("AddRemoveFile", new Type[] { typeof(global::TaskManager.API.Shared.Entities.FileModel), })(Client, arguments);
            }
        }

        [global::TaskManager.API.ClientRefitInternalGenerated.Preserve]
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obfuscation(Exclude = true)]
        partial class TaskManagerAPIClientInterfacesIFilterRest : global::TaskManager.API.Client.Interfaces.IFilterRest
        {
            /// <summary>
            /// Unlike the file client, this class has no explicit interface implementations. Calls
            /// through IFilterRest and calls on the class type therefore reach the same public
            /// methods, and the builder is read the same way by each of them.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the client and builder without checks, in the same way as the file client's
            /// constructor.
            /// </summary>
            public TaskManagerAPIClientInterfacesIFilterRest(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// The single HttpClient handed to every request delegate in this class.
            /// </summary>
            public System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public Task<global::TaskManager.API.Shared.Models.MenuItemsModel> GetMenuItems()
            {
                // Parameterless methods still pass an empty array, because the delegate is always
                // invoked with an argument array. The matching empty Type array selects the
                // overload that has no parameters.
                var arguments = new object[] { };
                // Unlike most lookups here, the result is a single MenuItemsModel rather than a
                // list.
                return (Task<global::TaskManager.API.Shared.Models.MenuItemsModel>)requestBuilder.BuildRestResultFuncForMethod("GetMenuItems", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetUserProjects()
            {
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetUserProjects", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<bool> UpdatePresetName(int presetId, string presetName)
            {
                // presetId comes first, then presetName. For example, UpdatePresetName(5,
                // "Sprint") gives arguments {5, "Sprint"}, with the 5 boxed.
                var arguments = new object[] { presetId, presetName };
                // The task of bool returned by the delegate is passed straight through, and the
                // cast requires the delegate's result to be exactly that task type.
                return (Task<bool>)requestBuilder.BuildRestResultFuncForMethod("UpdatePresetName", new Type[] { typeof(int), typeof(string), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<bool> UpdatePresetTimeUse(int presetId)
            {
                // Only the preset id goes into the array, so the delegate receives no other value
                // for this call.
                var arguments = new object[] { presetId };
                return (Task<bool>)requestBuilder.BuildRestResultFuncForMethod("UpdatePresetTimeUse", new Type[] { typeof(int), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<bool> DeletePreset(int presetId)
            {
                // Same shape as UpdatePresetTimeUse: one boxed id, and the result cast to Task of
                // bool.
                var arguments = new object[] { presetId };
                return (Task<bool>)requestBuilder.BuildRestResultFuncForMethod("DeletePreset", new Type[] { typeof(int), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<bool> UpdatePresetSort(int presetId, int sort)
            {
                // Two ints in the order presetId, sort. Both have the same type, so the signature
                // cannot catch them being swapped at a call site such as UpdatePresetSort(sort,
                // id).
                var arguments = new object[] { presetId, sort };
                return (Task<bool>)requestBuilder.BuildRestResultFuncForMethod("UpdatePresetSort", new Type[] { typeof(int), typeof(int), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.SprintTaskDTO>> GetAgileTasksByPreset(global::TaskManager.API.Shared.REQMs.GetTasksByPresetREQM reqm)
            {
                // The request model is passed as one object, and none of its fields are read or
                // validated here. An empty or null reqm therefore reaches the delegate unchanged.
                var arguments = new object[] { reqm };
                return (Task<List<global::TaskManager.API.Shared.Entities.SprintTaskDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileTasksByPreset", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetTasksByPresetREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.SprintTaskDTO>> GetAgileTasks(global::TaskManager.API.Shared.REQMs.GetAgileTasksREQM filters)
            {
                // Same shape as the by-preset variant but with a filter model of a different type.
                // The type list keeps the two lookups separate even though both return
                // SprintTaskDTO lists.
                var arguments = new object[] { filters };
                return (Task<List<global::TaskManager.API.Shared.Entities.SprintTaskDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileTasks", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetAgileTasksREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.SprintTaskDTO>> GetAgileTasksBacklogByPreset(global::TaskManager.API.Shared.REQMs.GetTasksByPresetREQM reqm)
            {
                // GetTasksByPresetREQM is reused by the agile, backlog, issues and wait-list
                // by-preset calls. Only the method name distinguishes their lookups.
                var arguments = new object[] { reqm };
                return (Task<List<global::TaskManager.API.Shared.Entities.SprintTaskDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileTasksBacklogByPreset", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetTasksByPresetREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.SprintTaskDTO>> GetAgileTasksBacklog(global::TaskManager.API.Shared.REQMs.GetAgileTasksBacklogREQM filters)
            {
                // The backlog filter type differs from GetAgileTasks' filter type, so the type
                // list keeps the backlog and plain agile lookups distinct.
                var arguments = new object[] { filters };
                return (Task<List<global::TaskManager.API.Shared.Entities.SprintTaskDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileTasksBacklog", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetAgileTasksBacklogREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.TaskDTO>> GetIssuesTasksByPreset(global::TaskManager.API.Shared.REQMs.GetTasksByPresetREQM reqm)
            {
                // Returns a list of TaskDTO rather than SprintTaskDTO, so the cast target differs
                // from the agile calls even though the argument type is the same.
                var arguments = new object[] { reqm };
                return (Task<List<global::TaskManager.API.Shared.Entities.TaskDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesTasksByPreset", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetTasksByPresetREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.TaskDTO>> GetIssuesTasks(global::TaskManager.API.Shared.REQMs.GetIssuesTasksREQM filters)
            {
                var arguments = new object[] { filters };
                return (Task<List<global::TaskManager.API.Shared.Entities.TaskDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesTasks", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetIssuesTasksREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Models.Reports.ReportModel>> GetReportsTasks(global::TaskManager.API.Shared.REQMs.GetReportsREQM filters)
            {
                // Reports return ReportModel from the Reports namespace, which is distinct from
                // the VersionReportModel returned by GetVersionReportsTasks below.
                var arguments = new object[] { filters };
                return (Task<List<global::TaskManager.API.Shared.Models.Reports.ReportModel>>)requestBuilder.BuildRestResultFuncForMethod("GetReportsTasks", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetReportsREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.WaitListTaskDto>> GetWaitListTasksByPreset(global::TaskManager.API.Shared.REQMs.GetTasksByPresetREQM reqm)
            {
                var arguments = new object[] { reqm };
                return (Task<List<global::TaskManager.API.Shared.Entities.WaitListTaskDto>>)requestBuilder.BuildRestResultFuncForMethod("GetWaitListTasksByPreset", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetTasksByPresetREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.WaitListTaskDto>> GetWaitListTasks(global::TaskManager.API.Shared.REQMs.GetWaitListREQM filters)
            {
                // Wait-list filters use their own model type, and the result is cast to a list of
                // WaitListTaskDto.
                var arguments = new object[] { filters };
                return (Task<List<global::TaskManager.API.Shared.Entities.WaitListTaskDto>>)requestBuilder.BuildRestResultFuncForMethod("GetWaitListTasks", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetWaitListREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.VersionReportModel>> GetVersionReportsTasks(global::TaskManager.API.Shared.REQMs.GetVersionReportsREQM filters)
            {
                // Version reports take their own filter model, and the result is cast to a list of
                // VersionReportModel.
                var arguments = new object[] { filters };
                return (Task<List<global::TaskManager.API.Shared.Entities.VersionReportModel>>)requestBuilder.BuildRestResultFuncForMethod("GetVersionReportsTasks", new Type[] { typeof(global::TaskManager.API.Shared.REQMs.GetVersionReportsREQM), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<global::TaskManager.API.Shared.Filters.Preset> SaveAgilePresets(global::TaskManager.API.Shared.Filters.Preset preset)
            {
                // Save methods send one Preset and cast the result to Task of Preset. The caller
                // receives whatever the delegate produces, and this code never returns the Preset
                // that was passed in.
                var arguments = new object[] { preset };
                return (Task<global::TaskManager.API.Shared.Filters.Preset>)requestBuilder.BuildRestResultFuncForMethod("SaveAgilePresets", new Type[] { typeof(global::TaskManager.API.Shared.Filters.Preset), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Filters.Preset>> GetAgilePresets()
            {
                // The Get…Presets methods take no arguments. They return lists of the same Preset
                // type that the Save methods send, so saved and listed presets have one shape.
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Filters.Preset>>)requestBuilder.BuildRestResultFuncForMethod("GetAgilePresets", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<global::TaskManager.API.Shared.Filters.Preset> SaveIssuesPresets(global::TaskManager.API.Shared.Filters.Preset preset)
            {
                var arguments = new object[] { preset };
                return (Task<global::TaskManager.API.Shared.Filters.Preset>)requestBuilder.BuildRestResultFuncForMethod("SaveIssuesPresets", new Type[] { typeof(global::TaskManager.API.Shared.Filters.Preset), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Filters.Preset>> GetIssuesPresets()
            {
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Filters.Preset>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesPresets", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<global::TaskManager.API.Shared.Filters.Preset> SaveReportsPreset(global::TaskManager.API.Shared.Filters.Preset preset)
            {
                var arguments = new object[] { preset };
                return (Task<global::TaskManager.API.Shared.Filters.Preset>)requestBuilder.BuildRestResultFuncForMethod("SaveReportsPreset", new Type[] { typeof(global::TaskManager.API.Shared.Filters.Preset), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Filters.Preset>> GetReportsPresets()
            {
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Filters.Preset>>)requestBuilder.BuildRestResultFuncForMethod("GetReportsPresets", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Filters.Preset>> GetWaitListPresets()
            {
                // This wait-list pair is declared Get before Save, the reverse of the other preset
                // pairs. Declaration order has no effect on lookup, which goes by name and types
                // only.
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Filters.Preset>>)requestBuilder.BuildRestResultFuncForMethod("GetWaitListPresets", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<global::TaskManager.API.Shared.Filters.Preset> SaveWaitListPreset(global::TaskManager.API.Shared.Filters.Preset preset)
            {
                var arguments = new object[] { preset };
                return (Task<global::TaskManager.API.Shared.Filters.Preset>)requestBuilder.BuildRestResultFuncForMethod("SaveWaitListPreset", new Type[] { typeof(global::TaskManager.API.Shared.Filters.Preset), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Filters.Preset>> GetVersionReportsPresets()
            {
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Filters.Preset>>)requestBuilder.BuildRestResultFuncForMethod("GetVersionReportsPresets", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<global::TaskManager.API.Shared.Filters.Preset> SaveVersionReportsPreset(global::TaskManager.API.Shared.Filters.Preset preset)
            {
                var arguments = new object[] { preset };
                return (Task<global::TaskManager.API.Shared.Filters.Preset>)requestBuilder.BuildRestResultFuncForMethod("SaveVersionReportsPreset", new Type[] { typeof(global::TaskManager.API.Shared.Filters.Preset), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileModules(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Lookups that take IDS pass the projects object as their only argument. An IDS
                // with no ids is forwarded as it is, because nothing here inspects it.
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileModules", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileSubsystems(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                // Same pattern as GetAgileModules, differing only in the method name used for the
                // lookup.
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileSubsystems", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileDepartments(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileDepartments", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileFixers(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileFixers", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileTesters(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileTesters", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileCustomers(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileCustomers", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileCustomersDepartments(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileCustomersDepartments", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgilePriorities()
            {
                // Priorities and resolutions take no project scope, unlike modules or sprints, so
                // they pass empty arrays and empty type lists.
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgilePriorities", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileResolutions()
            {
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileResolutions", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetAgileSprints(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Sprints are scoped by the projects IDS in the same way as the other agile
                // lookups.
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetAgileSprints", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetIssuesModules(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesModules", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetIssuesStates()
            {
                // Issue states and types take no scope, so they pass empty arrays just as the
                // agile priority lookups do.
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesStates", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetIssuesTypes()
            {
                var arguments = new object[] { };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesTypes", new Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetIssuesSubSystems(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // The issues lookups below repeat the agile pattern: one IDS argument, with the
                // result cast to a list of IdNameDTO.
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesSubSystems", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetIssuesDepartments(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesDepartments", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetIssuesCustomerDepartments(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesCustomerDepartments", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>> GetIssuesSubmitters(global::TaskManager.API.Shared.DTO.IDS projects)
            {
                // Last lookup in the class. Like the other lookups it returns a Task of List of
                // IdNameDTO, so callers can handle all these id–name results in the same way.
                var arguments = new object[] { projects };
                return (Task<List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod("GetIssuesSubmitters", new Type[] { typeof(global::TaskManager.API.Shared.DTO.IDS), })(Client, arguments);
            }
        }
    }
}
#pragma warning restore
