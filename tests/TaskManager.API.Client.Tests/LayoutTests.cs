using Bunit;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    public class LayoutTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public LayoutTests(StubServer server) => this.server = server;

        [Fact]
        public void SignedOutVisitEndsAtTheLoginPage()
        {
            using var context = server.NewContext();
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            // A route that renders in MainLayout: no page of its own sends the stranger on, the layout's LoginDisplay does.
            navigation.NavigateTo("/NoSuchPage");

            var app = context.Render<App>();

            app.WaitForAssertion(() => Assert.Equal(navigation.BaseUri + "Identity/Login", navigation.Uri));
        }

        [Fact]
        public async Task SignedInLayoutShowsTheInboxCountAndLogsOut()
        {
            using var context = await server.SignedInContext();
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            // The pages draw their own header; the layout's LoginDisplay shows on the account pages.
            navigation.NavigateTo("/Identity/Login");

            var app = context.Render<App>();

            // The stand-in seeds one comment that awaits the user's reply.
            app.WaitForAssertion(() => Assert.Contains("Inbox (1)", app.Markup));
            app.Find("button.btn-link").Click();
            Assert.Contains(StubServer.Invocations(context), i => i.Identifier == "clearStorage");
            Assert.Equal(navigation.BaseUri + "Identity/Login", navigation.Uri);
        }
    }
}
