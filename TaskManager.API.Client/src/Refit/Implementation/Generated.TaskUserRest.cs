/*
 * Implements two REST client interfaces, one for task calls and one for user calls, by handing
 * every method to a Refit request builder rather than building HTTP requests by hand. Each method
 * boxes its parameters into an object array and asks the builder for a delegate keyed by the
 * interface method name plus its exact parameter type list. It runs that delegate against the
 * shared HttpClient and casts the returned object to the method's task type. Both classes rely on
 * the same two members, Client and requestBuilder. The user class receives them once in its
 * constructor and never reassigns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Refit;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.ClientRefitInternalGenerated;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.DTO.ApiModels;
using TaskManager.API.Shared.Models;

#pragma warning disable
namespace Refit.Implementation
{
    internal static partial class Generated
    {
        partial class TaskManagerAPIClientInterfacesITaskRest : ITaskRest
        {
            /// <inheritdoc />
            Task<List<Comment>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetTaskComments(int taskId, int? userId)
            {
                
                // The nullable userId is boxed here, so when it has no value this slot holds a
                // plain null rather than a boxed int?. The order of values must match the Type
                // array below and the interface's parameter order, because the builder binds
                // arguments by position.
                var arguments = new object[] { taskId, userId };
                // The Type array, not the name alone, picks which interface method's attributes
                // shape the request, so it must list typeof(int?) exactly as declared; typeof(int)
                // would not match the signature.
                return (Task<List<Comment>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskComments", new Type[] { typeof(int), typeof(int?) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<Comment>> global::TaskManager.API.Client.Interfaces.ITaskRest.AddComment(AddCommentDTO addComment)
            {
                
                // One DTO becomes the only argument; whatever request shape the interface declares
                // for it decides how it is sent.
                var arguments = new object[] { addComment };
                // The cast holds only if the delegate was built for this return type; a mismatch
                // fails here with an InvalidCastException before any task is awaited.
                return (Task<List<Comment>>) requestBuilder.BuildRestResultFuncForMethod("AddComment", new Type[] { typeof(AddCommentDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<SpentTime>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetTaskSpentTimes(int taskId)
            {
                
                // A single int argument, boxed into a one-element array.
                var arguments = new object[] { taskId };
                // Compared with GetTaskComments, the return cast changes to Task<List<SpentTime>>
                // to match this method's declared result.
                return (Task<List<SpentTime>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskSpentTimes", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<SprintTaskDTO>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetBacklog(AgileBoardMobileFilter filter)
            {
                
                // The filter object is passed through as is; the builder, not this method, decides
                // how its fields reach the request.
                var arguments = new object[] { filter };
                return (Task<List<SprintTaskDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetBacklog", new Type[] { typeof(AgileBoardMobileFilter) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<ReportDTO>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetReport(ReportFilterDTO reportFilterDTO)
            {
                
                // This is the first of two methods named GetReport; it takes a ReportFilterDTO and
                // yields ReportDTO items.
                var arguments = new object[] { reportFilterDTO };
                // Here the name string alone is ambiguous: {typeof(ReportFilterDTO)} selects this
                // overload, while the later GetReport passes {typeof(VersionReportFilterDTO)} and
                // gets List<VersionReportDTO>.
                return (Task<List<ReportDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetReport", new Type[] { typeof(ReportFilterDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<ReportDTO>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetReportByIds(ReportFilterDTO reportFilterDTO)
            {
                
                // Same parameter type as GetReport, so only the name "GetReport" versus
                // "GetReportByIds" separates the two requests.
                var arguments = new object[] { reportFilterDTO };
                // Returns the same element type as GetReport, so callers can treat both results
                // alike.
                return (Task<List<ReportDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetReportByIds", new Type[] { typeof(ReportFilterDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<VersionReportDTO>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetReport(VersionReportFilterDTO reportFilterDTO)
            {
                
                // Second GetReport overload; its argument is the version filter.
                var arguments = new object[] { reportFilterDTO };
                // Changing this Type entry to ReportFilterDTO would resolve to the other GetReport
                // and its List<ReportDTO> result, and the cast to Task<List<VersionReportDTO>>
                // would then fail.
                return (Task<List<VersionReportDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetReport", new Type[] { typeof(VersionReportFilterDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<VersionReportDTO>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetVersionReportById(VersionReportFilterDTO reportFilterDTO)
            {
                
                // Pairs with the version GetReport overload the same way GetReportByIds pairs with
                // the first one.
                var arguments = new object[] { reportFilterDTO };
                return (Task<List<VersionReportDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetVersionReportById", new Type[] { typeof(VersionReportFilterDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<IdNameDTO>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetResolutions()
            {
                
                // A parameterless method still passes an empty array, since the delegate always
                // takes a client and an argument array.
                var arguments = new object[] {  };
                // The Type array must stay empty too; a non-empty list would describe a signature
                // this method does not have.
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetResolutions", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<Sprint>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetProjectSprints(int projectId)
            {
                
                // One int identifying the project is boxed here.
                var arguments = new object[] { projectId };
                // The result is cast to Task<List<Sprint>>, the same element type GetFilterSprints
                // returns.
                return (Task<List<Sprint>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectSprints", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task global::TaskManager.API.Client.Interfaces.ITaskRest.UpdateSprint(EditSprintDTO editSprintDTO)
            {
                
                // The DTO carries all sprint edits in one argument.
                var arguments = new object[] { editSprintDTO };
                // With a non-generic Task the caller learns only whether the call completed or
                // failed; no value comes back.
                return (Task) requestBuilder.BuildRestResultFuncForMethod("UpdateSprint", new Type[] { typeof(EditSprintDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task global::TaskManager.API.Client.Interfaces.ITaskRest.TransferSprintTasks(TransferSprintTasksDTO transferSprintTasksDTO)
            {
                
                // A single DTO holds everything needed for the transfer.
                var arguments = new object[] { transferSprintTasksDTO };
                // Like UpdateSprint, this returns a bare Task, so nothing is read from the reply
                // by the caller.
                return (Task) requestBuilder.BuildRestResultFuncForMethod("TransferSprintTasks", new Type[] { typeof(TransferSprintTasksDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<IdNameDTO>> global::TaskManager.API.Client.Interfaces.ITaskRest.GetTaskCustomerDepartments(int taskId)
            {
                
                // The task id is the only input.
                var arguments = new object[] { taskId };
                // Result uses the same IdNameDTO list type as several user lookups, so callers can
                // share id/name handling.
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskCustomerDepartments", new Type[] { typeof(int) } )(Client, arguments);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never),ExcludeFromCodeCoverage,DebuggerNonUserCode,Preserve]
        [Obfuscation(Exclude=true)]
        partial class TaskManagerAPIClientInterfacesIUserRest : TaskManager.API.Client.Interfaces.IUserRest
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Set once in the constructor and read by every method below to obtain its request
            /// delegate.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public TaskManagerAPIClientInterfacesIUserRest(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Neither argument is checked here, so a null client or builder shows up only when
                // the first method is called.
                Client = client;
                // The builder is kept for the object's lifetime, so every call on this instance
                // uses the same request configuration.
                this.requestBuilder = requestBuilder;
            }
            
            /// <inheritdoc />
            public Task<SignarInfoModel> GetSignarInfo()
            {
                
                // These public methods serve callers holding the concrete class; a call through an
                // IUserRest reference goes to the explicit implementations further down, because
                // C# maps an interface member to an explicit implementation ahead of a public
                // method with the same signature.
                var arguments = new object[] {  };
                return (Task<SignarInfoModel>) requestBuilder.BuildRestResultFuncForMethod("GetSignarInfo", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<string> GetGoogleAuthToken()
            {
                
                // The delegate's result is cast to Task<string>, so the token comes back as text.
                var arguments = new object[] {  };
                return (Task<string>) requestBuilder.BuildRestResultFuncForMethod("GetGoogleAuthToken", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task SendInvite(SendInviteDTO inviteDTO)
            {
                
                // SendInvite and SendInviteProjectAdmin take the same DTO type, so the payload has
                // the same shape for both.
                var arguments = new object[] { inviteDTO };
                // With identical Type arrays, the name "SendInvite" is all that separates this
                // request from SendInviteProjectAdmin.
                return (Task) requestBuilder.BuildRestResultFuncForMethod("SendInvite", new Type[] { typeof(SendInviteDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task SendInviteProjectAdmin(SendInviteDTO inviteDTO)
            {
                
                // Same argument packing as SendInvite.
                var arguments = new object[] { inviteDTO };
                // Only the method name string differs from SendInvite; swapping the two strings
                // would swap the requests they send.
                return (Task) requestBuilder.BuildRestResultFuncForMethod("SendInviteProjectAdmin", new Type[] { typeof(SendInviteDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<SendInviteDTO> GetEmailForToken(string token)
            {
                
                // A null token is stored as null in the array; it is not rejected here.
                var arguments = new object[] { token };
                // The reply is read back as the same DTO type that SendInvite sends.
                return (Task<SendInviteDTO>) requestBuilder.BuildRestResultFuncForMethod("GetEmailForToken", new Type[] { typeof(string) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> AddRemoveRoleToUser(int userId, int projectId, int roleId)
            {
                
                // All three parameters are int, so the Type array cannot catch a reordering: for
                // userId 5, projectId 2, roleId 3 the array must be {5, 2, 3}, and writing {2, 5,
                // 3} would still resolve but bind 2 as the user.
                var arguments = new object[] { userId, projectId, roleId };
                // The three typeof(int) entries must match the interface's three int parameters in
                // count; two or four would not match the signature.
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("AddRemoveRoleToUser", new Type[] { typeof(int), typeof(int), typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<MenuItemsDTO> GetMenuItems()
            {
                
                // Parameterless call, so both arrays are empty.
                var arguments = new object[] {  };
                return (Task<MenuItemsDTO>) requestBuilder.BuildRestResultFuncForMethod("GetMenuItems", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetUserRoles(int projectId)
            {
                
                // GetUserRoles takes a project id, unlike GetRoles below, which takes nothing.
                var arguments = new object[] { projectId };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetUserRoles", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetRoles()
            {
                
                // Same return type as GetUserRoles; the empty Type array is what keeps the two
                // requests apart.
                var arguments = new object[] {  };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetRoles", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<UserDTO> GetUser(string username)
            {
                
                // The username is passed as a string; null is boxed as null.
                var arguments = new object[] { username };
                return (Task<UserDTO>) requestBuilder.BuildRestResultFuncForMethod("GetUser", new Type[] { typeof(string) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetAdminUsers()
            {
                
                // Parameterless counterpart of GetAdminUsersByProject.
                var arguments = new object[] {  };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetAdminUsers", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetAdminUsersByProject(int projectId)
            {
                
                // Adds a project id to the GetAdminUsers lookup; the names and Type arrays both
                // differ.
                var arguments = new object[] { projectId };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetAdminUsersByProject", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetFilterUsers(IDS iDS)
            {
                
                // GetFilterUsers, GetFilterTesters, GetFilterFixers and GetFilterSprints all take
                // one IDS value, so their Type arrays are identical.
                var arguments = new object[] { iDS };
                // With the same Type array as its siblings, the method name string alone decides
                // which request runs.
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetFilterUsers", new Type[] { typeof(IDS) } )(Client, arguments);
            }
            
            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetFilterTesters(IDS iDS)
            {
                
                // Same IDS argument as GetFilterUsers.
                var arguments = new object[] { iDS };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetFilterTesters", new Type[] { typeof(IDS) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetFilterFixers(IDS iDS)
            {
                
                // Same IDS argument as GetFilterUsers.
                var arguments = new object[] { iDS };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetFilterFixers", new Type[] { typeof(IDS) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<Sprint>> GetFilterSprints(IDS iDS)
            {
                
                // Same IDS argument as the other filter methods.
                var arguments = new object[] { iDS };
                // Unlike its siblings, this returns Task<List<Sprint>>, so the cast type differs
                // even though the argument type does not.
                return (Task<List<Sprint>>) requestBuilder.BuildRestResultFuncForMethod("GetFilterSprints", new Type[] { typeof(IDS) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetTaskUsers(int projectId)
            {
                
                // GetTaskUsers, GetTaskTesters and GetTaskFixers all take one int project id.
                var arguments = new object[] { projectId };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskUsers", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetTaskTesters(int projectId)
            {
                
                // Identical packing to GetTaskUsers.
                var arguments = new object[] { projectId };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskTesters", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<List<IdNameDTO>> GetTaskFixers(int projectId)
            {
                
                // Identical packing to GetTaskUsers.
                var arguments = new object[] { projectId };
                // Only the name "GetTaskFixers" separates this request from the other two
                // project-id lookups.
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskFixers", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<UserDetailed> GetUserDetailed(int userId)
            {
                
                // The user id is boxed as the single argument.
                var arguments = new object[] { userId };
                return (Task<UserDetailed>) requestBuilder.BuildRestResultFuncForMethod("GetUserDetailed", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<UserDetailed> UpdateUser(UserDetailed user)
            {
                
                // The same UserDetailed type is both sent and returned.
                var arguments = new object[] { user };
                // The cast to Task<UserDetailed> means the caller receives a user object from the
                // reply, not the instance it passed in.
                return (Task<UserDetailed>) requestBuilder.BuildRestResultFuncForMethod("UpdateUser", new Type[] { typeof(UserDetailed) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task<bool> CheckIfAdmin(int userId)
            {
                
                // One int argument, boxed like the others.
                var arguments = new object[] { userId };
                // The cast targets Task<bool>, so the result is a value type.
                return (Task<bool>) requestBuilder.BuildRestResultFuncForMethod("CheckIfAdmin", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task ResendInvite(int userId)
            {
                
                // Only the user id is needed to resend.
                var arguments = new object[] { userId };
                return (Task) requestBuilder.BuildRestResultFuncForMethod("ResendInvite", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task ForgotPassword(ForgotPasswordViewModel model)
            {
                
                // The model object is the single argument.
                var arguments = new object[] { model };
                return (Task) requestBuilder.BuildRestResultFuncForMethod("ForgotPassword", new Type[] { typeof(ForgotPasswordViewModel) } )(Client, arguments);
            }

            /// <inheritdoc />
            public Task ResetPassword(ResetPasswordViewModel model)
            {
                
                // Same packing as ForgotPassword, with a different model type.
                var arguments = new object[] { model };
                // The ResetPasswordViewModel entry in the Type array must match the declared
                // parameter for the lookup to succeed.
                return (Task) requestBuilder.BuildRestResultFuncForMethod("ResetPassword", new Type[] { typeof(ResetPasswordViewModel) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<SignarInfoModel> global::TaskManager.API.Client.Interfaces.IUserRest.GetSignarInfo()
            {
                
                // These explicit implementations are what IUserRest references invoke, and each
                // one forwards line for line like its public twin above. A change to one request
                // has to be copied to both, or class-typed and interface-typed calls will send
                // different requests.
                var arguments = new object[] {  };
                return (Task<SignarInfoModel>) requestBuilder.BuildRestResultFuncForMethod("GetSignarInfo", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<string> global::TaskManager.API.Client.Interfaces.IUserRest.GetGoogleAuthToken()
            {
                
                // Same forwarding as the public GetGoogleAuthToken.
                var arguments = new object[] {  };
                return (Task<string>) requestBuilder.BuildRestResultFuncForMethod("GetGoogleAuthToken", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            Task global::TaskManager.API.Client.Interfaces.IUserRest.SendInvite(SendInviteDTO inviteDTO)
            {
                
                // Same forwarding as the public SendInvite.
                var arguments = new object[] { inviteDTO };
                return (Task) requestBuilder.BuildRestResultFuncForMethod("SendInvite", new Type[] { typeof(SendInviteDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task global::TaskManager.API.Client.Interfaces.IUserRest.SendInviteProjectAdmin(SendInviteDTO inviteDTO)
            {
                
                // Same forwarding as the public SendInviteProjectAdmin.
                var arguments = new object[] { inviteDTO };
                return (Task) requestBuilder.BuildRestResultFuncForMethod("SendInviteProjectAdmin", new Type[] { typeof(SendInviteDTO) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<SendInviteDTO> global::TaskManager.API.Client.Interfaces.IUserRest.GetEmailForToken(string token)
            {
                
                // Same forwarding as the public GetEmailForToken.
                var arguments = new object[] { token };
                return (Task<SendInviteDTO>) requestBuilder.BuildRestResultFuncForMethod("GetEmailForToken", new Type[] { typeof(string) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<IdNameDTO>> global::TaskManager.API.Client.Interfaces.IUserRest.AddRemoveRoleToUser(int userId, int projectId, int roleId)
            {
                
                // The positional rule from the public version applies here as well: the order must
                // be userId, projectId, roleId.
                var arguments = new object[] { userId, projectId, roleId };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("AddRemoveRoleToUser", new Type[] { typeof(int), typeof(int), typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<MenuItemsDTO> global::TaskManager.API.Client.Interfaces.IUserRest.GetMenuItems()
            {
                
                // Same forwarding as the public GetMenuItems.
                var arguments = new object[] {  };
                return (Task<MenuItemsDTO>) requestBuilder.BuildRestResultFuncForMethod("GetMenuItems", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<IdNameDTO>> global::TaskManager.API.Client.Interfaces.IUserRest.GetUserRoles(int projectId)
            {
                
                // Same forwarding as the public GetUserRoles.
                var arguments = new object[] { projectId };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetUserRoles", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<IdNameDTO>> global::TaskManager.API.Client.Interfaces.IUserRest.GetRoles()
            {
                
                // Same forwarding as the public GetRoles.
                var arguments = new object[] {  };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetRoles", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<UserDTO> global::TaskManager.API.Client.Interfaces.IUserRest.GetUser(string username)
            {
                
                // Same forwarding as the public GetUser.
                var arguments = new object[] { username };
                return (Task<UserDTO>) requestBuilder.BuildRestResultFuncForMethod("GetUser", new Type[] { typeof(string) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<IdNameDTO>> global::TaskManager.API.Client.Interfaces.IUserRest.GetAdminUsers()
            {
                
                // Same forwarding as the public GetAdminUsers.
                var arguments = new object[] {  };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetAdminUsers", new Type[] {  } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<IdNameDTO>> global::TaskManager.API.Client.Interfaces.IUserRest.GetAdminUsersByProject(int projectId)
            {
                
                // Same forwarding as the public GetAdminUsersByProject.
                var arguments = new object[] { projectId };
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetAdminUsersByProject", new Type[] { typeof(int) } )(Client, arguments);
            }

            /// <inheritdoc />
            Task<List<IdNameDTO>> global::TaskManager.API.Client.Interfaces.IUserRest.GetFilterUsers(IDS iDS)
            {
                
                // Same forwarding as the public GetFilterUsers.
                var arguments = new object[] { iDS };
                // Must keep the same name and Type array as the public GetFilterUsers so both
                // paths resolve to one delegate.
                return (Task<List<IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetFilterUsers", new Type[] { typeof(IDS) } )(Client, arguments);
            }
        }
    }
}
#pragma warning restore
