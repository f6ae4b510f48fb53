/*
 * Declares the typed HTTP client for the server's task endpoints, implemented by Refit at runtime.
 * It covers reading and updating tasks, spent-time records, comments, sprint and backlog boards,
 * reports, lookup lists and PDF generation. Request models are posted as JSON bodies, and
 * responses are deserialized into each declared return type. GetTasks and GetReport are
 * overloaded, so the argument type alone decides which route a call reaches.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Refit;
using System.Threading.Tasks;
using TaskManager.API.Client.Models;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.DTO.ApiModels;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models.Activities;
using TaskManager.API.Shared.REQMs;
using TaskManager.API.Shared.REQMs.Task;
using Task = System.Threading.Tasks.Task;

namespace TaskManager.API.Client.Interfaces
{
    public interface ITaskRest
    {
        [Post("/api/Tasks/Task/GetFullTask")]
        Task<FullTaskVM> GetFullTaskAsync(GetFullTaskREQM reqm);
        /// <summary>
        /// TaskUpdate posts to this same path with a TaskDetailedViewModel body and result, so one
        /// route is reachable with two different body and reply types.
        /// </summary>
        [Post("/api/Tasks/Task/Update")]
        Task<UpdateTaskVM> UpdateTaskAsync(UpdateTaskREQM reqm);
        
        [Post("/api/Tasks/ActivitiesReporting/GetAttachTasks")]
        Task<List<AttachTaskRESM>> GetAttachTasks(GetAttachTasksREQM reqm);
        [Post("/api/Tasks/ActivitiesReporting/AddUpdateUserSpentTime")]
        Task<UserSpentTimeVM> AddUpdateUserSpentTime(AddUpdateUserSpentTimeREQM reqm);
        [Get("/api/Tasks/ActivitiesReporting/GetUserSpentTimes")]
        Task<List<UserSpentTimeVM>> GetUserSpentTimes();
        [Post("/api/Tasks/ActivitiesReporting/DeleteUserSpentTime")]
        Task DeleteUserSpentTime(DeleteUserSpentTimeREQM reqm);
        
        /// <summary>
        /// Refit hands back a string result as the raw response text, with no JSON parsing.
        /// </summary>
        [Post("/api/Tasks/PDF/Generate")]
        Task<string> GeneratePdf([Body] PDFGenerateREQM reqm);
        
        [Post("/api/Tasks/Task/UpdateState")]
        Task UpdateTaskSate(UpdateTaskStateREQM reqm);

        [Post("/api/Tasks/Task/Update")]
        Task<TaskDetailedViewModel> TaskUpdate([FromBody] TaskDetailedViewModel task);

        [Post("/api/Tasks/Task/UpdateSprint")]
        Task<List<Sprint>> TaskUpdateSprint([FromBody] UpdateTaskSprintREQM updateTaskSprint);

        [Post("/api/Tasks/Task/UpdateAprrove")]
        Task TaskUpdateAppove(UpdateTaskApproveREQM reqm);

        [Post("/api/Tasks/Task/Remove")]
        Task TaskRemove(RemoveTaskREQM reqm);

        [Post("/api/Tasks/Task/AddSpentTime")]
        Task<List<SpentTime>> TaskAddSpentTime([FromBody] AddTaskSpentTimeREQM reqm);

        [Post("/api/Tasks/Task/UpdateSpentTime")]
        Task<List<SpentTime>> TaskUpdateSpentTime([FromBody] UpdateTaskSpentTimeREQM reqm);

        [Post("/api/Tasks/Task/DeleteSpentTime")]
        Task<List<SpentTime>> TaskDeleteSpentTime(DeleteTaskSpentTimeREQM reqm);

        [Post("/api/Tasks/Task/RemoveList")]
        Task RemoveTasks(RemoveTasksREQM reqm);
        
        /// <summary>
        /// With a TasksFilterDTO this overload reaches GetTasks/Old and yields TaskDTO items.
        /// Passing a TasksMobileFilterDTO instead reaches GetTasks/All and yields MobileTaskDTO
        /// items.
        /// </summary>
        [Post("/api/Tasks/GetTasks/Old")]
        Task<List<TaskDTO>> GetTasks(TasksFilterDTO tasksFilterDTO);
        [Post("/api/Tasks/GetTasksByIds/Old")]
        Task<List<TaskDTO>> GetTasksByIds([FromBody] TasksFilterDTO tasksFilterDto);
        [Post("/api/Tasks/GetTasks/All")]
        Task<List<MobileTaskDTO>> GetTasks(TasksMobileFilterDTO tasksFilterDTO);
        /// <summary>
        /// The body is a list of the same item type that GetFilteredTasksWaitList returns, so that
        /// result can be posted back as is.
        /// </summary>
        [Post("/api/Tasks/ResetReplyComments")]
        Task ResetReplyComments(List<WaitListTaskDto> tasks);
        [Post("/api/Tasks/GetFilteredTasksWaitList")]
        Task<List<WaitListTaskDto>> GetFilteredTasksWaitList(TasksFilterDTO tasksFilterDto);
        /// <summary>
        /// userId is not in the route, so it is sent as ?userId=5 for a user with id 5.
        /// </summary>
        [Get("/api/Tasks/GetWaitReplyTaskCount")]
        Task<int> GetWaitReplyTaskCount(int userId);

        [Get("/api/Tasks/GetPriorities")]
        Task<List<IdNameDTO>> GetPriorities();

        [Get("/api/Tasks/GetPricingMethods")]
        Task<List<IdNameDTO>> GetPricingMethods();

        [Get("/api/Tasks/GetTaskTypes")]
        Task<List<IdNameDTO>> GetTaskTypes();

        /// <summary>
        /// This calls the GetTaskDetailedOld route and returns the TaskDetailed entity.
        /// GetTaskDetailedMobile calls the route without Old and returns the view model instead.
        /// </summary>
        [Get("/api/Tasks/GetTaskDetailedOld/{projectId}/{idInProject}")]
        Task<TaskDetailed> GetTaskDetailed2(int projectId, int idInProject);

        [Get("/api/Tasks/GetTaskDetailed/{projectId}/{idInProject}")]
        Task<TaskDetailedViewModel> GetTaskDetailedMobile(int projectId, int idInProject);
        
        [Get("/api/Tasks/GetSiteTasks/{siteId}")]
        Task<List<IdNameDTO>> GetSiteTasks(int siteId);

        [Get("/api/Tasks/GetVersionTasks/{versionId}")]
        Task<List<IdNameDTO>> GetVersionTasks(int versionId);

        [Get("/api/Tasks/GetSubsystemTasks/{subsystemId}")]
        Task<List<IdNameDTO>> GetSubsystemTasks(int subsystemId);

        [Get("/api/Tasks/GetDepartmentTasks/{teamId}")]
        Task<List<IdNameDTO>> GetDepartmentTasks(int teamId);

        [Get("/api/Tasks/GetModuleTasks/{moduleId}")]
        Task<List<IdNameDTO>> GetModuleTasks(int moduleId);

        [Get("/api/Tasks/GetTaskStates")]
        Task<List<IdNameDTO>> GetTaskStates();

        [Get("/api/Tasks/GetSortedTaskStates")]
        Task<List<State>> GetSortedTaskStates();

        [Post("/api/Tasks/GetSprintTasks")]
        Task<List<SprintTaskDTO>> GetSprintTasks(AgileBoardFilterDTO filter);

        [Post("/api/Tasks/GetSprintTasksByIds")]
        Task<List<SprintTaskDTO>> GetSprintTasksByIds(AgileBoardFilterDTO filter);

        [Get("/api/Tasks/GetTaskFiles/{taskId}")]
        Task<List<FileModel>> GetTaskFiles(int taskId);

        [Get("/api/Tasks/GetTaskSubsystems/{taskId}")]
        Task<List<IdNameDTO>> GetTaskSubsystems(int taskId);

        [Get("/api/Tasks/GetTaskSubfixers/{taskId}")]
        Task<List<IdNameDTO>> GetTaskSubfixers(int taskId);

        [Get("/api/Tasks/GetTaskTargetSites/{taskId}")]
        Task<List<Site>> GetTaskTargetSites(int taskId);

        [Get("/api/Tasks/GetTaskCustomers/{taskId}")]
        Task<List<IdNameDTO>> GetTaskCustomers(int taskId);
        
        /// <summary>
        /// Only the projectId in the path is sent, and the integer in the response body is
        /// returned.
        /// </summary>
        [Get("/api/Tasks/AddTaskDraft/{projectId}")]
        Task<int> AddTaskDraft(int projectId);
        
        /// <summary>
        /// taskId fills the path, and the optional userId, null by default, is a query parameter.
        /// </summary>
        [Get("/api/Tasks/GetTaskComments/{taskId}")]
        Task<List<Comment>> GetTaskComments(int taskId, int? userId = null);

        [Post("/api/Tasks/AddComment/")]
        Task<List<Comment>> AddComment(AddCommentDTO addComment);

        [Get("/api/Tasks/GetTaskSpentTimes/{taskId}")]
        Task<List<SpentTime>> GetTaskSpentTimes(int taskId);

        /// <summary>
        /// A GET carries no body, so Refit writes the filter object's public properties into the
        /// query string instead.
        /// </summary>
        [Get("/api/Tasks/GetBacklog")]
        Task<List<SprintTaskDTO>> GetBacklog(AgileBoardMobileFilter filter);

        /// <summary>
        /// GetReport is overloaded: a ReportFilterDTO reaches GetReport and yields ReportDTO rows,
        /// while a VersionReportFilterDTO reaches GetVersionReport and yields VersionReportDTO
        /// rows.
        /// </summary>
        [Post("/api/Tasks/GetReport")]
        Task<List<ReportDTO>> GetReport(ReportFilterDTO reportFilterDTO);
        [Post("/api/Tasks/GetReportByIds")]
        Task<List<ReportDTO>> GetReportByIds(ReportFilterDTO reportFilterDTO);

        [Post("/api/Tasks/GetVersionReport")]
        Task<List<VersionReportDTO>> GetReport(VersionReportFilterDTO reportFilterDTO);

        [Post("/api/Tasks/GetVersionReportById")]
        Task<List<VersionReportDTO>> GetVersionReportById(VersionReportFilterDTO reportFilterDTO);

        [Get("/api/Tasks/GetResolutions")]
        Task<List<IdNameDTO>> GetResolutions();

        /// <summary>
        /// Unlike IProjectRest.GetProjectSprints, this takes projectId in the path and returns full
        /// Sprint entities rather than id and name pairs.
        /// </summary>
        [Get("/api/Tasks/GetProjectSprints/{projectId}")]
        Task<List<Sprint>> GetProjectSprints(int projectId);

        [Post("/api/Tasks/UpdateSprint")]
        Task UpdateSprint(EditSprintDTO editSprintDTO);

        [Post("/api/Tasks/TransferSprintTasks")]
        Task TransferSprintTasks(TransferSprintTasksDTO transferSprintTasksDTO);
        
        [Get("/api/Tasks/GetTaskCustomerDepartments/{taskId}")]
        Task<List<IdNameDTO>> GetTaskCustomerDepartments(int taskId);
    }
}
