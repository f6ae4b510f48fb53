/*
 * Authentication contract covering a stored Google token, a Google login URL, credential login,
 * invite-token lookups, password change and logout, all asynchronous except building the URL.
 */
using Microsoft.AspNetCore.Identity;

using System.Threading.Tasks;

using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.DTO.ApiModels;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Interfaces
{
    public interface IAuthenticationService
    {
        Task<string> GetGoogleToken();
        Task SetGoogleToken(string token);
        Task DeleteGoogleToken();

        /// <summary>
        /// regirectUrl is optional and is null when a caller leaves it out.
        /// </summary>
        string GetUrlLoginGoogle(string regirectUrl = null);

        Task<LoginResultDTO> Login(LoginDTO userForAuthentication);

        Task<SendInviteDTO> GetEmailForToken(string token);
        Task<User> GetUserFromInviteToken(string token);
        Task<IdentityResult> ChangePassword(int userId, string tempPass, string password);
        Task Logout();
    }
}
