/*
 * Runs the Activities page's Google calendar flow end to end: signing in through the server's
 * redirect, choosing a calendar, turning an event into a spent-time entry, opening another event,
 * changing the day and signing out. bUnit's JS interop fakes the browser's encryption and local
 * storage. Encryption returns one fixed value. Once the external-login page has encrypted the
 * refresh token, storage and decryption are set up to hand that token back, so a second Activities
 * render finds the user signed in. The new entry is read back through ITaskRest.
 */
using System.Net;
using Bunit;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Pages;
using TaskManager.API.Client.Services;

namespace TaskManager.API.Client.Tests
{
    public class ActivitiesGoogleTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public ActivitiesGoogleTests(StubServer server) => this.server = server;

        [Fact]
        public async Task ConnectGoogleChooseACalendarTurnAnEventIntoAnEntryAndSignOut()
        {
            using var context = await ActivitiesTests.SignedIn(server);
            var navigation = context.Services.GetRequiredService<NavigationManager>();
            // The browser's encryption: the stored value stands for the text given to encrypt.
            var sealedValue = new EncryptionResult { IV = new[] { 1 }, CipherText = new[] { 2 } };
            // The matcher accepts any argument, so every encrypted text gets this value; the texts
            // themselves stay readable in the recorded invocations.
            context.JSInterop.Setup<EncryptionResult>("cryptoHelper.encrypt", _ => true).SetResult(sealedValue);
            var page = context.Render<Activities>();
            var app = navigation.BaseUri;
            ActivitiesTests.Loaded(page, "Planning meeting");
            ActivitiesTests.Choose(page, "button:contains('Login with google')");

            // The browser goes to the sign-in, which sends it back to the external-login page.
            using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            // Redirects are not followed, so the 302 and its Location can be checked;
            // navigation.Uri is where the login button sent the page.
            var signIn = await browser.GetAsync(navigation.Uri);
            Assert.Equal(HttpStatusCode.Redirect, signIn.StatusCode);
            Assert.StartsWith(app + "external-login/", signIn.Headers.Location.ToString());
            // The redirect's last path segment is what ExternalLogin receives as RedirectUrl.
            var external = context.Render<ExternalLogin>(p => p.Add(e => e.RedirectUrl, signIn.Headers.Location.Segments.Last()));
            external.WaitForAssertion(() => Assert.Equal("/Activities", new Uri(navigation.Uri).AbsolutePath));
            // Single demands exactly one encrypted text containing refresh-; that text is what
            // decryption will answer from now on.
            var token = StubServer.Invocations(context).Where(i => i.Identifier == "cryptoHelper.encrypt").Select(i => (string)i.Arguments[0]).Single(t => t.Contains("refresh-"));
            // The stored token is the JSON of the fixed encryption result, which is what the page
            // hands to decrypt.
            context.JSInterop.Setup<string>("localStorage.getItem", "googleToken").SetResult(System.Text.Json.JsonSerializer.Serialize(sealedValue));
            context.JSInterop.Setup<string>("cryptoHelper.decrypt", _ => true).SetResult(token);

            page = context.Render<Activities>();
            // The page restores the last chosen calendar (none) as it loads; a calendar is chosen once it has loaded.
            ActivitiesTests.Loaded(page, "Planning meeting");
            ActivitiesTests.Choose(page, "input[placeholder='Select calendar']");
            // The Personal row shows that the calendar list has loaded, so the Work row can be
            // picked.
            page.WaitForAssertion(() => page.Find("tr:contains('Personal')"));
            ActivitiesTests.Choose(page, "tr:contains('Work')");

            // The Work calendar's events of today, in the order the table shows them.
            page.WaitForAssertion(() => Assert.Equal(new[] { "Daily stand-up", "Sprint review" }, page.FindAll("table.hoverred tr div.pl-1").Select(d => d.TextContent)));
            ActivitiesTests.Choose(page, "table.hoverred tr:contains('Daily stand-up') td:last-child div");
            page.WaitForAssertion(() => Assert.NotNull(ActivitiesTests.Row(page, "Daily stand-up")));
            // The entry is found on the server by its comment, which is the event's title.
            var entry = (await context.Services.GetRequiredService<ITaskRest>().GetUserSpentTimes()).Single(s => s.Comment == "Daily stand-up");
            // The entry keeps the event's times: 9.5 and 9.75 hours after midnight are 09:30 and
            // 09:45.
            Assert.Equal((DateTime.Today.AddHours(9.5), DateTime.Today.AddHours(9.75)), (entry.Start, entry.Stop.Value));
            ActivitiesTests.Choose(page, "table.hoverred tr:contains('Sprint review')");
            // Clicking the row itself opens the event in the browser through JS open; exactly one
            // such call was made, to an address ending in the event's id.
            Assert.EndsWith("/google/calendar/event/ev2", (string)StubServer.Invocations(context).Single(i => i.Identifier == "open").Arguments[0]);
            // Setting the date input to tomorrow reloads the events for that day.
            ActivitiesTests.Act(page, () => page.Find("input[pattern]").Change(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")));
            page.WaitForAssertion(() => Assert.Equal(new[] { "Release planning" }, page.FindAll("table.hoverred tr div.pl-1").Select(d => d.TextContent)));

            // Signing out removes the stored token; from then on the storage answers nothing for it.
            var removal = context.JSInterop.SetupVoid("localStorage.removeItem", "googleToken");
            ActivitiesTests.Choose(page, () => page.Find("img[src='images/logout.png']").ParentElement);
            context.JSInterop.Setup<string>("localStorage.getItem", "googleToken").SetResult(null);
            removal.SetVoidResult();

            page.WaitForAssertion(() => page.Find("button:contains('Login with google')"));
            // With the user signed out, the events table is gone.
            Assert.Empty(page.FindAll("table.hoverred"));
        }
    }
}
