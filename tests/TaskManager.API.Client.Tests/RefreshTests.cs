/*
 * Renders the Refresh page with a target name and checks that it navigates on to that page,
 * relative to the base URI.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client.Pages;

namespace TaskManager.API.Client.Tests
{
    public class RefreshTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public RefreshTests(StubServer server) => this.server = server;

        [Fact]
        public void RefreshGoesOnToThePageItNames()
        {
            using var context = server.NewContext();
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            navigation.NavigateTo("/refresh/Issues");

            context.Render<Refresh>(p => p.Add(r => r.Text, "Issues"));

            // No wait is used, so the navigation has to happen during the first render.
            Assert.Equal(navigation.BaseUri + "Issues", navigation.Uri);
        }
    }
}
