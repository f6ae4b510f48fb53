/*
 * Renders the header component through bUnit against a StubServer that xUnit shares across all
 * tests of the class, and checks its menu links, inbox count, task-number box, log-out and
 * signed-out redirect. Each test takes a context from the server, signed in or not, renders the
 * header and waits for its asynchronous loads before asserting. Browser calls are read back from
 * the recorded JS interop invocations. The store is shared, so a user one test adds stays there
 * for the others.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client.Components.Headers;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    public class HeaderTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public HeaderTests(StubServer server) => this.server = server;

        /// <summary>
        /// Returns the href of the one anchor whose trimmed text equals the given text; Single
        /// throws when none or several match, so a missing or doubled menu entry also fails the
        /// test.
        /// </summary>
        private static string Href(IRenderedComponent<DefaultHeader> header, string text) =>
            header.FindAll("a").Single(a => a.TextContent.Trim() == text).GetAttribute("href");

        [Fact]
        public async Task HeaderShowsTheMenuAndOpensATaskNumberInANewTab()
        {
            using var context = await server.SignedInContext(Store.SeedEmail, Store.SeedPassword);
            // Project 1 and task 2 given here are the source of the expected "/CreateTask/1" and
            // "/ViewTask/1/2" below.
            var header = context.Render<DefaultHeader>(p => p.Add(h => h.IsAgile, true).Add(h => h.SelectedProjectId, 1).Add(h => h.SelectedTaskId, 2));

            // The stand-in seeds one comment that awaits the admin's reply.
            header.WaitForAssertion(() => Assert.Contains("(1)", header.Find("a[href='/Inbox']").TextContent));
            Assert.Equal("/AgileBoard", Href(header, "Agile Boards"));
            Assert.Equal("/Issues", Href(header, "Issues"));
            Assert.Equal("/Activities", Href(header, "Activities"));
            Assert.Equal("/Settings", Href(header, "Settings"));
            Assert.Equal("/Reports", Href(header, "Reports"));
            Assert.Equal("/VersionReports", Href(header, "Version Reports"));
            Assert.Equal("/CreateTask/1", Href(header, "New Issue"));
            Assert.Contains("Hello, admin@example.com!", header.Markup);

            // An empty box opens the selected task; a typed number wins. Found and clicked at once on the renderer's
            // thread: the header may still be drawing what its loads bring, which retires the elements found before.
            await header.InvokeAsync(() =>
            {
                header.Find("#basic-addon2").Click();
                header.Find("input[type=number]").Change("3");
                header.Find("#basic-addon2").Click();
            });
            // Each recorded "open" call becomes "url target", so one comparison checks the order,
            // the target "_blank" and that each click opened exactly one tab.
            var opened = StubServer.Invocations(context).Where(i => i.Identifier == "open").Select(i => (string)i.Arguments[0] + " " + i.Arguments[1]);
            Assert.Equal(new[] { "/ViewTask/1/2 _blank", "/ViewTask/1/3 _blank" }, opened);
        }

        [Fact]
        public async Task UserWithoutAdminRightsGetsNoSettingsOrReportsAndAPlainNewIssueLink()
        {
            var store = server.Store;
            // The fixture's store is shared, so the user is added under its lock, with an id one
            // past the highest to keep ids unique.
            lock (store.Lock)
                store.Users.Add(new StubUser { Id = store.Users.Max(u => u.Id) + 1, Email = "member@example.com", Password = "Member1!", Name = "Max", Surname = "Member" });
            using var context = await server.SignedInContext("member@example.com", "Member1!");
            // No parameters are passed, so no project is selected and New Issue links to the bare
            // "/CreateTask".
            var header = context.Render<DefaultHeader>();

            // Waiting for the greeting first means the user has loaded, so the absence checks
            // below cannot pass merely because the header is not drawn yet.
            header.WaitForAssertion(() => Assert.Contains("Hello, member@example.com!", header.Markup));
            Assert.Equal("/CreateTask", Href(header, "New Issue"));
            Assert.Equal("/VersionReports", Href(header, "Version Reports"));
            Assert.DoesNotContain(header.FindAll("a"), a => a.TextContent.Trim() is "Settings" or "Reports");
            Assert.Empty(header.FindAll("input[type=number]"));
        }

        [Fact]
        public async Task LogOutClearsStorageAndGoesToTheLoginPage()
        {
            using var context = await server.SignedInContext(Store.SeedEmail, Store.SeedPassword);
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            var header = context.Render<DefaultHeader>();
            // The link exists only once the header's loads finish, so it is waited for before the
            // click, which then runs on the renderer's thread.
            header.WaitForAssertion(() => header.Find("a.cursor-pointer"));

            await header.InvokeAsync(() => header.Find("a.cursor-pointer").Click());

            // Navigation follows the click asynchronously, so it is waited for; NavigationManager
            // holds absolute URIs, hence BaseUri plus the path.
            header.WaitForAssertion(() => Assert.Equal(navigation.BaseUri + "Identity/Login", navigation.Uri));
            Assert.Contains(StubServer.Invocations(context), i => i.Identifier == "clearStorage");
        }

        [Fact]
        public void SignedOutHeaderSendsToLogin()
        {
            using var context = server.NewContext();
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            // Starting on "/Issues" makes the assertion show that the header moved the visitor
            // away.
            navigation.NavigateTo("/Issues");

            context.Render<DefaultHeader>();

            // No wait precedes this check, so the redirect is expected to happen during the
            // header's first render.
            Assert.Equal(navigation.BaseUri + "Identity/Login", navigation.Uri);
        }
    }
}
