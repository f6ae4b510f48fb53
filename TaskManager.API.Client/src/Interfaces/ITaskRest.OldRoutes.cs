/*
 * Declares the client contract for the server's task endpoints under the /Task prefix, and Refit
 * builds an implementation from it at runtime. Each method maps to one HTTP call. GET methods put
 * their parameters into the query string, and POST methods serialize their single argument as the
 * request body. Responses are deserialized into the declared return type. Methods that return a
 * bare Task only wait for the call to finish.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Client.Models;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.DTO.ApiModels;
using TaskManager.API.Shared.Models.Activities;
using TaskManager.API.Shared.REQMs;
using TaskManager.API.Shared.REQMs.Task;

namespace TaskManager.API.Client.Interfaces
{
    public interface ITaskRest
    {
        /// <summary>
        /// Refit fills this with the HttpClient that sends every request, so callers can read its
        /// base address or headers without building a second client.
        /// </summary>
        public HttpClient Client { get; }

        /// <summary>
        /// A GET with no parameters sends a bare request to the path, and the JSON body is
        /// deserialized into a list of id and name pairs.
        /// </summary>
        [Get("/Task/GetResolutions")]
        Task<List<IdNameDTO>> GetResolutions();

        /// <summary>
        /// Method <c>GetFullTaskAsync</c> makes an HTTP request to server and receives task with given ID
        /// </summary>
        [Post("/Task/GetFullTaskAsync")]
        Task<FullTaskVM> GetFullTaskAsync(GetFullTaskREQM reqm);

        [Post("/Task/UpdateTaskAsync")]
        Task<UpdateTaskVM> UpdateTaskAsync(UpdateTaskREQM reqm);
        
        [Post("/Task/GetAttachTasks")]
        Task<List<AttachTaskRESM>> GetAttachTasks(GetAttachTasksREQM reqm);

        [Post("/Task/AddUpdateUserSpentTime")]
        Task<UserSpentTimeVM> AddUpdateUserSpentTime(AddUpdateUserSpentTimeREQM reqm);

        [Get("/Task/GetUserSpentTimes")]
        Task<List<UserSpentTimeVM>> GetUserSpentTimes();

        /// <summary>
        /// A plain Task return means no response body is read. The awaited task finishes once the
        /// server answers, and Refit raises an ApiException on a non-success status.
        /// </summary>
        [Post("/Task/DeleteUserSpentTime")]
        Task DeleteUserSpentTime(DeleteUserSpentTimeREQM reqm);
        
        /// <summary>
        /// With a string return type, Refit hands back the raw response body as text instead of
        /// deserializing it.
        /// </summary>
        [Post("/Task/GeneratePdf")]
        Task<string> GeneratePdf(PDFGenerateREQM reqm);

        [Post("/Task/UpdateTaskSate")]
        Task UpdateTaskSate(UpdateTaskStateREQM reqm);
        
        /// <summary>
        /// Shares its path with TaskUpdateSprint below, and only the HTTP verb tells the two apart,
        /// so editing one route string does not move the other.
        /// </summary>
        [Get("/Task/TaskUpdateSprint")]
        Task<List<Sprint>> GetProjectSprints(int projectId);
        
        [Post("/Task/UpdateSprint")]
        Task UpdateSprint(EditSprintDTO editSprintDTO);

        [Post("/Task/TransferSprintTasks")]
        Task TransferSprintTasks(TransferSprintTasksDTO transferSprintTasksDTO);
        
        [Post("/Task/TaskUpdate")]
        Task<TaskDetailedViewModel> TaskUpdate(TaskDetailedViewModel task);

        [Post("/Task/TaskUpdateSprint")]
        Task<List<Sprint>> TaskUpdateSprint(UpdateTaskSprintREQM updateTaskSprint);
        
        [Post("/Task/TaskUpdateAppove")]
        Task TaskUpdateAppove(UpdateTaskApproveREQM reqm);

        [Post("/Task/TaskRemove")]
        Task TaskRemove(RemoveTaskREQM reqm);

        [Post("/Task/TaskAddSpentTime")]
        Task<List<SpentTime>> TaskAddSpentTime(AddTaskSpentTimeREQM reqm);

        [Post("/Task/TaskUpdateSpentTime")]
        Task<List<SpentTime>> TaskUpdateSpentTime(UpdateTaskSpentTimeREQM reqm);

        [Post("/Task/TaskDeleteSpentTime")]
        Task<List<SpentTime>> TaskDeleteSpentTime(DeleteTaskSpentTimeREQM reqm);

        [Post("/Task/RemoveTasks")]
        Task RemoveTasks(RemoveTasksREQM reqm);
        
        [Post("/Task/GetTasks")]
        Task<List<TaskDTO>> GetTasks(TasksFilterDTO tasksFilterDTO);
        
        [Post("/Task/GetTasksByIds")]
        Task<List<TaskDTO>> GetTasksByIds(TasksFilterDTO tasksFilterDto);

        /// <summary>
        /// Overloads GetTasks on the same route. The compiler picks the overload from the
        /// argument's static type, which decides both the posted filter shape and the response type
        /// (MobileTaskDTO items).
        /// </summary>
        [Post("/Task/GetTasks")]
        Task<List<MobileTaskDTO>> GetTasks(TasksMobileFilterDTO tasksFilterDTO);

        /// <summary>
        /// The whole list is serialized as one JSON array in the request body.
        /// </summary>
        [Post("/Task/ResetReplyComments")]
        Task ResetReplyComments(List<WaitListTaskDto> tasks);
        
        [Post("/Task/GetFilteredTasksWaitList")]
        Task<List<WaitListTaskDto>> GetFilteredTasksWaitList(TasksFilterDTO tasksFilterDto);
        
        [Get("/Task/GetWaitReplyTaskCount")]
        Task<int> GetWaitReplyTaskCount(int userId);
        
        [Get("/Task/GetPriorities")]
        Task<List<IdNameDTO>> GetPriorities();
        
        [Get("/Task/GetPricingMethods")]
        Task<List<IdNameDTO>> GetPricingMethods();
        
        [Get("/Task/GetTaskTypes")]
        Task<List<IdNameDTO>> GetTaskTypes();

        /// <summary>
        /// Both arguments go into the query string. For example, GetTaskDetailed2(5, 12) requests
        /// /Task/GetTaskDetailed2?projectId=5&amp;idInProject=12.
        /// </summary>
        [Get("/Task/GetTaskDetailed2")]
        Task<TaskDetailed> GetTaskDetailed2(int projectId, int idInProject);
        
        [Get("/Task/GetTaskDetailedMobile")]
        Task<TaskDetailedViewModel> GetTaskDetailedMobile(int projectId, int idInProject);

        [Get("/Task/GetSiteTasks")]
        Task<List<IdNameDTO>> GetSiteTasks(int siteId);
        
        [Get("/Task/GetVersionTasks")]
        Task<List<IdNameDTO>> GetVersionTasks(int versionId);
        
        [Get("/Task/GetSubsystemTasks")]
        Task<List<IdNameDTO>> GetSubsystemTasks(int subsystemId);
        
        /// <summary>
        /// Refit takes the query key from the parameter name, so this sends teamId, and renaming
        /// the parameter changes the request.
        /// </summary>
        [Get("/Task/GetDepartmentTasks")]
        Task<List<IdNameDTO>> GetDepartmentTasks(int teamId);
        
        [Get("/Task/GetModuleTasks")]
        Task<List<IdNameDTO>> GetModuleTasks(int moduleId);
        
        [Get("/Task/GetTaskStates")]
        Task<List<IdNameDTO>> GetTaskStates();
        
        [Get("/Task/GetSortedTaskStates")]
        Task<List<State>> GetSortedTaskStates();
        
        [Post("/Task/GetSprintTasks")]
        Task<List<SprintTaskDTO>> GetSprintTasks(AgileBoardFilterDTO filter);
        
        [Post("/Task/GetSprintTasksByIds")]
        Task<List<SprintTaskDTO>> GetSprintTasksByIds(AgileBoardFilterDTO filter);
        
        [Get("/Task/GetTaskFiles")]
        Task<List<FileModel>> GetTaskFiles(int taskId);
        
        [Get("/Task/GetTaskSubsystems")]
        Task<List<IdNameDTO>> GetTaskSubsystems(int taskId);

        [Get("/Task/GetTaskCustomerDepartments")]
        Task<List<IdNameDTO>> GetTaskCustomerDepartments(int taskId);

        [Get("/Task/GetTaskSubfixers")]
        Task<List<IdNameDTO>> GetTaskSubfixers(int taskId);

        [Get("/Task/GetTaskTargetSites")]
        Task<List<Site>> GetTaskTargetSites(int taskId);
        
        [Get("/Task/GetTaskCustomers")]
        Task<List<IdNameDTO>> GetTaskCustomers(int taskId);
        
        /// <summary>
        /// Sent as a GET whose only input is the projectId query value, and the response body is
        /// parsed as a single int.
        /// </summary>
        [Get("/Task/AddTaskDraft")]
        Task<int> AddTaskDraft(int projectId);
    }
}
