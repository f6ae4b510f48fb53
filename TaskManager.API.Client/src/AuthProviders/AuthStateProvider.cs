/*
 * Tells Blazor's authorization system who is signed in, based on the bearer token kept in local
 * storage. A missing token means anonymous. A present token is attached to the shared HttpClient,
 * and its claims become the user. Login and logout code call the Notify methods so that the UI
 * updates at once.
 */
using Microsoft.AspNetCore.Components.Authorization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using TaskManager.API.Client.Features;
using TaskManager.API.Client.Services;
using System.Threading.Tasks;

namespace TaskManager.API.Client.AuthProviders
{
    public class AuthStateProvider : AuthenticationStateProvider
    {

        private readonly HttpClient _httpClient;
        private readonly LocalStorageService _localStorage;
        private readonly AuthenticationState _anonymous;

        public AuthStateProvider(HttpClient httpClient, LocalStorageService localStorage)
        {
            _httpClient = httpClient;
            _localStorage = localStorage;
            // A ClaimsIdentity with no authentication type reports IsAuthenticated as false. That
            // is what makes this state anonymous.
            this._anonymous = new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));
        }

        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            var savedToken = await this._localStorage.GetItemAsync<string>("authToken");

            if (string.IsNullOrWhiteSpace(savedToken))
                return this._anonymous;

            // A side effect: every later request through this shared HttpClient carries the token.
            this._httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", savedToken);

            // The non-empty authentication type marks the identity as authenticated. The claims
            // come from JwtParser.ParseClaimsFromJwt.
            return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity(JwtParser.ParseClaimsFromJwt(savedToken), "jwtAuthType")));
        }
        public void NotifyUserAuthentication(string email)
        {
            // Holds only a Name claim. The token's other claims appear only once
            // GetAuthenticationStateAsync runs again.
            var authenticatedUser = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.Name, email)
            }, "jwtAuthType"));

            var authState = Task.FromResult(new AuthenticationState(authenticatedUser));

            this.NotifyAuthenticationStateChanged(authState);
        }

        public void NotifyUserLogout()
        {
            // Only announces the anonymous state. Neither the stored token nor the HttpClient
            // header is changed here.
            var authState = Task.FromResult(this._anonymous);
            this.NotifyAuthenticationStateChanged(authState);
        }
    }
}
