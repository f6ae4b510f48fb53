/*
 * Drives the Settings page's editors for projects, modules, project lists, teams, rates,
 * organizations, users and invites against the stub server. It checks both the rendered page and
 * the stub's in-memory Store. Open signs a context in and waits for the toolbar. Later
 * interactions go through Act, which finds and acts inside one renderer turn and retries until the
 * element exists or the default wait runs out. Because the fixture's Store is shared by the
 * class's tests, new entries get unique names from Name; entries added straight to the Store are
 * added under its Lock, with ids one past the current maximum.
 */
using AngleSharp.Dom;
using Bunit;
using TaskManager.API.Client.Pages.Tasks;
using TaskManager.API.Client.Services;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    public class SettingsTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public SettingsTests(StubServer server) => this.server = server;

        /// <summary>
        /// Defaults to the seeded account; waiting for .projects_toolbar makes sure the toolbar
        /// exists before any test acts on it.
        /// </summary>
        private async Task<IRenderedComponent<Settings>> Open(BunitContext context, string email = Store.SeedEmail, string password = Store.SeedPassword)
        {
            await StubServer.SignIn(context, email, password);
            var page = context.Render<Settings>();
            page.WaitForElement(".projects_toolbar");
            return page;
        }

        /// <summary>
        /// Exact match on trimmed text, taking the first in document order; First throws when
        /// nothing matches, which Act turns into a retry.
        /// </summary>
        private static IElement Find(IRenderedComponent<Settings> page, string selector, string text) =>
            page.FindAll(selector).First(e => e.TextContent.Trim() == text);

        private static void Tab(IRenderedComponent<Settings> page, string name) => Act(page, () => Find(page, ".projects_toolbar .tool", name).Click());

        /// <summary>
        /// Returns null rather than throwing when no row contains the text, so tests can wait for a
        /// removed row with Assert.Null; it matches by containment and takes the first row.
        /// </summary>
        private static IElement Row(IRenderedComponent<Settings> page, string text) =>
            page.FindAll("tr.data_list_card").FirstOrDefault(r => r.TextContent.Contains(text));

        /// <summary>
        /// Selects a drop-down list item by sending it mouse-down.
        /// </summary>
        private static void Pick(IRenderedComponent<Settings> page, string item) =>
            Act(page, () => Find(page, ".list_select li", item).MouseDown());

        // Finds and acts in one go on the renderer's thread, again until what it needs has been rendered.
        private static void Act(IRenderedComponent<Settings> page, Action action)
        {
            // Sleeps 50 ms between attempts; the filter lets an exception through only once
            // bUnit's default wait timeout has passed since the first attempt, so the last failure
            // becomes the test's error.
            for (var start = DateTime.Now; ; Thread.Sleep(50))
                try
                {
                    page.InvokeAsync(action).GetAwaiter().GetResult();
                    return;
                }
                catch (Exception) when (DateTime.Now - start < BunitContext.DefaultWaitTimeout) { }
        }

        /// <summary>
        /// All popups stay in the markup; the shown one is told apart by a style containing flex,
        /// and Single expects exactly one.
        /// </summary>
        private static IElement ShownPopup(IRenderedComponent<Settings> page) =>
            page.FindAll(".popup_container").Single(p => p.GetAttribute("style").Contains("flex"));

        /// <summary>
        /// Six hex digits from a new GUID keep names unique across tests sharing the fixture's
        /// Store, for example "Apollo 3f9a1c".
        /// </summary>
        private static string Name(string prefix) => prefix + " " + Guid.NewGuid().ToString("N")[..6];

        [Fact]
        public async Task ProjectsAreAddedSelectedRenamedAndRemoved()
        {
            using var context = server.NewContext();
            var page = await Open(context);
            Assert.Contains("Demo project", page.Find(".category-wrap ul").TextContent);
            var name = Name("Apollo");

            // The span in the first sidebar header opens the new-project form.
            Act(page, () => page.Find(".category-wrap h3 span").Click());
            Act(page, () => page.Find("input[placeholder='Project name']").Change(name));
            Act(page, () => page.Find("form").Submit());
            page.WaitForAssertion(() => Assert.Contains(server.Store.Projects, p => p.Name == name));
            // The header is clicked only when the sidebar doesn't list the new name after saving.
            if (!page.Find(".category-wrap").TextContent.Contains(name))
                Act(page, () => page.Find(".category-wrap h3").Click());
            Act(page, () => Find(page, ".category-wrap li p", name).Click());
            page.WaitForAssertion(() => Assert.Equal(name, page.Find(".projectRow_title span").TextContent));

            Act(page, () => Find(page, ".projectRow_title button", "Edit").Click());
            Act(page, () => page.Find(".projectRow_title input").Change(name + " II"));
            Act(page, () => Find(page, ".projectRow_title button", "Accept").Click());
            page.WaitForAssertion(() => Assert.Equal(name + " II", page.Find(".projectRow_title span").TextContent));

            Act(page, () => Find(page, ".projectRow_title button", "Remove").Click());
            page.WaitForAssertion(() => Assert.DoesNotContain(name, page.Find(".category-wrap").TextContent));
            // StartsWith covers both the original name and the renamed one with the II suffix.
            Assert.DoesNotContain(server.Store.Projects, p => p.Name.StartsWith(name));
        }

        [Fact]
        public async Task RemovingAProjectThatHoldsTasksShowsTheErrorAndKeepsIt()
        {
            using var context = server.NewContext();
            var page = await Open(context);

            // The project on screen is expected to be the seeded Demo project, which holds tasks;
            // the refusal shows as a popup containing 400, and the Store keeps the project.
            Act(page, () => Find(page, ".projectRow_title button", "Remove").Click());

            page.WaitForAssertion(() => Assert.Contains("400", ShownPopup(page).TextContent));
            Assert.Contains(server.Store.Projects, p => p.Name == "Demo project");
        }

        [Fact]
        public async Task RemovingTheOnlyProjectOfItsAdminLeavesThePageUsable()
        {
            var email = Name("solo").Replace(" ", "") + "@example.com";
            var name = Name("Solo");
            var store = server.Store;
            // Locked because the Store is shared and the new ids are one past the current maxima;
            // users with ids up to 4, for example, give the new user 5.
            lock (store.Lock)
            {
                var user = new StubUser { Id = store.Users.Max(u => u.Id) + 1, Email = email, Password = "Solo123!", Name = "Sol", Surname = "Owner" };
                var project = new TaskManager.API.Shared.Entities.Project { Id = store.Projects.Max(p => p.Id) + 1, Name = name, CreatedDate = DateTime.Today, OwnerId = user.Id };
                store.Users.Add(user);
                store.Projects.Add(project);
                // The new project gets an empty module list of its own, keyed by its id.
                store.Modules[project.Id] = new();
                store.Members.Add(new StubMember { ProjectId = project.Id, UserId = user.Id, RoleIds = { 1 } });
            }
            using var context = server.NewContext();
            var page = await Open(context, email, "Solo123!");

            // This user's only project is the one shown, so it is the one removed.
            Act(page, () => Find(page, ".projectRow_title button", "Remove").Click());

            page.WaitForAssertion(() => Assert.DoesNotContain(name, page.Find(".category-wrap").TextContent));
            Assert.DoesNotContain(store.Projects, p => p.Name == name);
            // After the project goes, no .seperator-wrapper element remains rendered.
            Assert.Empty(page.FindAll(".seperator-wrapper"));
        }

        [Fact]
        public async Task ModulesAreAddedWithPricingEditedDeactivatedAndRemoved()
        {
            using var context = server.NewContext();
            var page = await Open(context);
            var name = Name("Payments");

            // The new-module form is filled with the name, then the pricing drop-down, then
            // submitted.
            Act(page, () => page.Find("input[placeholder='Module name']").Change(name));
            Act(page, () => page.Find(".projectRow_buttonToolbar .drop_btn_wrp button").Click());
            Pick(page, "Time by staff");
            Act(page, () => page.Find(".projectRow_buttonToolbar form").Submit());
            page.WaitForAssertion(() => Assert.Contains("Time by staff", Row(page, name).TextContent));

            // The row's first link starts editing it.
            Act(page, () => Row(page, name).QuerySelector("a").Click());
            Act(page, () => page.Find("tr.data_list_card input.form-control").Change(name + "b"));
            Act(page, () => page.Find("tr.data_list_card .drop_btn_wrp button").Click());
            Pick(page, "Fixed price");
            Act(page, () => Find(page, "tr.data_list_card a", "Accept").Click());
            page.WaitForAssertion(() => Assert.Contains("Fixed price", Row(page, name + "b").TextContent));

            Act(page, () => Row(page, name + "b").QuerySelector("input[type=checkbox]").Click());
            // Modules holds lists keyed by project id, so Modules[1] is project 1's; the renamed
            // module is looked up there by name.
            var module = server.Store.Modules[1].Single(m => m.Name == name + "b");
            page.WaitForAssertion(() => Assert.Contains(module.Id, server.Store.InactiveModules));
            // The test expects Fixed price to be stored as pricing method 1.
            Assert.Equal(1, module.PricingMethodId);

            Act(page, () => Row(page, name + "b").QuerySelectorAll("a").First(a => a.TextContent.Trim() == "Remove").Click());
            page.WaitForAssertion(() => Assert.Null(Row(page, name + "b")));
            // Also gone from the Store, checked by id since the name changed.
            Assert.DoesNotContain(server.Store.Modules[1], m => m.Id == module.Id);
        }

        [Fact]
        public async Task RemovingAModuleThatTasksUseShowsTheirCount()
        {
            using var context = server.NewContext();
            var page = await Open(context);

            // Backend is a seeded module in use by tasks, so its removal is refused through an
            // alert rather than a popup.
            Act(page, () => Row(page, "Backend").QuerySelectorAll("a").First(a => a.TextContent.Trim() == "Remove").Click());

            var alerts = context.Services.GetRequiredService<AlertService>();
            // The alert gives the count of tasks using it: two.
            page.WaitForAssertion(() => Assert.Contains(alerts.GetAlerts(), a => a.Message.Contains("2 task(s) use it")));
            Assert.Contains(server.Store.Modules[1], m => m.Name == "Backend");
        }

        [Theory]
        [InlineData("Subsystems", "Subsystem name")]
        [InlineData("Department", "Team name")]
        [InlineData("Customer Department", "Customer department name")]
        [InlineData("Versions", "Version")]
        [InlineData("Sites", "Sites")]
        public async Task ProjectListsAreAddedRenamedAndRemoved(string tab, string placeholder)
        {
            using var context = server.NewContext();
            var page = await Open(context);
            var name = Name(tab);
            // Each case switches to its tab and types into that tab's input, found by its
            // placeholder.
            Tab(page, tab);

            Act(page, () => page.Find($"input[placeholder='{placeholder}']").Change(name));
            Act(page, () => page.Find(".projectRow_buttonToolbar form").Submit());
            page.WaitForAssertion(() => Assert.NotNull(Row(page, name)));
            Act(page, () => Row(page, name).QuerySelectorAll("a").First(a => a.TextContent.Trim() == "Edit").Click());
            Act(page, () => page.Find("tr.data_list_card input.form-control").Change(name + "b"));
            Act(page, () => Find(page, "tr.data_list_card a", "Accept").Click());
            page.WaitForAssertion(() => Assert.NotNull(Row(page, name + "b")));
            // Only the Sites rows have a checkbox, which sets IsProduction on the site in project
            // 1's list.
            if (tab == "Sites")
            {
                Act(page, () => Row(page, name + "b").QuerySelector("input[type=checkbox]").Click());
                page.WaitForAssertion(() => Assert.True(server.Store.Sites[1].Single(s => s.Name == name + "b").IsProduction));
            }

            Act(page, () => Row(page, name + "b").QuerySelectorAll("a").First(a => a.TextContent.Trim() == "Remove").Click());
            page.WaitForAssertion(() => Assert.Null(Row(page, name + "b")));
        }

        [Theory]
        [InlineData("Subsystems", "Billing")]
        [InlineData("Versions", "1.0")]
        [InlineData("Sites", "Main office")]
        public async Task RemovingOneThatTasksHangOnListsThoseTasksInstead(string tab, string linked)
        {
            using var context = server.NewContext();
            var page = await Open(context);
            Tab(page, tab);

            Act(page, () => Row(page, linked).QuerySelectorAll("a").First(a => a.TextContent.Trim() == "Remove").Click());

            // The popup lists the linked tasks by number and title, here task #1.
            page.WaitForAssertion(() => Assert.Contains("#1 Login page shows no error", ShownPopup(page).TextContent));
            Assert.NotNull(Row(page, linked));
        }

        [Fact]
        public async Task TeamMembersAreRemovedAddedAndGivenAndTakenRoles()
        {
            using var context = server.NewContext();
            var page = await Open(context);
            Tab(page, "Teams");
            // Re-queried on each call, so it reflects the current render and returns null once the
            // entry with that email is gone.
            IElement Dana() => page.FindAll("ul.teams li").FirstOrDefault(l => l.TextContent.Contains("dev@example.com"));

            Act(page, () => Dana().QuerySelector("input[type=checkbox]").Click());
            // The checked box marks the member for the Remove from Team button.
            Act(page, () => Find(page, "button", "Remove from Team").Click());
            page.WaitForAssertion(() => Assert.Null(Dana()));

            Act(page, () => Find(page, "button", "Add Members").Click());
            Pick(page, "Dana Developer");
            page.WaitForAssertion(() => Assert.NotNull(Dana()));

            // The member's button opens the role list.
            Act(page, () => Dana().QuerySelector("button").Click());
            Pick(page, "Tester");
            page.WaitForAssertion(() => Assert.Contains("Tester", Dana().QuerySelector(".badge1").TextContent));
            // After being removed and added back, the member for project 1 and user 2 holds only
            // the picked role, stored as 5.
            Assert.Equal(new List<int> { 5 }, server.Store.Members.Single(m => m.ProjectId == 1 && m.UserId == 2).RoleIds);

            Act(page, () => Dana().QuerySelector(".badge1").Click());
            // Clicking the role badge takes the role away again.
            page.WaitForAssertion(() => Assert.Null(Dana().QuerySelector(".badge1")));
        }

        [Fact]
        public async Task RatesAreAddedForCustomerModuleAndUserRefusedTwiceAndRemoved()
        {
            using var context = server.NewContext();
            var page = await Open(context);
            Tab(page, "Rates");
            // Fills the new-rate row: the first drop-down button with empty text is picked each
            // time, so once one shows its item the next empty one is found; then the value 17 is
            // typed and the form submitted.
            void Add()
            {
                foreach (var item in new[] { "Acme Corp", "Backend", "Leo Lead" })
                {
                    Act(page, () => page.FindAll("tr td .drop_btn_wrp button").First(b => b.TextContent.Trim() == "").Click());
                    Pick(page, item);
                }
                Act(page, () => page.Find("input.ri").Change("17"));
                Act(page, () => page.Find("form").Submit());
            }

            Add();
            page.WaitForAssertion(() => Assert.Equal(new[] { "Acme Corp", "Backend", "Leo Lead", "17", "Remove" }, page.FindAll("tr").Last().QuerySelectorAll("td").Select(td => td.TextContent.Trim())));
            var rate = server.Store.Rates.Single(r => r.Value == 17);
            // The three picks are expected as customer 1, module 1 and user 3.
            Assert.Equal((1, 1, 3), (rate.CustomerId, rate.ModuleId.Value, rate.UserId.Value));

            // The same customer, module and user again.
            Add();
            var alerts = context.Services.GetRequiredService<AlertService>();
            page.WaitForAssertion(() => Assert.Contains(alerts.GetAlerts(), a => a.Message == "This rate already exists."));
            Assert.Single(server.Store.Rates, r => r.Value == 17);

            Act(page, () => page.FindAll("tr").Last().QuerySelector("a").Click());
            // Removing the last row leaves the Store with no rates at all, which the validation
            // test also expects.
            page.WaitForAssertion(() => Assert.Empty(server.Store.Rates));
        }

        [Fact]
        public async Task OrganizationsAreAddedSelectedRenamedAndRemovedUnlessTheyHaveUsers()
        {
            using var context = server.NewContext();
            var page = await Open(context);
            var name = Name("Initech");
            // The third sidebar list holds the organizations.
            string Sidebar() => page.FindAll(".category-wrap ul")[2].TextContent;

            // The last header's span opens the new-organization form.
            Act(page, () => page.FindAll(".category-wrap h3 span").Last().Click());
            Act(page, () => page.Find("input[placeholder='Org name']").Change(name));
            Act(page, () => Find(page, "div.btn", "Add Organization").Click());
            page.WaitForAssertion(() => Assert.Contains(name, Sidebar()));
            Act(page, () => Find(page, ".category-wrap li p", name).Click());
            page.WaitForAssertion(() => Assert.Equal(name, page.Find(".projectRow_title span").TextContent));

            Act(page, () => Find(page, ".projectRow_title button", "Edit").Click());
            Act(page, () => page.Find(".projectRow_title input").Change(name + " Ltd"));
            Act(page, () => Find(page, ".projectRow_title button", "Accept").Click());
            page.WaitForAssertion(() => Assert.Contains(name + " Ltd", Sidebar()));

            Act(page, () => Find(page, ".projectRow_title button", "Remove").Click());
            page.WaitForAssertion(() => Assert.DoesNotContain(name, Sidebar()));

            Act(page, () => Find(page, ".category-wrap li p", "Acme Corp").Click());
            Act(page, () => Find(page, ".projectRow_title button", "Remove").Click());
            // Acme Corp can't be removed; the refusal shows as a popup containing 400 and it stays
            // listed.
            page.WaitForAssertion(() => Assert.Contains("400", ShownPopup(page).TextContent));
            Assert.Contains("Acme Corp", Sidebar());
        }

        [Fact]
        public async Task AUserIsEditedAndSavedAndTheirInviteResent()
        {
            var user = new StubUser { Email = Name("uma").Replace(" ", "") + "@example.com", Name = "Uma", Surname = "User" };
            lock (server.Store.Lock)
            {
                user.Id = server.Store.Users.Max(u => u.Id) + 1;
                server.Store.Users.Add(user);
            }
            using var context = server.NewContext();
            var page = await Open(context);

            // Users appear in the sidebar by name and surname.
            Act(page, () => Find(page, ".category-wrap li p", "Uma User").Click());
            Act(page, () => page.Find("input[placeholder='Surname']").Change("Umber"));
            Act(page, () => page.Find(".users_container .drop_btn_wrp button").Click());
            Pick(page, "Acme Corp");
            Act(page, () => page.Find(".users_container form").Submit());
            page.WaitForAssertion(() => Assert.Contains("Successfully updated", page.Markup));
            // The test reads the same StubUser instance it added, so the stub's edits show on it;
            // Acme Corp is expected as customer 1.
            Assert.Equal(("Umber", 1), (user.Surname, user.CustomerId.Value));
            // The second sidebar list shows the renamed user.
            Assert.Contains("Uma Umber", page.FindAll(".category-wrap ul")[1].TextContent);

            Act(page, () => Find(page, ".users_container div.btn", "Resend invite").Click());
            page.WaitForAssertion(() => Assert.Contains("Mail has been sended", page.Markup));
            // Resending gives the user both an invite token and a temporary password.
            Assert.NotNull(user.InviteToken);
            Assert.NotNull(user.TempPass);
        }

        [Fact]
        public async Task AGlobalAdminInvitesANewUserIntoTheSelectedProject()
        {
            using var context = server.NewContext();
            var page = await Open(context);
            var email = Name("nina").Replace(" ", "") + "@example.com";

            // The second sidebar header's span opens the invite form.
            Act(page, () => page.FindAll(".category-wrap h3 span")[1].Click());
            Act(page, () => page.Find("#Email").Change(email));
            Act(page, () => page.Find("#Name").Change("Nina"));
            Act(page, () => page.Find("form").Submit());

            page.WaitForAssertion(() => Assert.Contains(server.Store.Users, u => u.Email == email));
            // The invite creates the user without a password but with a token, as a member of
            // project 1.
            var invited = server.Store.Users.Single(u => u.Email == email);
            Assert.Null(invited.Password);
            Assert.NotNull(invited.InviteToken);
            Assert.Contains(server.Store.Members, m => m.ProjectId == 1 && m.UserId == invited.Id);
        }

        [Fact]
        public async Task AProjectAdminInvitesFromTheInviteTabAndASecondInviteOfTheEmailIsRefused()
        {
            using var context = server.NewContext();
            // Signed in as the seeded lead, who invites through the InviteUser tab.
            var page = await Open(context, Store.LeadEmail, Store.LeadPassword);
            var email = Name("paul").Replace(" ", "") + "@example.com";
            Tab(page, "InviteUser");

            Act(page, () => page.Find("#Email").Change(email));
            Act(page, () => page.Find(".projectRow_buttonToolbar .drop_btn_wrp button").Click());
            Pick(page, "Globex");
            Act(page, () => page.Find("form").Submit());
            // Globex is expected as customer 2.
            page.WaitForAssertion(() => Assert.Contains(server.Store.Users, u => u.Email == email && u.CustomerId == 2 && u.InviteToken != null));
            // The page answers by reloading the project and giving the form a new, empty model; the second invite comes after.
            page.WaitForAssertion(() => Assert.Empty(page.Find("#Email").GetAttribute("value") ?? ""));

            Act(page, () => page.Find("#Email").Change(email));
            Act(page, () => page.Find("form").Submit());
            // A second invite of the same email is refused with 400 in the validation summary, and
            // the Store still holds that user only once.
            page.WaitForAssertion(() => Assert.Contains("400", page.Find(".validation-errors").TextContent));
            Assert.Single(server.Store.Users, u => u.Email == email);
        }

        [Fact]
        public async Task EmptyNamesABadEmailAndAnIncompleteRateShowTheirMessagesAndSaveNothing()
        {
            using var context = server.NewContext();
            var page = await Open(context);
            // Counts taken first so the end can check that nothing was saved.
            int modules = server.Store.Modules[1].Count, versions = server.Store.Versions[1].Count;

            Act(page, () => page.Find(".projectRow_buttonToolbar form").Submit());
            // Submitting the empty module form trips the required name.
            page.WaitForAssertion(() => Assert.Contains("The NewModuleName field is required.", page.Find(".validation-errors").TextContent));
            Tab(page, "Versions");
            Act(page, () => page.Find(".projectRow_buttonToolbar form").Submit());
            // The Versions form reports the same NewModuleName field.
            page.WaitForAssertion(() => Assert.Contains("The NewModuleName field is required.", page.Find(".validation-errors").TextContent));
            Tab(page, "Rates");
            // The Rates form may not be rendered yet right after the tab switch.
            page.WaitForAssertion(() => page.Find("input.ri"));
            Act(page, () => page.Find("form").Submit());
            // With nothing picked, the customer id is outside its allowed range.
            page.WaitForAssertion(() => Assert.Contains("The field CustomerId must be between", page.Find(".validation-errors").TextContent));

            // The seeded admin user is opened in the user editor and given an invalid email.
            Act(page, () => Find(page, ".category-wrap li p", "Ada Admin").Click());
            Act(page, () => page.Find("input[placeholder='Email']").Change("not-an-email"));
            Act(page, () => page.Find(".users_container form").Submit());
            page.WaitForAssertion(() => Assert.Contains("The Email field is not a valid e-mail address.", page.Find(".validation-errors").TextContent));

            // The first header's span reopens the new-project form, whose Title is required.
            Act(page, () => page.Find(".category-wrap h3 span").Click());
            Act(page, () => page.Find("form").Submit());
            page.WaitForAssertion(() => Assert.Contains("The Title field is required.", page.Find(".validation-errors").TextContent));
            // Module and version counts are unchanged, and the first user kept the seeded email.
            Assert.Equal((modules, versions, Store.SeedEmail), (server.Store.Modules[1].Count, server.Store.Versions[1].Count, server.Store.Users[0].Email));
            Assert.Empty(server.Store.Rates);
        }
    }
}
