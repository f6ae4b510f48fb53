/*
 * Client-side authentication calls against the API: it builds the Google login URL, fetches invite
 * data, changes passwords, and signs users in and out. On success, Login stores the returned token
 * in local storage under "authToken", tells the AuthStateProvider about the user, and sets the
 * token as the bearer header on the shared HttpClient. Logout undoes those three steps. The
 * injected AuthenticationStateProvider is cast to AuthStateProvider, so it must be of that type. A
 * Google token is kept separately under "googleToken" with its own get, set and delete methods.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using TaskManager.API.Client.AuthProviders;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.DTO.ApiModels;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Client.Services
{
    public class AuthenticationService : IAuthenticationService
    {
        private readonly HttpClient _client;
        private readonly JsonSerializerOptions _options;
        private readonly AuthenticationStateProvider _authStateProvider;
        private readonly LocalStorageService _localStorage;
        private readonly ILogger<AuthenticationService> _logger;
        private readonly NavigationManager navigationManager;

        public AuthenticationService(HttpClient client,
            AuthenticationStateProvider authStateProvider,
            LocalStorageService localStorage,
            ILogger<AuthenticationService> logger, NavigationManager navigationManager)
        {
            _client = client;
            // Case-insensitive matching lets camelCase JSON from the API bind to PascalCase DTO
            // properties.
            _options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            _authStateProvider = authStateProvider;
            _localStorage = localStorage;
            _logger = logger;
            this.navigationManager = navigationManager;
        }



        /// <summary>
        /// Returns the API's google-login address with a redirectUri pointing back to this app's
        /// external-login page under BaseUri. A non-empty regirectUrl is passed through
        /// URLFormatter.FormatToValid and appended as an extra path segment.
        /// </summary>
        public string GetUrlLoginGoogle(string regirectUrl = null) 
        {
            var localLogin = navigationManager.BaseUri.ToString() + "external-login";
            if(!string.IsNullOrEmpty(regirectUrl))
                localLogin = navigationManager.BaseUri.ToString()+ "external-login/" + URLFormatter.FormatToValid(regirectUrl);
            return $"{_client.BaseAddress}api/auth/google-login?redirectUri={localLogin}";
        }

        public async Task<IdentityResult> ChangePassword(int userId, string tempPass, string password)
        {
            // Both passwords are escaped so they can travel as path segments of a GET request, and
            // the body is read as text whatever the status code is.
            var content = await (await _client.GetAsync($"/ChangePassword/{userId}/{Uri.EscapeDataString(tempPass)}/{Uri.EscapeDataString(password)}")).Content.ReadAsStringAsync();
            IdentityResult res = null;
            try
            {
               res = JsonSerializer.Deserialize<IdentityResult>(content, _options);
            }
            catch(Exception)
            {
                // When the body is not an IdentityResult, it is read as a list of error strings.
                // These are joined without separators after the "New password Error: " prefix and
                // thrown. If this second parse also fails, its own exception propagates.
                var erros = JsonSerializer.Deserialize<List<string>>(content, _options);
                string error = "New password Error: ";
                foreach (var e1 in erros) 
                {
                    error += e1;
                }
                throw new Exception(error);
            }            
            return res;
        }

        public async Task<SendInviteDTO> GetEmailForToken(string token) 
        {
            var content = await (await _client.GetAsync("/GetEmailForToken/" + token)).Content.ReadAsStringAsync();
            System.Console.WriteLine(content);
            var email = JsonSerializer.Deserialize<SendInviteDTO>(content, _options);
            System.Console.WriteLine(email.Email);
            return email;
        }

        public async Task<User> GetUserFromInviteToken(string token) 
        {            
            var content = await (await _client.GetAsync("/GetUserFromInviteToken/" + token)).Content.ReadAsStringAsync();
            var user = JsonSerializer.Deserialize<User>(content, _options);
            return user;
        }

        public async Task<LoginResultDTO> Login(LoginDTO userForAuthentication)
        {
            _logger.LogInformation("Login called with user [Email = " + userForAuthentication.Email + "]");
            try
            {
                var content = new StringContent(JsonSerializer.Serialize(userForAuthentication), Encoding.UTF8, "application/json");
                var authResult = await _client.PostAsync($"api/auth/login", content);

                _logger.LogInformation($"Login called with user [StatusCode = {authResult.StatusCode}]");
                var authContent = await authResult.Content.ReadAsStringAsync();

                _logger.LogInformation($"Login called with user [authContent length = {authContent?.Length ?? 0}]");
                // The body is parsed before the status check so that a failed login returns the
                // server's own LoginResultDTO to the caller.
                var result = JsonSerializer.Deserialize<LoginResultDTO>(authContent, _options);

                if (!authResult.IsSuccessStatusCode)
                    return result;

                // On success the token is stored first, then the auth state is notified, then the
                // bearer header is set so later requests through this HttpClient carry it. The
                // caller gets a new result with only Successful set, not the token.
                await _localStorage.SetItemAsync("authToken", result.Token);
                ((AuthStateProvider)_authStateProvider).NotifyUserAuthentication(userForAuthentication.Email);
                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", result.Token);

                return new LoginResultDTO { Successful = true };
            }
            catch(Exception e)
            {
                // Any exception, including a failed parse of the body, ends as an unsuccessful
                // result whose Error holds the message and stack trace, so nothing is thrown to
                // the caller.
                var error = "Error occurred: " + e.Message + " \n" + e.StackTrace;
                _logger.LogError(e, error);
                System.Console.WriteLine(error);
                return new LoginResultDTO{Successful = false, Error = error};
            }
            
        }

        public async Task Logout()
        {
            await _localStorage.RemoveItemAsync("authToken");
            ((AuthStateProvider)_authStateProvider).NotifyUserLogout();
            _client.DefaultRequestHeaders.Authorization = null;
        }

        public async Task<string> GetGoogleToken()
        {
            return await _localStorage.GetItemAsync<string>("googleToken");
        }

        public async Task SetGoogleToken(string token) 
        {
            await _localStorage.SetItemAsync<string>("googleToken", token);
        }
        public async Task DeleteGoogleToken()
        {
            await _localStorage.RemoveItemAsync("googleToken");
        }



    }
}
