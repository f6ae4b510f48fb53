/*
 * Declares the client-side HTTP contract for the filter screens as a Refit interface: Refit builds
 * the implementation, sending each call to the verb and route in its attribute and deserializing
 * the JSON reply into the return type. Each area (Agile, Issues, Reports, WaitList,
 * VersionReports) has the same three parts: task queries, saved presets, and id/name option lists
 * for filter controls, most of them narrowed by an IDS body of projects. The Shared calls change
 * presets by id regardless of area. The interface holds no state, so routes and verbs must match
 * the server exactly.
 */
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.Models.Reports;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Client.Interfaces
{
    public interface IFilterRest
    {
        #region Shared
        /// <summary>
        /// A GET with no parameters; the reply is deserialized into a MenuItemsModel.
        /// </summary>
        [Get("/api/Filters/Shared/GetMenuItems")]
        Task<MenuItemsModel> GetMenuItems();
        /// <summary>
        /// Returns projects in the same IdNameDTO id/name shape as the option lists below.
        /// </summary>
        [Get("/api/Filters/Shared/GetUserProjects")]
        Task<List<IdNameDTO>> GetUserProjects();
        /// <summary>
        /// This call returns the server's bool reply; unlike the neighbouring preset calls, its
        /// parameters carry no [Query] attribute.
        /// </summary>
        [Post("/api/Filters/Shared/UpdatePresetName")]
        Task<bool> UpdatePresetName(int presetId, string presetName);
        /// <summary>
        /// [Query] puts the preset id in the query string; the POST carries no body.
        /// </summary>
        [Post("/api/Filters/Shared/UpdatePresetTimeUse")]
        Task<bool> UpdatePresetTimeUse([Query] int presetId);
        /// <summary>
        /// Deletes by id alone; the returned bool is the server's reply.
        /// </summary>
        [Post("/api/Filters/Shared/DeletePreset")]
        Task<bool> DeletePreset(int presetId);
        /// <summary>
        /// Both the preset id and the new sort value go in the query string, so sort order is set
        /// one preset per call.
        /// </summary>
        [Post("/api/Filters/Shared/UpdatePresetSort")]
        Task<bool> UpdatePresetSort([Query] int presetId, [Query] int sort);
        #endregion

        #region Agile
        /// <summary>
        /// The two Agile task queries take different inputs, a preset request or a full filter set,
        /// and return the same SprintTaskDTO list.
        /// </summary>
        [Post("/api/Filters/Agile/GetTasksByPreset")]
        Task<List<SprintTaskDTO>> GetAgileTasksByPreset(GetTasksByPresetREQM reqm);
        [Post("/api/Filters/Agile/GetTasks")]
        Task<List<SprintTaskDTO>> GetAgileTasks([Body] GetAgileTasksREQM filters);

        /// <summary>
        /// The backlog pair mirrors the pair above, with its own backlog filter type and the same
        /// SprintTaskDTO result.
        /// </summary>
        [Post("/api/Filters/Agile/GetTasksBacklogByPreset")]
        Task<List<SprintTaskDTO>> GetAgileTasksBacklogByPreset(GetTasksByPresetREQM reqm);
        [Post("/api/Filters/Agile/GetTasksBacklog")]
        Task<List<SprintTaskDTO>> GetAgileTasksBacklog([Body] GetAgileTasksBacklogREQM filters);
        #endregion

        #region Issues
        /// <summary>
        /// Issues queries return TaskDTO rather than the SprintTaskDTO used by Agile.
        /// </summary>
        [Post("/api/Filters/Issues/GetTasksByPreset")]
        Task<List<TaskDTO>> GetIssuesTasksByPreset(GetTasksByPresetREQM reqm);
        [Post("/api/Filters/Issues/GetTasks")]
        Task<List<TaskDTO>> GetIssuesTasks([Body] GetIssuesTasksREQM filters);
        #endregion

        #region Reports
        /// <summary>
        /// Reports has only the explicit-filter query and no by-preset variant, although Reports
        /// presets can be saved and listed below.
        /// </summary>
        [Post("/api/Filters/Reports/GetTasks")]
        Task<List<ReportModel>> GetReportsTasks([Body] GetReportsREQM filters);
        #endregion

        #region WaitList
        /// <summary>
        /// WaitList results come back as WaitListTaskDto lists, by preset or by explicit filters.
        /// </summary>
        [Post("/api/Filters/WaitList/GetTasksByPreset")]
        Task<List<WaitListTaskDto>> GetWaitListTasksByPreset(GetTasksByPresetREQM reqm);
        [Post("/api/Filters/WaitList/GetTasks")]
        Task<List<WaitListTaskDto>> GetWaitListTasks(GetWaitListREQM filters);
        #endregion

        #region VersionReports
        /// <summary>
        /// Like Reports, VersionReports offers only the explicit-filter query.
        /// </summary>
        [Post("/api/Filters/VersionReports/GetTasks")]
        Task<List<VersionReportModel>> GetVersionReportsTasks(GetVersionReportsREQM filters);
        #endregion

        #region Presets
        #region Agile
        /// <summary>
        /// Saving sends the whole Preset as the body and returns the Preset the server sends back;
        /// the GET lists this area's presets.
        /// </summary>
        [Post("/api/Filters/Agile/SavePresets")]
        Task<Preset> SaveAgilePresets([Body] Preset preset);
        [Get("/api/Filters/Agile/GetPresets")]
        Task<List<Preset>> GetAgilePresets();
        #endregion

        #region Issues
        /// <summary>
        /// Issues presets use the same Preset type and save/list pattern as Agile, under the Issues
        /// route.
        /// </summary>
        [Post("/api/Filters/Issues/SavePresets")]
        Task<Preset> SaveIssuesPresets([Body] Preset preset);
        [Get("/api/Filters/Issues/GetPresets")]
        Task<List<Preset>> GetIssuesPresets();
        #endregion

        #region Reports
        /// <summary>
        /// Reports presets follow the same pattern; only the route segment differs.
        /// </summary>
        [Post("/api/Filters/Reports/SavePresets")]
        Task<Preset> SaveReportsPreset([Body] Preset preset);
        [Get("/api/Filters/Reports/GetPresets")]
        Task<List<Preset>> GetReportsPresets();
        #endregion

        #region WaitList
        /// <summary>
        /// The order of declarations has no effect on requests; here the list call is simply
        /// declared before the save.
        /// </summary>
        [Get("/api/Filters/WaitList/GetPresets")]
        Task<List<Preset>> GetWaitListPresets();
        [Post("/api/Filters/WaitList/SavePresets")]
        Task<Preset> SaveWaitListPreset(Preset preset);
        #endregion

        #region VersionReports
        [Get("/api/Filters/VersionReports/GetPresets")]
        Task<List<Preset>> GetVersionReportsPresets();
        [Post("/api/Filters/VersionReports/SavePresets")]
        Task<Preset> SaveVersionReportsPreset(Preset preset);
        #endregion
        #endregion

        #region Filters
        #region Agile
        /// <summary>
        /// Each Agile lookup posts the projects body and returns id/name pairs for one filter
        /// control.
        /// </summary>
        [Post("/api/Filters/Agile/GetAgileModules")]
        Task<List<IdNameDTO>> GetAgileModules([Body] IDS projects);
        [Post("/api/Filters/Agile/GetAgileSubsystems")]
        Task<List<IdNameDTO>> GetAgileSubsystems([Body] IDS projects);
        [Post("/api/Filters/Agile/GetAgileDepartments")]
        Task<List<IdNameDTO>> GetAgileDepartments([Body] IDS projects);
        [Post("/api/Filters/Agile/GetAgileFixers")]
        Task<List<IdNameDTO>> GetAgileFixers([Body] IDS projects);
        [Post("/api/Filters/Agile/GetAgileTesters")]
        Task<List<IdNameDTO>> GetAgileTesters([Body] IDS projects);
        [Post("/api/Filters/Agile/GetAgileCustomers")]
        Task<List<IdNameDTO>> GetAgileCustomers([Body] IDS projects);
        [Post("/api/Filters/Agile/GetAgileCustomersDepartments")]
        Task<List<IdNameDTO>> GetAgileCustomersDepartments([Body] IDS projects);
        /// <summary>
        /// Priorities and resolutions take no projects and use GET.
        /// </summary>
        [Get("/api/Filters/Agile/GetAgilePriorities")]
        Task<List<IdNameDTO>> GetAgilePriorities();
        [Get("/api/Filters/Agile/GetAgileResolutions")]
        Task<List<IdNameDTO>> GetAgileResolutions();
        [Post("/api/Filters/Agile/GetAgileSprints")]
        Task<List<IdNameDTO>> GetAgileSprints([Body] IDS projects);
        #endregion

        #region Issues
        /// <summary>
        /// Issues lookups are told apart from the Agile ones by the route segment; their route
        /// names drop the Agile prefix.
        /// </summary>
        [Post("/api/Filters/Issues/GetModules")]
        Task<List<IdNameDTO>> GetIssuesModules([Body] IDS projects);
        /// <summary>
        /// States and types are plain GETs with no project scoping.
        /// </summary>
        [Get("/api/Filters/Issues/GetStates")]
        Task<List<IdNameDTO>> GetIssuesStates();
        [Get("/api/Filters/Issues/GetTypes")]
        Task<List<IdNameDTO>> GetIssuesTypes();
        [Post("/api/Filters/Issues/GetSubSystems")]
        Task<List<IdNameDTO>> GetIssuesSubSystems([Body] IDS projects);
        [Post("/api/Filters/Issues/GetDepartments")]
        Task<List<IdNameDTO>> GetIssuesDepartments([Body] IDS projects);
        [Post("/api/Filters/Issues/GetCustomerDepartments")]
        Task<List<IdNameDTO>> GetIssuesCustomerDepartments([Body] IDS projects);
        [Post("/api/Filters/Issues/GetSubmitters")]
        Task<List<IdNameDTO>> GetIssuesSubmitters([Body] IDS projects);
        [Post("/api/Filters/Issues/GetTesters")]
        Task<List<IdNameDTO>> GetIssuesTesters([Body] IDS projects);
        [Post("/api/Filters/Issues/GetFixers")]
        Task<List<IdNameDTO>> GetIssuesFixers([Body] IDS projects);
        [Post("/api/Filters/Issues/GetVersions")]
        Task<List<IdNameDTO>> GetIssuesVersions([Body] IDS projects);
        [Post("/api/Filters/Issues/GetTargetVersions")]
        Task<List<IdNameDTO>> GetIssuesTargetVersions([Body] IDS projects);
        [Post("/api/Filters/Issues/GetSprints")]
        Task<List<IdNameDTO>> GetIssuesSprints([Body] IDS projects);
        [Post("/api/Filters/Issues/GetShowInVerContents")]
        Task<List<IdNameDTO>> GetIssuesShowInVerContents([Body] IDS projects);
        [Post("/api/Filters/Issues/GetSites")]
        Task<List<IdNameDTO>> GetIssuesSites([Body] IDS projects);
        [Post("/api/Filters/Issues/GetCustomers")]
        Task<List<IdNameDTO>> GetIssuesCustomers([Body] IDS projects);
        /// <summary>
        /// Priorities, resolutions and pricing methods are also unscoped GETs.
        /// </summary>
        [Get("/api/Filters/Issues/GetPriorities")]
        Task<List<IdNameDTO>> GetIssuesPriorities();
        [Get("/api/Filters/Issues/GetResolutions")]
        Task<List<IdNameDTO>> GetIssuesResolutions();
        [Get("/api/Filters/Issues/GetPricingMethods")]
        Task<List<IdNameDTO>> GetIssuesPricingMethods();
        #endregion

        #region Reports
        /// <summary>
        /// Reports lookups post the projects body, like the other areas.
        /// </summary>
        [Post("/api/Filters/Reports/GetModules")]
        Task<List<IdNameDTO>> GetReportsModules([Body] IDS projects);
        [Post("/api/Filters/Reports/GetFixers")]
        Task<List<IdNameDTO>> GetReportsFixers([Body] IDS projects);
        [Post("/api/Filters/Reports/GetCustomers")]
        Task<List<IdNameDTO>> GetReportsCustomers([Body] IDS projects);
        [Post("/api/Filters/Reports/GetVersions")]
        Task<List<IdNameDTO>> GetReportsVersions([Body] IDS projects);
        /// <summary>
        /// This pricing-methods call is a POST with no parameters, while the Issues counterpart is
        /// a GET, so each verb follows its own server route.
        /// </summary>
        [Post("/api/Filters/Reports/GetPricingMethods")]
        Task<List<IdNameDTO>> GetReportsPricingMethods();
        #endregion

        #region WaitList
        /// <summary>
        /// WaitList lookups pass the projects parameter without a [Body] attribute.
        /// </summary>
        [Post("/api/Filters/WaitList/GetModules")]
        Task<List<IdNameDTO>> GetWaitListModules(IDS projects);
        /// <summary>
        /// States and types are POSTs with no parameters in this area.
        /// </summary>
        [Post("/api/Filters/WaitList/GetStates")]
        Task<List<IdNameDTO>> GetWaitListStates();
        [Post("/api/Filters/WaitList/GetTypes")]
        Task<List<IdNameDTO>> GetWaitListTypes();
        [Post("/api/Filters/WaitList/GetTargetVersions")]
        Task<List<IdNameDTO>> GetWaitListTargetVersions(IDS projects);
        /// <summary>
        /// Calls the WaitList GetSubmitters route.
        /// </summary>
        [Post("/api/Filters/WaitList/GetSubmitters")]
        Task<List<IdNameDTO>> GetWaitListCommentSubmitters(IDS projects);
        #endregion

        #region VersionReports
        /// <summary>
        /// Every VersionReports lookup is a POST, including the parameterless states and
        /// resolutions.
        /// </summary>
        [Post("/api/Filters/VersionReports/GetStates")]
        Task<List<IdNameDTO>> GetVersionReportsStates();
        [Post("/api/Filters/VersionReports/GetModules")]
        Task<List<IdNameDTO>> GetVersionReportsModules(IDS projects);
        [Post("/api/Filters/VersionReports/GetVersions")]
        Task<List<IdNameDTO>> GetVersionReportsVersions(IDS projects);
        [Post("/api/Filters/VersionReports/GetCustomers")]
        Task<List<IdNameDTO>> GetVersionReportsCustomers(IDS projects);
        [Post("/api/Filters/VersionReports/GetResolutions")]
        Task<List<IdNameDTO>> GetVersionReportsResolutions();
        [Post("/api/Filters/VersionReports/GetShowInVerContents")]
        Task<List<IdNameDTO>> GetVersionReportsShowInVerContents(IDS projects);
        #endregion
        #endregion
    }
}
