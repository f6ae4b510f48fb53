/*
 * Implements the task REST interface by handing every call to Refit's request builder instead of
 * building HTTP requests by hand. Each method puts its parameters into an object array in
 * declaration order. It then asks requestBuilder for a delegate keyed by the method's name string
 * and its parameter type list, calls that delegate with the shared Client, and casts the object it
 * returns to the method's declared Task type. The only state the methods share is Client and
 * requestBuilder, and no method keeps state between calls. The name string and the Type[] must
 * stay exactly in step with the interface declaration, or the builder cannot find the method it
 * should describe.
 */
namespace Refit.Implementation {
    static partial class Generated {

        partial class TaskManagerAPIClientInterfacesITaskRest : TaskManager.API.Client.Interfaces.ITaskRest
        {
            /// <inheritdoc />
            public System.Threading.Tasks.Task<TaskManager.API.Client.Models.FullTaskVM> GetFullTaskAsync(TaskManager.API.Shared.REQMs.Task.GetFullTaskREQM reqm)
            {
                // The delegate reads its inputs by position, so the request model goes in slot 0.
                // The order of this array has to match the parameter order of the interface
                // method.
                var arguments = new object[] { reqm };
                // Refit finds the interface method by the name "GetFullTaskAsync" together with a
                // one-entry Type[] naming GetFullTaskREQM. The delegate is cast to
                // Func<HttpClient, object[], object> and called with Client. Its object result is
                // then cast to Task<FullTaskVM>, and either cast throws InvalidCastException if
                // the builder hands back something of a different shape.
                return (System.Threading.Tasks.Task<TaskManager.API.Client.Models.FullTaskVM>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFullTaskAsync", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.Task.GetFullTaskREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<TaskManager.API.Client.Models.UpdateTaskVM> UpdateTaskAsync(TaskManager.API.Shared.REQMs.Task.UpdateTaskREQM reqm)
            {
                // The same forwarding pattern as GetFullTaskAsync: one request model in slot 0 and
                // no change to it before sending.
                var arguments = new object[] { reqm };
                // The name string must equal the interface method name character for character.
                // The builder matches on name and parameter types together, so renaming the method
                // on only one side breaks the lookup.
                return (System.Threading.Tasks.Task<TaskManager.API.Client.Models.UpdateTaskVM>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateTaskAsync", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.Task.UpdateTaskREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Models.Activities.AttachTaskRESM>> GetAttachTasks(TaskManager.API.Shared.REQMs.GetAttachTasksREQM reqm)
            {
                // The request model is passed through unchanged; any filtering of attached tasks
                // happens in the request the builder makes, not here.
                var arguments = new object[] { reqm };
                // The awaited value is the List<AttachTaskRESM> the delegate produces. The code
                // adds no paging, sorting or null handling of its own.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Models.Activities.AttachTaskRESM>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetAttachTasks", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.GetAttachTasksREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<TaskManager.API.Client.Models.UserSpentTimeVM> AddUpdateUserSpentTime(TaskManager.API.Shared.REQMs.AddUpdateUserSpentTimeREQM reqm)
            {
                // A single request model serves both adding and updating spent time. This method
                // does not choose between the two; it only forwards reqm.
                var arguments = new object[] { reqm };
                // The result is cast to Task<UserSpentTimeVM>, so the caller gets back one
                // spent-time record rather than a list.
                return (System.Threading.Tasks.Task<TaskManager.API.Client.Models.UserSpentTimeVM>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddUpdateUserSpentTime", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.AddUpdateUserSpentTimeREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Client.Models.UserSpentTimeVM>> GetUserSpentTimes()
            {
                // A parameterless method still passes an array, just an empty one, because the
                // delegate always takes an object[] as its second argument.
                var arguments = new object[] {  };
                // The empty Type[] matches the parameterless declaration of GetUserSpentTimes.
                // Adding a parameter to the interface would need a matching entry here and in the
                // array above.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Client.Models.UserSpentTimeVM>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetUserSpentTimes", new global::System.Type[] {  }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task DeleteUserSpentTime(TaskManager.API.Shared.REQMs.DeleteUserSpentTimeREQM reqm)
            {
                // The request model is the only input; nothing about the deletion is decided
                // locally.
                var arguments = new object[] { reqm };
                // The result is cast to the non-generic Task, so awaiting it only shows whether
                // the call completed or failed; no response value reaches the caller.
                return (System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteUserSpentTime", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.DeleteUserSpentTimeREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<string> GeneratePdf(TaskManager.API.Shared.REQMs.PDFGenerateREQM reqm)
            {
                // reqm is forwarded as is; the method does no PDF work itself.
                var arguments = new object[] { reqm };
                // The result is typed Task<string>, so the caller receives text rather than a
                // deserialized model. What that text contains is decided by the server.
                return (System.Threading.Tasks.Task<string>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GeneratePdf", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.PDFGenerateREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task UpdateTaskSate(TaskManager.API.Shared.REQMs.UpdateTaskStateREQM reqm)
            {
                // One request model in slot 0, passed through unchanged.
                var arguments = new object[] { reqm };
                // The name string must stay identical to the interface method's declared name,
                // spelling included, for the builder's lookup to succeed. The non-generic Task
                // cast means no response body is returned to the caller.
                return (System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateTaskSate", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.UpdateTaskStateREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<TaskManager.API.Shared.DTO.TaskDetailedViewModel> TaskUpdate(TaskManager.API.Shared.DTO.TaskDetailedViewModel task)
            {
                // The whole TaskDetailedViewModel is sent as the single argument, not a smaller
                // request model.
                var arguments = new object[] { task };
                // The same TaskDetailedViewModel type is expected back, so callers get a fresh
                // copy of the task as the delegate produced it rather than the instance they
                // passed in.
                return (System.Threading.Tasks.Task<TaskManager.API.Shared.DTO.TaskDetailedViewModel>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("TaskUpdate", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.TaskDetailedViewModel) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.Sprint>> TaskUpdateSprint(TaskManager.API.Shared.REQMs.UpdateTaskSprintREQM updateTaskSprint)
            {
                // The parameter here is named updateTaskSprint, but it sits in slot 0 exactly like
                // reqm does in the other methods.
                var arguments = new object[] { updateTaskSprint };
                // The result is a List<Sprint> rather than the updated task, so callers reading
                // the task's new sprint must take it from this list.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.Sprint>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("TaskUpdateSprint", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.UpdateTaskSprintREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task TaskUpdateAppove(TaskManager.API.Shared.REQMs.UpdateTaskApproveREQM reqm)
            {
                // One request model, forwarded without checks.
                var arguments = new object[] { reqm };
                // Cast to the plain Task, so awaiting it yields no value; only completion or an
                // exception reaches the caller.
                return (System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("TaskUpdateAppove", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.UpdateTaskApproveREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task TaskRemove(TaskManager.API.Shared.REQMs.RemoveTaskREQM reqm)
            {
                // reqm carries whatever identifies the task; this method passes it through
                // untouched.
                var arguments = new object[] { reqm };
                // Like the other removal calls, this returns a non-generic Task with no result
                // value.
                return (System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("TaskRemove", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.RemoveTaskREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SpentTime>> TaskAddSpentTime(TaskManager.API.Shared.REQMs.AddTaskSpentTimeREQM reqm)
            {
                // The add, update and delete spent-time methods all take a single request model
                // and return the same list type.
                var arguments = new object[] { reqm };
                // The result is a List<SpentTime> rather than the single new entry, so callers can
                // refresh a whole spent-time view from one response.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SpentTime>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("TaskAddSpentTime", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.AddTaskSpentTimeREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SpentTime>> TaskUpdateSpentTime(TaskManager.API.Shared.REQMs.UpdateTaskSpentTimeREQM reqm)
            {
                // Same single-argument pattern as TaskAddSpentTime, with UpdateTaskSpentTimeREQM
                // as the parameter type.
                var arguments = new object[] { reqm };
                // Also returns a List<SpentTime>, which keeps the add, update and delete calls
                // interchangeable for callers that redisplay the list.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SpentTime>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("TaskUpdateSpentTime", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.UpdateTaskSpentTimeREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SpentTime>> TaskDeleteSpentTime(TaskManager.API.Shared.REQMs.DeleteTaskSpentTimeREQM reqm)
            {
                // The delete request model goes in slot 0 like the others.
                var arguments = new object[] { reqm };
                // Unlike the void-style removals above, this one returns a List<SpentTime>, so
                // awaiting it gives data back.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SpentTime>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("TaskDeleteSpentTime", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.DeleteTaskSpentTimeREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task RemoveTasks(TaskManager.API.Shared.REQMs.RemoveTasksREQM reqm)
            {
                // A single RemoveTasksREQM carries the batch; the method sends one request, not
                // one per task.
                var arguments = new object[] { reqm };
                // Non-generic Task: completion only, no response value.
                return (System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("RemoveTasks", new global::System.Type[] { typeof(TaskManager.API.Shared.REQMs.RemoveTasksREQM) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.TaskDTO>> GetTasks(TaskManager.API.Shared.DTO.TasksFilterDTO tasksFilterDTO)
            {
                // The interface has two methods named GetTasks. This one is told apart from the
                // mobile overload further down only by the TasksFilterDTO entry in the Type[]
                // below.
                var arguments = new object[] { tasksFilterDTO };
                // If this Type[] named the wrong filter type, the builder would pick the other
                // GetTasks overload or none at all. The cast to Task<List<TaskDTO>> would then
                // throw, because the mobile overload produces MobileTaskDTO lists.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.TaskDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTasks", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.TasksFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.TaskDTO>> GetTasksByIds(TaskManager.API.Shared.DTO.TasksFilterDTO tasksFilterDto)
            {
                // Takes the same TasksFilterDTO as GetTasks; only the name string sends the call
                // to a different interface method.
                var arguments = new object[] { tasksFilterDto };
                // The lookup is by "GetTasksByIds" plus TasksFilterDTO, and the result has the
                // same List<TaskDTO> shape as the first GetTasks overload.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.TaskDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTasksByIds", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.TasksFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.MobileTaskDTO>> GetTasks(TaskManager.API.Shared.DTO.ApiModels.TasksMobileFilterDTO tasksFilterDTO)
            {
                // The second GetTasks overload. Its array is built the same way, but the argument
                // must be a TasksMobileFilterDTO.
                var arguments = new object[] { tasksFilterDTO };
                // The Type[] names TasksMobileFilterDTO, which is what separates this lookup from
                // the first GetTasks. The result is cast to a list of MobileTaskDTO instead of
                // TaskDTO.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.MobileTaskDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTasks", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.ApiModels.TasksMobileFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task ResetReplyComments(System.Collections.Generic.List<TaskManager.API.Shared.Entities.WaitListTaskDto> tasks)
            {
                // The whole list goes into slot 0 as one argument; the array is not built from the
                // list's elements.
                var arguments = new object[] { tasks };
                // The Type[] holds the closed generic List<WaitListTaskDto>, because the lookup
                // compares against the exact declared parameter type. An interface type such as
                // IEnumerable would not match it.
                return (System.Threading.Tasks.Task)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ResetReplyComments", new global::System.Type[] { typeof(System.Collections.Generic.List<TaskManager.API.Shared.Entities.WaitListTaskDto>) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.WaitListTaskDto>> GetFilteredTasksWaitList(TaskManager.API.Shared.DTO.TasksFilterDTO tasksFilterDto)
            {
                // Takes the same TasksFilterDTO as GetTasks and GetTasksByIds, but is routed by
                // its own method name.
                var arguments = new object[] { tasksFilterDto };
                // The result is cast to a list of WaitListTaskDto, the same element type that
                // ResetReplyComments accepts.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.WaitListTaskDto>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetFilteredTasksWaitList", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.TasksFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<int> GetWaitReplyTaskCount(int userId)
            {
                // The int userId is boxed into the object array. The typeof(int) entry below
                // describes the parameter type and has nothing to do with the value.
                var arguments = new object[] { userId };
                // Cast to Task<int>, so the awaited count is whatever integer the delegate reads
                // from the response.
                return (System.Threading.Tasks.Task<int>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetWaitReplyTaskCount", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetPriorities()
            {
                // This is one of several parameterless lookup calls, here and in the two methods
                // after it, each with an empty argument array.
                var arguments = new object[] {  };
                // The empty Type[] with the name "GetPriorities" identifies the method. The result
                // is a plain id-and-name list.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetPriorities", new global::System.Type[] {  }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetPricingMethods()
            {
                // The same empty-array pattern as GetPriorities.
                var arguments = new object[] {  };
                // Returns an IdNameDTO list, the same shape as the other lookup lists.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetPricingMethods", new global::System.Type[] {  }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetTaskTypes()
            {
                // No parameters, so the array and the Type[] are both empty.
                var arguments = new object[] {  };
                // The cast to Task<List<IdNameDTO>> matches GetPriorities and GetPricingMethods,
                // so callers can handle all three lists the same way.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskTypes", new global::System.Type[] {  }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<TaskManager.API.Shared.DTO.TaskDetailed> GetTaskDetailed2(int projectId, int idInProject)
            {
                // Both arguments are int, so swapping them here would still compile and still
                // match the Type[]. For projectId 5 and idInProject 12 the array must be { 5, 12
                // }; { 12, 5 } would send the values to the wrong parameters.
                var arguments = new object[] { projectId, idInProject };
                // The Type[] lists typeof(int) twice in declaration order. The result is a
                // TaskDetailed, unlike the mobile variant below.
                return (System.Threading.Tasks.Task<TaskManager.API.Shared.DTO.TaskDetailed>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskDetailed2", new global::System.Type[] { typeof(int), typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<TaskManager.API.Shared.DTO.TaskDetailedViewModel> GetTaskDetailedMobile(int projectId, int idInProject)
            {
                // Same two ints in the same order as GetTaskDetailed2, and the same care about
                // keeping projectId first.
                var arguments = new object[] { projectId, idInProject };
                // It differs from GetTaskDetailed2 only in its name string and its result type,
                // TaskDetailedViewModel, which is the type TaskUpdate accepts.
                return (System.Threading.Tasks.Task<TaskManager.API.Shared.DTO.TaskDetailedViewModel>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskDetailedMobile", new global::System.Type[] { typeof(int), typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetSiteTasks(int siteId)
            {
                // siteId is boxed into slot 0; this and the next four methods share this one-int
                // shape.
                var arguments = new object[] { siteId };
                // Returns an IdNameDTO list keyed by the site id given.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetSiteTasks", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetVersionTasks(int versionId)
            {
                // Same one-int shape with versionId.
                var arguments = new object[] { versionId };
                // The lookup key is "GetVersionTasks" with one int parameter.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetVersionTasks", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetSubsystemTasks(int subsystemId)
            {
                // Same one-int shape with subsystemId.
                var arguments = new object[] { subsystemId };
                // Returns IdNameDTO entries like the other per-entity task lists.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetSubsystemTasks", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetDepartmentTasks(int teamId)
            {
                // The parameter is named teamId even though the method name differs; only its
                // position and int type matter to the delegate.
                var arguments = new object[] { teamId };
                // Lookup by "GetDepartmentTasks" with a single int.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetDepartmentTasks", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetModuleTasks(int moduleId)
            {
                // Same one-int shape with moduleId.
                var arguments = new object[] { moduleId };
                // This is the last of the per-entity task lists, with the same IdNameDTO result.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetModuleTasks", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetTaskStates()
            {
                // Parameterless, like the other lookup-list methods.
                var arguments = new object[] {  };
                // Returns bare id-and-name pairs for states, while GetSortedTaskStates below
                // returns full State entities.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskStates", new global::System.Type[] {  }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.State>> GetSortedTaskStates()
            {
                // Empty argument array; any sorting is not done in this method.
                var arguments = new object[] {  };
                // The list keeps the order in which the delegate produces it; nothing here
                // reorders it.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.State>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetSortedTaskStates", new global::System.Type[] {  }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SprintTaskDTO>> GetSprintTasks(TaskManager.API.Shared.DTO.AgileBoardFilterDTO filter)
            {
                // The agile-board filter goes in slot 0 as the only argument.
                var arguments = new object[] { filter };
                // Cast to a list of SprintTaskDTO; GetSprintTasksByIds below returns the same type
                // for the same filter type.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SprintTaskDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetSprintTasks", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.AgileBoardFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SprintTaskDTO>> GetSprintTasksByIds(TaskManager.API.Shared.DTO.AgileBoardFilterDTO filter)
            {
                // Same AgileBoardFilterDTO input as GetSprintTasks.
                var arguments = new object[] { filter };
                // Only the name string separates this call from GetSprintTasks, because the Type[]
                // is identical.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SprintTaskDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetSprintTasksByIds", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.AgileBoardFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.FileModel>> GetTaskFiles(int taskId)
            {
                // taskId is the only argument; this and the next four methods each fetch one
                // related collection for one task.
                var arguments = new object[] { taskId };
                // The result is a list of FileModel; the method returns file descriptions as the
                // delegate provides them and does no downloading itself.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.FileModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskFiles", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetTaskSubsystems(int taskId)
            {
                // Same one-int taskId shape as GetTaskFiles.
                var arguments = new object[] { taskId };
                // Returns IdNameDTO pairs for the task's subsystems.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskSubsystems", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetTaskSubfixers(int taskId)
            {
                // Same taskId-only input.
                var arguments = new object[] { taskId };
                // Lookup by "GetTaskSubfixers" with one int; the result is an IdNameDTO list.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskSubfixers", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.Site>> GetTaskTargetSites(int taskId)
            {
                // Same taskId-only input.
                var arguments = new object[] { taskId };
                // Unlike the neighbouring per-task lists, this returns full Site entities, not
                // IdNameDTO pairs.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.Site>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskTargetSites", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetTaskCustomers(int taskId)
            {
                // Same taskId-only input.
                var arguments = new object[] { taskId };
                // Returns IdNameDTO pairs for the task's customers.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskCustomers", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<int> AddTaskDraft(int projectId)
            {
                // projectId is the only input; the draft's contents are not sent from here.
                var arguments = new object[] { projectId };
                // Cast to Task<int>, so the caller gets back a single integer from the call.
                return (System.Threading.Tasks.Task<int>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddTaskDraft", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.Comment>> GetTaskComments(int taskId, int? userId)
            {
                // When userId is null, slot 1 holds a null reference. The Type[] still lists
                // typeof(int?), so the lookup does not depend on the value, and how a null is put
                // into the request is left to the delegate.
                var arguments = new object[] { taskId, userId };
                // The Type[] must say int? and not int, because the nullable type is a distinct
                // parameter type and the lookup would not match the declaration otherwise.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.Comment>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskComments", new global::System.Type[] { typeof(int), typeof(int?) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.Comment>> AddComment(TaskManager.API.Shared.DTO.AddCommentDTO addComment)
            {
                // The whole AddCommentDTO is the single argument.
                var arguments = new object[] { addComment };
                // Returns a List<Comment> rather than the single new comment, the same shape as
                // GetTaskComments, so a comment view can be refreshed from this one response.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.Comment>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddComment", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.AddCommentDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SpentTime>> GetTaskSpentTimes(int taskId)
            {
                // Takes only taskId, unlike the spent-time methods above that take request models.
                var arguments = new object[] { taskId };
                // Returns the same List<SpentTime> type as TaskAddSpentTime, TaskUpdateSpentTime
                // and TaskDeleteSpentTime.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SpentTime>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetTaskSpentTimes", new global::System.Type[] { typeof(int) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SprintTaskDTO>> GetBacklog(TaskManager.API.Shared.DTO.ApiModels.AgileBoardMobileFilter filter)
            {
                // Takes the mobile agile-board filter type, not the AgileBoardFilterDTO used by
                // GetSprintTasks.
                var arguments = new object[] { filter };
                // The result type matches GetSprintTasks, a list of SprintTaskDTO, even though the
                // filter type differs.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.SprintTaskDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetBacklog", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.ApiModels.AgileBoardMobileFilter) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.ReportDTO>> GetReport(TaskManager.API.Shared.DTO.ReportFilterDTO reportFilterDTO)
            {
                // The interface has two methods named GetReport; this one takes ReportFilterDTO.
                var arguments = new object[] { reportFilterDTO };
                // The ReportFilterDTO entry in the Type[] picks this overload over the
                // VersionReportFilterDTO one, and the result is cast to a list of ReportDTO.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.ReportDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetReport", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.ReportFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.ReportDTO>> GetReportByIds(TaskManager.API.Shared.DTO.ReportFilterDTO reportFilterDTO)
            {
                // Same ReportFilterDTO input as the first GetReport.
                var arguments = new object[] { reportFilterDTO };
                // Routed by the name "GetReportByIds"; the result has the same ReportDTO list
                // shape as the first GetReport.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.Entities.ReportDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetReportByIds", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.ReportFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.DTO.VersionReportDTO>> GetReport(TaskManager.API.Shared.DTO.VersionReportFilterDTO reportFilterDTO)
            {
                // The second GetReport overload; its argument must be a VersionReportFilterDTO.
                var arguments = new object[] { reportFilterDTO };
                // The VersionReportFilterDTO entry in the Type[] separates this lookup from the
                // ReportFilterDTO overload. Passing the wrong filter type in the Type[] would
                // leave the cast to a VersionReportDTO list facing the other overload's result.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.DTO.VersionReportDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetReport", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.VersionReportFilterDTO) }))(Client, arguments);
            }


            /// <inheritdoc />
            public System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.DTO.VersionReportDTO>> GetVersionReportById(TaskManager.API.Shared.DTO.VersionReportFilterDTO reportFilterDTO)
            {
                // Same VersionReportFilterDTO input as the second GetReport.
                var arguments = new object[] { reportFilterDTO };
                // Routed by "GetVersionReportById" with the same parameter type as the second
                // GetReport, and cast to the same VersionReportDTO list.
                return (System.Threading.Tasks.Task<System.Collections.Generic.List<TaskManager.API.Shared.DTO.VersionReportDTO>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetVersionReportById", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.VersionReportFilterDTO) }))(Client, arguments);
            }
        }
    }
}
