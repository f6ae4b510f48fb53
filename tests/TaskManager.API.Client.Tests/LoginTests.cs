/*
 * Drives the Login page against the stub server's seeded account and checks both outcomes of a
 * sign-in. Each test takes a fresh context from the class fixture and sets the NavigationManager
 * to the login route before rendering. It then fills and submits the form through SignIn and
 * inspects navigation, the announced authentication state and local-storage writes.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using TaskManager.API.Client.Pages.Account;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    public class LoginTests : IClassFixture<StubServer>
    {
        /// <summary>
        /// Shared by every test in this class through xUnit's class fixture, so any state the stub
        /// keeps carries over between them.
        /// </summary>
        private readonly StubServer server;

        public LoginTests(StubServer server) => this.server = server;

        // Filled and sent in one go on the renderer's thread: a change re-renders the form, which retires the
        // inputs found before it ran.
        private static void SignIn(IRenderedComponent<Login> page, string email, string password) => page.InvokeAsync(() =>
        {
            page.Find("#email").Change(email);
            page.Find("#password").Change(password);
            page.Find("form").Submit();
        }).GetAwaiter().GetResult();

        [Fact]
        public void RightPasswordSignsInStoresTokenAndGoesToBoard()
        {
            using var context = server.NewContext();
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            navigation.NavigateTo("/Identity/Login");
            AuthenticationState announced = null;
            // Subscribed before rendering so no change raised during sign-in is missed; the
            // handler awaits the state task and keeps the latest one announced.
            context.Services.GetRequiredService<AuthenticationStateProvider>().AuthenticationStateChanged += async s => announced = await s;
            var page = context.Render<Login>();

            SignIn(page, Store.SeedEmail, Store.SeedPassword);

            page.WaitForAssertion(() => Assert.Equal(navigation.BaseUri, navigation.Uri));
            Assert.True(announced.User.Identity.IsAuthenticated);
            Assert.Equal(Store.SeedEmail, announced.User.Identity.Name);
            // Single requires exactly one write under the authToken key; the stored value is JSON
            // text, so deserializing it to string strips its quotes before the JWT is parsed.
            var stored = StubServer.Invocations(context).Single(i => i.Identifier == "localStorage.setItem" && (string)i.Arguments[0] == "authToken");
            var token = System.Text.Json.JsonSerializer.Deserialize<string>((string)stored.Arguments[1]);
            Assert.Equal(Store.SeedEmail, Features.JwtParser.ParseClaimsFromJwt(token).Single(c => c.Type == System.Security.Claims.ClaimTypes.Name).Value);
        }

        [Fact]
        public void WrongPasswordShowsTheErrorAndStoresNothing()
        {
            using var context = server.NewContext();
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            navigation.NavigateTo("/Identity/Login");
            // Captured after navigating but before rendering, so any redirect the page makes would
            // show as a changed Uri.
            var start = navigation.Uri;
            var page = context.Render<Login>();

            SignIn(page, Store.SeedEmail, "wrong");

            page.WaitForAssertion(() => Assert.Contains("Invalid email or password.", page.Find(".alert-danger").TextContent));
            Assert.DoesNotContain(StubServer.Invocations(context), i => i.Identifier == "localStorage.setItem");
            Assert.Equal(start, navigation.Uri);
        }
    }
}
