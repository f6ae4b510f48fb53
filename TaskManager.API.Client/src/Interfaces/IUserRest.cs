/*
 * Refit client for the server's /api/Users endpoints: user and role lookups, invitations, password
 * reset and the user lists that feed task filters. Route values in braces are filled from the
 * parameters of the same name.
 */
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models;

namespace TaskManager.API.Client.Interfaces
{
    public interface IUserRest
    {
        [Get("/api/Users/GetSignarInfo")]
        Task<SignarInfoModel> GetSignarInfo();
        /// <summary>
        /// The token comes back as a plain string.
        /// </summary>
        [Get("/api/Users/GetGoogleAuthToken")]
        Task<string> GetGoogleAuthToken();
        [Post("/api/Users/SendInvite")]
        Task SendInvite(SendInviteDTO inviteDTO);
        [Post("/api/Users/SendInviteProjectAdmin")]
        Task SendInviteProjectAdmin(SendInviteDTO inviteDTO);
        /// <summary>
        /// Returns the SendInviteDTO for an invitation token passed in the path.
        /// </summary>
        [Get("/api/Users/GetEmailForToken/{token}")]
        Task<SendInviteDTO> GetEmailForToken(string token);
        /// <summary>
        /// One POST both adds and removes the role for the user in that project, with all three ids
        /// in the route, and it returns a list of IdNameDTO.
        /// </summary>
        [Post("/api/Users/AddRemoveRoleToUser/{userId}/{projectId}/{roleId}")]
        Task<List<IdNameDTO>> AddRemoveRoleToUser(int userId, int projectId, int roleId);
        [Get("/api/Users/GetMenuItems")]
        Task<MenuItemsDTO> GetMenuItems();
        [Get("/api/Users/GetUserRoles/{projectId}")]
        Task<List<IdNameDTO>> GetUserRoles(int projectId);
        [Get("/api/Users/GetRoles")]
        Task<List<IdNameDTO>> GetRoles();
        /// <summary>
        /// username has no route placeholder, so Refit sends it as a query string parameter.
        /// </summary>
        [Get("/api/Users/GetUser")]
        Task<UserDTO> GetUser(string username);
        [Get("/api/Users/GetAdminUsers")]
        Task<List<IdNameDTO>> GetAdminUsers();
        [Get("/api/Users/GetAdminUsersByProject/{projectId}")]
        Task<List<IdNameDTO>> GetAdminUsersByProject(int projectId);
        /// <summary>
        /// The filter calls are POSTs that take an IDS argument; GetFilterSprints returns Sprint
        /// entities rather than IdNameDTO.
        /// </summary>
        [Post("/api/Users/GetFilterUsers")]
        Task<List<IdNameDTO>> GetFilterUsers(IDS iDS);
        [Post("/api/Users/GetFilterTesters")]
        Task<List<IdNameDTO>> GetFilterTesters(IDS iDS);
        [Post("/api/Users/GetFilterFixers")]
        Task<List<IdNameDTO>> GetFilterFixers(IDS iDS);
        [Post("/api/Users/GetFilterSprints")]
        Task<List<Sprint>> GetFilterSprints(IDS iDS);
        /// <summary>
        /// The task user, tester and fixer lists are per project, with the project id in the path.
        /// </summary>
        [Get("/api/Users/GetTaskUsers/{projectId}")]
        Task<List<IdNameDTO>> GetTaskUsers(int projectId);
        [Get("/api/Users/GetTaskTesters/{projectId}")]
        Task<List<IdNameDTO>> GetTaskTesters(int projectId);
        [Get("/api/Users/GetTaskFixers/{projectId}")]
        Task<List<IdNameDTO>> GetTaskFixers(int projectId);
        [Get("/api/Users/GetUserDetailed/{userId}")]
        Task<UserDetailed> GetUserDetailed(int userId);
        /// <summary>
        /// Returns the UserDetailed that the server sends back.
        /// </summary>
        [Post("/api/Users/UpdateUser")]
        Task<UserDetailed> UpdateUser(UserDetailed user);
        [Get("/api/Users/CheckIfAdmin/{userId}")]
        Task<bool> CheckIfAdmin(int userId);
        /// <summary>
        /// Resending an invitation needs only the user id in the route.
        /// </summary>
        [Post("/api/Users/ResendInvite/{userId}")]
        Task ResendInvite(int userId);
        [Post("/api/Users/ForgotPassword")]
        Task ForgotPassword(ForgotPasswordViewModel model);
        [Post("/api/Users/ResetPassword")]
        Task ResetPassword(ResetPasswordViewModel model);
    }
}
