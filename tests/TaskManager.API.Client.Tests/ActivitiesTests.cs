/*
 * Tests the Activities page, which lists the signed-in user's spent-time entries and their totals.
 * The tests add, edit, move, delete, filter and attach entries to tasks through the page's DOM,
 * and they check the results on the server through ITaskRest. All tests in the class share one
 * StubServer, so entries they add carry unique comments, and a project added for one test is
 * removed again. Because the page re-renders and saves without waiting, every find-and-act step
 * goes through Act. Act retries until the element exists and its handler is current. StoredWhen
 * polls the server until an unawaited save has landed. Act and the other helpers are internal so
 * that ActivitiesGoogleTests uses them too.
 */
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client.Components.Forms;
using TaskManager.API.Client.Components.Headers;
using TaskManager.API.Client.Components.Inputs;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Pages;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.REQMs;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    public class ActivitiesTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public ActivitiesTests(StubServer server) => this.server = server;

        /// <summary>
        /// Signed in the way the login page does it; the header, which has its own page, is left out.
        /// </summary>
        internal static async Task<BunitContext> SignedIn(StubServer server)
        {
            var context = server.NewContext();
            // The header is replaced by an empty stub, so it renders nothing and makes no calls of
            // its own in these tests.
            context.ComponentFactories.AddStub<DefaultHeader>();
            // Logging in through this context's own services signs in the HttpClient that the page
            // and the REST clients use; clearing its Authorization header later makes the server
            // answer 401.
            await context.Services.GetRequiredService<IAuthenticationService>().Login(new LoginDTO { Email = Store.SeedEmail, Password = Store.SeedPassword });
            return context;
        }

        /// <summary>
        /// The spent-time row whose comment box holds the comment (the box's text is what the page last gave it).
        /// </summary>
        internal static IElement Row(IRenderedComponent<Activities> page, string comment)
        {
            // The row boxes' placeholder has no question mark, unlike the new-entry box in thead,
            // so that box is left out.
            var boxes = page.FindComponents<CustomInput>().Where(c => c.Instance.Placeholder == "What have you done").ToList();
            var index = boxes.FindIndex(c => c.Instance.Value == comment);
            // Boxes and body rows are taken to be in the same order, e.g. the third matching box
            // gives the third row; the hoverred table of calendar events is excluded. Null when no
            // box holds the comment.
            return index < 0 ? null : page.FindAll("table.with-padding-last:not(.hoverred) > tbody > tr")[index];
        }

        /// <summary>
        /// The page once it shows the entry and its loader has gone: its loads have finished and the loader's
        /// own re-render, half a second after the last one, is done.
        /// </summary>
        internal static void Loaded(IRenderedComponent<Activities> page, string comment) =>
            page.WaitForAssertion(() => Assert.True(Row(page, comment) != null && page.FindAll(".overlay").Count == 0));

        /// <summary>
        /// Finds and acts in one go on the renderer's thread (so the action has run when this returns), again while
        /// what it needs is not rendered yet or a re-render retired the element found (its handler is gone).
        /// </summary>
        internal static void Act(IRenderedComponent<Activities> page, Action action)
        {
            // Retries every 50 ms. Once BunitContext.DefaultWaitTimeout has passed since the first
            // try, the filter is false and the last exception propagates. NullReferenceException
            // and ArgumentOutOfRangeException come from lookups like Row(...) returning null or
            // FindAll(...)[i] running before enough elements exist.
            for (var start = DateTime.Now; ; Thread.Sleep(50))
                try { page.InvokeAsync(action).GetAwaiter().GetResult(); return; }
                catch (Exception e) when (e is ElementNotFoundException or Bunit.Rendering.UnknownEventHandlerIdException or NullReferenceException or ArgumentOutOfRangeException
                    && DateTime.Now - start < BunitContext.DefaultWaitTimeout) { }
        }

        internal static void Choose(IRenderedComponent<Activities> page, string selector) => Act(page, () => page.Find(selector).Click());

        internal static void Choose(IRenderedComponent<Activities> page, Func<IElement> find) => Act(page, () => find().Click());

        private static void Type(IRenderedComponent<Activities> page, Func<IElement> find, string text) => Act(page, () =>
        {
            var input = find();
            // Input then Change, so handlers on both oninput and onchange see the new text.
            input.Input(text);
            input.Change(text);
        });

        /// <summary>
        /// Reads from the server, not the page. Null when no entry has the comment; throws if two
        /// do, which is why every test uses its own comment.
        /// </summary>
        private static async Task<UserSpentTime> Stored(BunitContext context, string comment) =>
            (await context.Services.GetRequiredService<ITaskRest>().GetUserSpentTimes()).SingleOrDefault(s => s.Comment == comment);

        /// <summary>
        /// The stored entry once the page's unawaited save has reached the server.
        /// </summary>
        private static async Task<UserSpentTime> StoredWhen(BunitContext context, string comment, Func<UserSpentTime, bool> saved)
        {
            // Up to 50 reads 100 ms apart, about five seconds. The final read is returned even if
            // the condition never held, so the caller's assertion fails on the last state.
            for (var i = 0; i < 50 && !((await Stored(context, comment)) is { } s && saved(s)); i++)
                await Task.Delay(100);
            return await Stored(context, comment);
        }

        private static async Task<int> AddLastWeek(BunitContext context, string comment, int? moduleId = null)
        {
            // Eight days back is always before this week's Monday, so entries made here never
            // change this week's totals, which another test checks on the shared server. E.g. on a
            // Wednesday the entry falls on the Tuesday of the week before, 10:00 to 11:00.
            var start = DateTime.Today.AddDays(-8).AddHours(10);
            return (await context.Services.GetRequiredService<ITaskRest>().AddUpdateUserSpentTime(new AddUpdateUserSpentTimeREQM { Comment = comment, ModuleId = moduleId, StartTime = start, EndTime = start.AddHours(1) })).Id;
        }

        [Fact]
        public async Task WeekShowsTheEntriesAndTheTotalsOfTodayAndOfThisWeek()
        {
            using var context = await SignedIn(server);

            var page = context.Render<Activities>();

            Loaded(page, "Planning meeting");
            Assert.Contains("Frontend", Row(page, "Fixed the login error").TextContent);
            Assert.Contains("Acme Corp", Row(page, "Fixed the login error").TextContent);
            Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd"), Row(page, "Fixed the login error").TextContent);
            Assert.NotNull(Row(page, "Code review"));
            // Seeded: today 1:30, this Monday 1:00 (today, on a Monday), last week 2:00.
            var totals = page.Find(".module-title-container").TextContent;
            // On a Monday, this Monday's seeded hour is also today: 1:30 + 1:00 = 2:30.
            Assert.Contains("Today total: " + (DateTime.Today.DayOfWeek == DayOfWeek.Monday ? "02:30" : "01:30"), totals);
            // The week total leaves out last week's 2:00: 1:30 + 1:00.
            Assert.Contains("Week total: 02:30", totals);
        }

        [Fact]
        public async Task AddAnEntryThenEditItMoveItToAnotherDayAndDeleteIt()
        {
            using var context = await SignedIn(server);
            var page = context.Render<Activities>();
            Loaded(page, "Planning meeting");

            Type(page, () => page.Find("thead input[placeholder='What have you done?']"), "Wrote the test plan");
            // The second and third header columns are the module and customer selects.
            Choose(page, "thead th:nth-child(2) .select-trigger");
            Choose(page, "thead th:nth-child(2) tbody tr:contains('Backend')");
            Choose(page, "thead th:nth-child(3) .select-trigger");
            Choose(page, "thead th:nth-child(3) tbody tr:contains('Globex')");
            // The fifth column's icon toggles billable, which is checked as true once the entry is
            // stored.
            Choose(page, "thead th:nth-child(5) img");
            Choose(page, "thead .date-range-container");
            foreach (var (index, time) in new[] { (0, "07:00"), (1, "08:15") })
                Type(page, () => page.FindAll("thead .calendar-container input[type=time]")[index], time);
            // The picker is found by the container that holds the date range, and the outside
            // click is raised directly, as the page's script would report it, which closes the
            // picker.
            var picker = page.FindComponents<OutsideContainer>().First(c => c.Nodes.QuerySelector(".date-range-container") != null);
            await page.InvokeAsync(picker.Instance.InvokeClickOutside);
            Choose(page, "thead th:nth-child(7) div.cursor-pointer");

            page.WaitForAssertion(() => Assert.NotNull(Row(page, "Wrote the test plan")));
            var added = await Stored(context, "Wrote the test plan");
            // Backend and the chosen customer are stored by id, module 1 and customer 2.
            Assert.Equal((1, 2, true), (added.ModuleId.Value, added.CustomerId.Value, added.Billable));
            // 8.25 hours after midnight is 08:15.
            Assert.Equal((DateTime.Today.AddHours(7), DateTime.Today.AddHours(8.25)), (added.Start, added.Stop.Value));

            Type(page, () => Row(page, "Wrote the test plan").QuerySelector("input"), "Wrote and sent the test plan");
            page.WaitForAssertion(() => Assert.NotNull(Row(page, "Wrote and sent the test plan")));
            // Editing the comment saves the same entry: its id is unchanged.
            Assert.Equal(added.Id, (await StoredWhen(context, "Wrote and sent the test plan", s => true)).Id);
            // The 1st is chosen unless today is the 1st, in which case the 2nd is, so the move
            // always changes the date.
            var day = DateTime.Today.Day == 1 ? 2 : 1;
            Choose(page, () => Row(page, "Wrote and sent the test plan").QuerySelector(".date-range-container"));
            Choose(page, () => page.FindAll(".calendar-container td").First(td => td.TextContent.Trim() == day.ToString()));
            picker = page.FindComponents<OutsideContainer>().First(c => c.Nodes.QuerySelector(".calendar-container") != null);
            await page.InvokeAsync(picker.Instance.InvokeClickOutside);
            // The chosen day in the current month.
            var moved = new DateTime(DateTime.Today.Year, DateTime.Today.Month, day);
            page.WaitForAssertion(() => Assert.Contains(moved.ToString("yyyy-MM-dd"), Row(page, "Wrote and sent the test plan").TextContent));
            var edited = await StoredWhen(context, "Wrote and sent the test plan", s => s.Start.Date == moved);
            // Only the date moved: the times stay 07:00 to 08:15 on the new day.
            Assert.Equal((added.Id, moved.AddHours(7), moved.AddHours(8.25)), (edited.Id, edited.Start, edited.Stop.Value));

            // The basket icon deletes the entry.
            Choose(page, () => Row(page, "Wrote and sent the test plan").QuerySelector(".busket"));

            page.WaitForAssertion(() => Assert.Null(Row(page, "Wrote and sent the test plan")));
            Assert.Null(await Stored(context, "Wrote and sent the test plan"));
        }

        [Fact]
        public async Task ClearingTheStartTimeSetsItToMidnight()
        {
            using var context = await SignedIn(server);
            var page = context.Render<Activities>();
            Loaded(page, "Planning meeting");

            Choose(page, "thead .date-range-container");
            Type(page, () => page.FindAll("thead .calendar-container input[type=time]")[0], "07:00");
            Type(page, () => page.FindAll("thead .calendar-container input[type=time]")[0], "");

            // A cleared start time shows 00:00 instead of being left empty.
            page.WaitForAssertion(() => Assert.Equal("00:00", page.Find("thead .time-input-range").TextContent));
        }

        [Fact]
        public async Task WithoutACommentNothingIsAddedOrSaved()
        {
            using var context = await SignedIn(server);
            await AddLastWeek(context, "Note to keep");
            var page = context.Render<Activities>();
            Loaded(page, "Note to keep");

            // A new entry offers no add button until it has a comment.
            Assert.Empty(page.FindAll("thead th:nth-child(7) div.cursor-pointer"));
            // An entry whose comment is cleared is not saved (a save shows the loader until the answer is in).
            Type(page, () => Row(page, "Note to keep").QuerySelector("input"), "");
            // The row now holds an empty comment; waiting for no overlay covers any save, since a
            // save keeps the loader up until it returns.
            Loaded(page, "");

            // The server still has the old comment, so the cleared entry was not saved.
            Assert.NotNull(await Stored(context, "Note to keep"));
        }

        [Fact]
        public async Task UnselectClearsTheEntrysModule()
        {
            using var context = await SignedIn(server);
            // Module 2 is the one shown as Frontend.
            await AddLastWeek(context, "Entry to unselect", moduleId: 2);
            var page = context.Render<Activities>();
            Loaded(page, "Entry to unselect");
            page.WaitForAssertion(() => Assert.Contains("Frontend", Row(page, "Entry to unselect").TextContent));

            Choose(page, () => Row(page, "Entry to unselect").QuerySelector("td:nth-child(2) .select-trigger"));
            // The row's own module select offers an Unselect option.
            Choose(page, () => Row(page, "Entry to unselect").QuerySelectorAll("td:nth-child(2) tr").First(tr => tr.TextContent.Trim() == "Unselect"));

            Assert.Null((await StoredWhen(context, "Entry to unselect", s => s.ModuleId == null)).ModuleId);
            // A fresh render reads the entry back from the server, proving the cleared module was
            // stored.
            var reloaded = context.Render<Activities>();
            Loaded(reloaded, "Entry to unselect");
            Assert.DoesNotContain("Frontend", Row(reloaded, "Entry to unselect").TextContent);
        }

        [Fact]
        public async Task AttachATaskFoundByProjectModuleCustomerAndTextThenDetachIt()
        {
            using var context = await SignedIn(server);
            await AddLastWeek(context, "Entry to attach");
            var page = context.Render<Activities>();
            Loaded(page, "Entry to attach");
            // The titles of the tasks the attach modal lists.
            IEnumerable<string> Tasks() => page.FindAll(".modal table.table-custom tbody tr span").Select(title => title.TextContent);
            var modal = page.FindComponent<AttachTaskModal>();
            async Task Filter(int trigger, string option)
            {
                // Trigger 0 is the project select, 1 the module select and 2 the customer select.
                Choose(page, () => page.FindAll(".modal .select-trigger")[trigger]);
                Choose(page, $".modal .d-flex.mb-3 tbody tr:contains('{option}')");
                // A click outside the filters, as the script reports it: to each select, then to the filters' container.
                await page.InvokeAsync(() => modal.FindComponent<CustomInputSelect<IdNameDTO>>().Instance.HandleOutsideClick());
                foreach (var select in modal.FindComponents<CustomInputMultiSelect<IdNameDTO>>())
                    await page.InvokeAsync(select.Instance.HandleOutsideClick);
                // The modal's own container comes first, then the filters'.
                await page.InvokeAsync(modal.FindComponents<OutsideContainer>()[1].Instance.InvokeClickOutside);
            }

            // The fourth column opens the attach modal for the row.
            Choose(page, () => Row(page, "Entry to attach").QuerySelector("td:nth-child(4) div"));
            page.WaitForAssertion(() => Assert.Equal(3, Tasks().Count()));
            // The modal opens on the demo project with its three tasks.
            Assert.Contains("Demo project", page.Find(".modal .select-trigger").TextContent);
            await Filter(1, "Backend");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Export issues to Excel", "Plan the next release" }, Tasks()));
            await Filter(2, "Globex");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Export issues to Excel" }, Tasks()));
            // The only remaining task has no "release" in it; "excel" finds it.
            Type(page, () => page.Find(".modal input[placeholder=Search]"), "release");
            page.WaitForAssertion(() => Assert.Empty(Tasks()));
            Type(page, () => page.Find(".modal input[placeholder=Search]"), "excel");
            page.WaitForAssertion(() => Assert.Single(Tasks()));
            Choose(page, ".modal table.table-custom tbody tr");
            Choose(page, ".modal button");

            // The fourth column now shows the attached task's id in the project.
            page.WaitForAssertion(() => Assert.Equal("2", Row(page, "Entry to attach").QuerySelector("td:nth-child(4)").TextContent.Trim()));
            Assert.Empty(page.FindAll(".modal"));
            var attached = await StoredWhen(context, "Entry to attach", s => s.TaskId != null);
            // The entry had no module or customer; attaching gave it the task's: task 2, number 2
            // in the project, module 1, customer 2.
            Assert.Equal((2, 2, 1, 2), (attached.TaskId.Value, attached.IdInProject.Value, attached.ModuleId.Value, attached.CustomerId.Value));

            Choose(page, () => Row(page, "Entry to attach").QuerySelector("td:nth-child(4) div"));
            // Reopened, the modal marks the attached task as selected; its basket detaches it.
            page.WaitForAssertion(() => Assert.Contains("Export issues to Excel", page.Find(".modal tr.tr-selected").TextContent));
            Choose(page, ".modal tr.tr-selected .busket");

            // The fourth column shows the attach icon again.
            page.WaitForAssertion(() => Assert.NotNull(Row(page, "Entry to attach").QuerySelector("td:nth-child(4) img")));
            Assert.Null((await StoredWhen(context, "Entry to attach", s => s.TaskId == null)).TaskId);
        }

        [Fact]
        public async Task AttachModalThatCannotLoadLeavesNoLoaderShown()
        {
            using var context = await SignedIn(server);
            await AddLastWeek(context, "Entry without a server");
            var page = context.Render<Activities>();
            Loaded(page, "Entry without a server");
            // The server now answers 401, as it does once the session has ended.
            context.Services.GetRequiredService<HttpClient>().DefaultRequestHeaders.Authorization = null;

            Choose(page, () => Row(page, "Entry without a server").QuerySelector("td:nth-child(4) div"));

            // The request's failure reaches the renderer, where bunit's waits would only throw it again: wait here.
            Assert.IsType<Refit.ApiException>(await context.Renderer.UnhandledException);
            // Polls up to about five seconds for the loader to go, without a bunit wait.
            for (var i = 0; i < 50 && page.FindAll(".overlay").Count > 0; i++)
                await Task.Delay(100);
            Assert.Empty(page.FindAll(".overlay"));
            Assert.Empty(page.FindAll(".modal"));
        }

        [Fact]
        public async Task AnotherProjectInTheAttachModalOffersItsOwnModules()
        {
            using var context = await SignedIn(server);
            var projects = context.Services.GetRequiredService<IProjectRest>();
            // The project is added for user 1 through the server, and its id is found by its name.
            await projects.AddRemoveProject(new AddProjectDTO { Title = "Mobile project", UserId = 1 });
            var projectId = (await context.Services.GetRequiredService<IFilterRest>().GetUserProjects()).Single(p => p.Name == "Mobile project").Id;
            await projects.AddModule(new AddModuleDTO { ProjectId = projectId, NewModuleName = "Mobile app" });
            try
            {
                await AddLastWeek(context, "Entry on mobile");
                var page = context.Render<Activities>();
                Loaded(page, "Entry on mobile");
                Choose(page, () => Row(page, "Entry on mobile").QuerySelector("td:nth-child(4) div"));
                Choose(page, () => page.FindAll(".modal .select-trigger")[0]);
                Choose(page, ".modal .d-flex.mb-3 tbody tr:contains('Mobile project')");
                Choose(page, () => page.FindAll(".modal .select-trigger")[1]);

                // The module select lists only the new project's module.
                page.WaitForAssertion(() => Assert.Equal(new[] { "Mobile app" }, page.FindAll(".modal .d-flex.mb-3 tbody tr").Select(r => r.TextContent.Trim())));
            }
            finally
            {
                // Removes the added project even if the test fails, so the class's other tests,
                // which share this server, never see it.
                await projects.AddRemoveProject(new AddProjectDTO { ProjectId = projectId });
            }
        }
    }
}
