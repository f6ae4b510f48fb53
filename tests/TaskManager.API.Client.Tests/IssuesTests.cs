/*
 * Drives the Issues page (IssuesNew) and the Inbox page (WaitListRefactored) through bUnit against
 * a StubServer shared by each test class. PresetPage holds the steps both pages need: sign in with
 * element widths answered, create a preset tab, type into boxes outside the task modal, pick a
 * filter option and read the listed row titles. Tests seed tasks, comments, modules or presets
 * into the server's store under its lock before rendering. They then act through the markup and
 * compare rows, counts and recorded JS calls with the store. Most steps sit inside
 * WaitForAssertion because the pages load data asynchronously and redraw, so an element found too
 * early may be replaced.
 */
using AngleSharp.Dom;
using Bunit;
using DocumentFormat.OpenXml.Packaging;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client.Components;
using TaskManager.API.Client.Components.Inputs;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Pages;
using TaskManager.API.Client.Pages.Tasks;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    /// <summary>
    /// Signing in, the browser's part of the preset bar and of the filter dropdowns, and the preset jobs that the
    /// Issues and Inbox pages share.
    /// </summary>
    public static class PresetPage
    {
        public static async Task<BunitContext> SignedIn(StubServer server)
        {
            var context = await server.SignedInContext();
            // Room for every tab in the bar.
            context.JSInterop.Setup<int>("getElementWidth", i => (string)i.Arguments[0] == "tabs-container").SetResult(2000);
            // The setups split on the first argument, so each width call matches exactly one of
            // them; every element other than the tabs container reports 100.
            context.JSInterop.Setup<int>("getElementWidth", i => (string)i.Arguments[0] != "tabs-container").SetResult(100);
            return context;
        }

        /// <summary>
        /// Returns the last element matching the selector whose trimmed text is exactly the given
        /// text; nested elements such as a div inside a div can share that text, and the innermost
        /// comes last in document order. Throws when none matches, which inside WaitForAssertion
        /// means another try.
        /// </summary>
        public static IElement Text<T>(IRenderedComponent<T> page, string selector, string text) where T : IComponent =>
            page.FindAll(selector).Last(e => e.TextContent.Trim() == text);

        /// <summary>
        /// Clicks "+Add view", types the name and clicks "Add", each click retried until its
        /// element is drawn. The final wait on the tab bar makes later steps act on the new preset.
        /// </summary>
        public static void CreatePreset<T>(IRenderedComponent<T> page, string name) where T : IComponent
        {
            page.WaitForAssertion(() => Text(page, "div", "+Add view").Click());
            Type(page, "input", name);
            page.WaitForAssertion(() => Text(page, "button", "Add").Click());
            page.WaitForAssertion(() => Assert.Contains(name, page.Find("#tabs-container").TextContent));
        }

        /// <summary>Types into the box: the inputs take the text as typed and tell their owner on change.</summary>
        // The task modal's view is rendered while hidden; its inputs are not the page's.
        public static void Type<T>(IRenderedComponent<T> page, string selector, string text) where T : IComponent =>
            page.InvokeAsync(() =>
            {
                // The element is looked up again for each event because the first event can
                // re-render and retire the element found for it; GetResult blocks the test until
                // both events ran on the renderer's thread.
                page.FindAll(selector).First(e => e.Closest(".task-modal-content") == null).Input(text);
                page.FindAll(selector).First(e => e.Closest(".task-modal-content") == null).Change(text);
            }).GetAwaiter().GetResult();

        /// <summary>Adds the filter to the selected preset, ticks the option and clicks outside, as the user does.</summary>
        public static void PickFilter<T>(IRenderedComponent<T> page, string filter, string option) where T : class, IComponent
        {
            // Opens the filter list with "+", chooses the filter by its cell text, opens the
            // second ".select-trigger" found and ticks the option cell, each step retried until
            // drawn.
            page.WaitForAssertion(() => Text(page, "button", "+").Click());
            page.WaitForAssertion(() => Text(page, "td", filter).Click());
            page.WaitForAssertion(() => page.FindAll(".select-trigger")[1].Click());
            page.WaitForAssertion(() => Text(page, "table.table-small-p td", option).Click());
            // The browser's script reports the click outside to the open dropdown, then to the filter bar.
            foreach (var select in ((IRenderedComponent<IComponent>)page).FindComponents<CustomInputMultiSelect<IdNameDTO>>())
                page.InvokeAsync(() => select.Instance.HandleOutsideClick()).Wait();
            foreach (var container in ((IRenderedComponent<IComponent>)page).FindComponents<OutsideHandleContainer>())
                page.InvokeAsync(() => container.Instance.InvokeClickOutside()).Wait();
        }

        /// <summary>
        /// Each span inside a task row gives one entry, its trimmed text; the tests compare these
        /// entries with task titles.
        /// </summary>
        public static List<string> Rows<T>(IRenderedComponent<T> page) where T : IComponent =>
            page.FindAll("tr.tr-task span").Select(s => s.TextContent.Trim()).ToList();
    }

    public class IssuesTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public IssuesTests(StubServer server) => this.server = server;

        /// <summary>
        /// Adds a task to project 1 and module 1 with the given state, its id one past the highest
        /// and IdInProject equal to it, under the store's lock because the fixture is shared.
        /// </summary>
        private StubTask AddTask(string title, int stateId)
        {
            lock (server.Store.Lock)
            {
                var task = new StubTask { Id = server.Store.Tasks.Max(t => t.Id) + 1, ProjectId = 1, Title = title, ModuleId = 1, StateId = stateId, TypeId = 1, PriorityId = 4, SubmitterId = 1 };
                task.IdInProject = task.Id;
                server.Store.Tasks.Add(task);
                return task;
            }
        }

        [Fact]
        public async Task PresetFiltersAndSearchDecideTheListedTasks()
        {
            // The States filter on "Testing" below is expected to leave only this task, so no
            // other listed task may share its state id 3.
            AddTask("Filter me when testing", 3);
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<IssuesNew>();
            PresetPage.CreatePreset(page, "Filters");
            page.WaitForAssertion(() => Assert.Contains("Filter me when testing", PresetPage.Rows(page)));

            // "filter me" finds "Filter me when testing", so the search is expected to ignore
            // case.
            PresetPage.Type(page, "input[placeholder=Search]", "filter me");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Filter me when testing" }, PresetPage.Rows(page)));
            PresetPage.Type(page, "input[placeholder=Search]", "");
            // Clearing the box must bring back more than the one row, so the filter step below
            // starts from the full list.
            page.WaitForAssertion(() => Assert.True(PresetPage.Rows(page).Count > 1));

            PresetPage.PickFilter(page, "States", "Testing");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Filter me when testing" }, PresetPage.Rows(page)));
        }

        [Fact]
        public async Task ASubSystemFilterListsTheTasksOfThatSubSystem()
        {
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<IssuesNew>();
            PresetPage.CreatePreset(page, "Sub systems");
            page.WaitForAssertion(() => Assert.Contains("Export issues to Excel", PresetPage.Rows(page)));

            // Before the filter the list includes "Export issues to Excel"; after it only the
            // seeded "Login page shows no error" may remain.
            PresetPage.PickFilter(page, "Sub systems", "Billing");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Login page shows no error" }, PresetPage.Rows(page)));
        }

        [Fact]
        public async Task AStoredPresetKeepsItsModuleNamedEmpty()
        {
            var task = AddTask("Kept in its module", 1);
            lock (server.Store.Lock)
            {
                // The module list keyed by 1, the project the task was added to, gets a new module
                // named "Empty", and the task moves into it.
                task.ModuleId = server.Store.Modules[1].Max(m => m.Id) + 1;
                server.Store.Modules[1].Add(new Module { Id = task.ModuleId, Name = "Empty" });
                var issues = new TaskManager.API.Shared.Filters.IssuesFilterManager();
                // The preset selects that module in the modules filter and marks the filter as
                // shown, then is saved for user 1 before the page opens.
                var preset = issues.CreateBasePreset("Module Empty", new IdNameDTO(1, "Demo project"))
                    .UpdateFilterSelected(issues.Modules, new IdNameDTO(task.ModuleId, "Empty")).SetShowed(issues.Modules);
                server.Store.SavePreset(1, issues, preset);
            }
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<IssuesNew>();
            // No preset is created here, so the page opens on the stored one; the module is new
            // and holds only this task, hence the single row.
            page.WaitForAssertion(() => Assert.Equal(new[] { "Kept in its module" }, PresetPage.Rows(page)));
        }

        [Fact]
        public async Task RenamingAPresetKeepsItsSearch()
        {
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<IssuesNew>();
            PresetPage.CreatePreset(page, "Searched");
            PresetPage.Type(page, "input[placeholder=Search]", "Login page");
            page.WaitForAssertion(() => Assert.Equal(new[] { "Login page shows no error" }, PresetPage.Rows(page)));

            // The image in the tab bar opens the edit form with "Update"; the name is then typed
            // into the first input outside the task modal.
            page.WaitForAssertion(() => page.Find("#tabs-container img").Click());
            PresetPage.Type(page, "input", "Searched again");
            page.WaitForAssertion(() => PresetPage.Text(page, "button", "Update").Click());
            page.WaitForAssertion(() => Assert.Contains("Searched again", page.Find("#tabs-container").TextContent));
            // Rows are awaited again after the rename, so the search text must have survived the
            // update.
            page.WaitForAssertion(() => Assert.Equal(new[] { "Login page shows no error" }, PresetPage.Rows(page)));
        }

        [Fact]
        public async Task LeavingThePageUnregistersItsOutsideClickContainers()
        {
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<IssuesNew>();
            PresetPage.CreatePreset(page, "Leaving");
            // Collects the first argument of each call with the given identifier, sorted, so
            // additions and removals compare regardless of call order.
            object[] Ids(string identifier) => StubServer.Invocations(context).Where(i => i.Identifier == identifier).Select(i => i.Arguments[0]).Order().ToArray();
            Assert.NotEmpty(Ids("outsideClickHandler.addEvent"));

            // Disposing the rendered components must call removeEvent once for each id that
            // addEvent registered.
            await context.DisposeComponentsAsync();

            Assert.Equal(Ids("outsideClickHandler.addEvent"), Ids("outsideClickHandler.removeEvent"));
        }

        [Fact]
        public async Task PresetsAreCreatedRenamedReorderedAndDeleted()
        {
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<IssuesNew>();
            PresetPage.CreatePreset(page, "First");
            PresetPage.CreatePreset(page, "Second");
            // The REST client from the same context reads the presets as the server stores them,
            // not as the page holds them.
            var filters = context.Services.GetRequiredService<IFilterRest>();

            page.WaitForAssertion(() => page.Find("#tabs-container img").Click());
            page.WaitForAssertion(() => PresetPage.Text(page, "button", "Update"));
            PresetPage.Type(page, "input", "Renamed");
            page.WaitForAssertion(() => PresetPage.Text(page, "button", "Update").Click());
            // Result blocks inside the delegate because WaitForAssertion retries a synchronous
            // check.
            page.WaitForAssertion(() => Assert.Contains("Renamed", filters.GetIssuesPresets().Result.Select(p => p.Name)));

            // The dragged tab's data, dropped before the first tab.
            var renamed = (await filters.GetIssuesPresets()).Single(p => p.Name == "Renamed");
            // The drop runs on the renderer's thread; afterwards the stored order must put
            // "Renamed" first.
            await page.InvokeAsync(() => page.FindComponent<PresetsView>().Instance.OnDrop(System.Text.Json.JsonSerializer.Serialize(renamed), 0));
            page.WaitForAssertion(() => Assert.Equal("Renamed", filters.GetIssuesPresets().Result.First().Name));

            // A page opened now lists the stored presets; choosing one lists its tasks.
            using var other = await PresetPage.SignedIn(server);
            // A second signed-in context on the same server shares nothing with the first page but
            // what was stored.
            var reopened = other.Render<IssuesNew>();
            reopened.WaitForAssertion(() => PresetPage.Text(reopened, "#tabs-container div", "First").Click());
            reopened.WaitForAssertion(() => Assert.NotEmpty(PresetPage.Rows(reopened)));

            reopened.WaitForAssertion(() => reopened.Find("#tabs-container img").Click());
            reopened.WaitForAssertion(() => PresetPage.Text(reopened, "button", "Delete").Click());
            // Deleting from the reopened page must remove "First" from the stored presets.
            reopened.WaitForAssertion(() => Assert.DoesNotContain("First", filters.GetIssuesPresets().Result.Select(p => p.Name)));
        }

        [Fact]
        public async Task SelectedTasksAreDeletedAndNothingSelectedDeletesNothing()
        {
            var task = AddTask("Delete me", 1);
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<IssuesNew>();
            PresetPage.CreatePreset(page, "Deleting");
            page.WaitForAssertion(() => Assert.Contains("Delete me", PresetPage.Rows(page)));
            var count = PresetPage.Rows(page).Count;

            // With nothing selected the tool click must leave both the row count and the store's
            // task list unchanged.
            page.WaitForAssertion(() => page.Find(".task_tool").Click());
            page.WaitForAssertion(() => Assert.Equal(count, PresetPage.Rows(page).Count));
            lock (server.Store.Lock)
                Assert.Contains(task, server.Store.Tasks);

            page.WaitForAssertion(() => page.FindAll("tr.tr-task").First(r => r.TextContent.Contains("Delete me")).Click());
            // The indeterminate checkbox shows that a row, but not every row, is selected before
            // the tool is clicked again.
            page.WaitForAssertion(() => Assert.Contains("checkboxIndeterminate", page.Markup));
            page.WaitForAssertion(() => page.Find(".task_tool").Click());
            page.WaitForAssertion(() => Assert.DoesNotContain("Delete me", PresetPage.Rows(page)));
            lock (server.Store.Lock)
                Assert.DoesNotContain(task, server.Store.Tasks);
        }

        [Fact]
        public async Task ExportGivesAWorkbookWithARowATask()
        {
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<IssuesNew>();
            PresetPage.CreatePreset(page, "Export");
            page.WaitForAssertion(() => Assert.NotEmpty(PresetPage.Rows(page)));
            var listed = PresetPage.Rows(page);

            page.WaitForAssertion(() => PresetPage.Text(page, "div", "Export to excel").Click());

            // Exactly one download call must follow the click; a second would fail Single.
            page.WaitForAssertion(() => Assert.Single(context.JSInterop.Invocations, i => i.Identifier == "downloadFromByteArray"));
            var download = StubServer.Invocations(context).Single(i => i.Identifier == "downloadFromByteArray");
            Assert.Equal("tasks.xlsx", download.Arguments[1]);
            // The first argument is the workbook as base64, the second the file name; it is opened
            // read-only from memory.
            using var workbook = SpreadsheetDocument.Open(new MemoryStream(Convert.FromBase64String((string)download.Arguments[0])), false);
            var rows = workbook.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>().ToList();
            // One worksheet row per listed task plus one more row.
            Assert.Equal(listed.Count + 1, rows.Count);
            foreach (var title in listed)
                Assert.Contains(rows, r => r.InnerText.Contains(title));
        }
    }

    public class InboxTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public InboxTests(StubServer server) => this.server = server;

        /// <summary>
        /// Adds a comment by user 1 on the given task that awaits a reply with "1" as recipient,
        /// its id one past the highest, so it counts for Awaited and for the inbox count.
        /// </summary>
        private Comment AwaitReply(int taskId, string text)
        {
            lock (server.Store.Lock)
            {
                var comment = new Comment { Id = server.Store.Comments.Max(c => c.Id) + 1, TaskId = taskId, UserId = 1, UserName = Store.SeedEmail, Text = text, ReplyAwaited = true, Recipients = "1" };
                server.Store.Comments.Add(comment);
                return comment;
            }
        }

        /// <summary>How many comments await the seeded user's reply on tasks that match.</summary>
        private int Awaited(Func<StubTask, bool> match)
        {
            // Counts comments that await a reply, list user 1 as recipient and belong to an
            // existing task that matches. Counting from the store keeps the expected number right
            // whatever other tests added.
            lock (server.Store.Lock)
                return server.Store.Comments.Count(c => c.ReplyAwaited && Store.IsRecipient(c, 1) && server.Store.Tasks.Any(t => t.Id == c.TaskId && match(t)));
        }

        [Fact]
        public async Task ResetRepliesLeaveTheListAndTheCountFollows()
        {
            var comment = AwaitReply(2, "Reset me please");
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<WaitListRefactored>();
            PresetPage.CreatePreset(page, "Waiting");
            // Taken after the preset exists and before the reset, so both the page text and the
            // header are expected to drop by one.
            int awaited = Awaited(_ => true);
            page.WaitForAssertion(() => Assert.Contains($"Matches {awaited} issues", page.Markup));

            // The rows are keyed by comment, the newest last.
            page.WaitForAssertion(() => page.FindAll("tr.tr-task").Last().Click());
            page.WaitForAssertion(() => page.Find("img[src='images/replyCancel.png']").Click());

            page.WaitForAssertion(() => Assert.Contains($"Matches {awaited - 1} issues", page.Markup));
            lock (server.Store.Lock)
                Assert.False(comment.ReplyAwaited);
            // A header rendered in the same context reads the count after the reset, so it must
            // show one fewer too.
            var header = context.Render<TaskManager.API.Client.Components.Headers.DefaultHeader>();
            header.WaitForAssertion(() => Assert.Contains($"({awaited - 1})", header.Find("a[href='/Inbox']").TextContent));
        }

        [Fact]
        public async Task ARowOpensItsTaskInTheModal()
        {
            AwaitReply(3, "Open the task from here");
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<WaitListRefactored>();
            PresetPage.CreatePreset(page, "Opening");

            // Without a browser to measure it the list draws its first row only.
            string row = null;
            // The row text is captured inside the wait, so it comes from a drawn row.
            page.WaitForAssertion(() => row = page.Find("tr.tr-task").TextContent);
            page.InvokeAsync(() => page.Find("tr.tr-task").DoubleClick()).Wait();

            // The modal counts as open once the style of the div with z-index 1010 holds
            // "display:flex".
            page.WaitForAssertion(() => Assert.Contains("display:flex", page.Find("div[style*='z-index:1010']").GetAttribute("style")));
            page.WaitForAssertion(() =>
            {
                var title = page.Find(".task-modal-content h4").TextContent.Trim();
                Assert.NotEmpty(title);
                // The modal's title must be non-empty and appear in the text of the row that was
                // double-clicked.
                Assert.Contains(title, row);
            });
        }

        [Fact]
        public async Task APresetFilterHidesCommentsOfOtherTasks()
        {
            AwaitReply(2, "On the task in progress");
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<WaitListRefactored>();
            PresetPage.CreatePreset(page, "Filtered");
            page.WaitForAssertion(() => Assert.Contains($"Matches {Awaited(_ => true)} issues", page.Markup));

            PresetPage.PickFilter(page, "States", "New");

            // After "New" only comments on tasks with state id 1 are expected, counted from the
            // store.
            page.WaitForAssertion(() => Assert.Contains($"Matches {Awaited(t => t.StateId == 1)} issues", page.Markup));
        }

        [Fact]
        public async Task AListInACommentShowsOneBulletPerItem()
        {
            lock (server.Store.Lock)
            {
                var task = new StubTask { Id = server.Store.Tasks.Max(t => t.Id) + 1, ProjectId = 1, Title = "Listed steps", ModuleId = 1, StateId = 1, TypeId = 1, PriorityId = 4, SubmitterId = 1 };
                task.IdInProject = task.Id;
                server.Store.Tasks.Add(task);
                // The comment is added inside the same lock; C# locks are re-entrant, so
                // AwaitReply's own lock does not block.
                AwaitReply(task.Id, "<ul>\n<li>One</li>\n<li>Two</li>\n</ul>");
            }
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<WaitListRefactored>();
            PresetPage.CreatePreset(page, "Lists");
            // The search leaves this task's comment as the first row, which the check below reads.
            PresetPage.Type(page, "input[placeholder=Search]", "Listed steps");

            // Each li of the comment's HTML list must give one bullet with its own text.
            page.WaitForAssertion(() => Assert.Equal(new[] { "One", "Two" }, page.Find("tr.tr-task").QuerySelectorAll("li").Select(li => li.TextContent.Trim())));
        }

        [Fact]
        public async Task ALinkWithAQuoteInACommentStaysOneLink()
        {
            // The quote must stay inside the href value rather than close it and start another
            // attribute.
            const string link = "http://example.com/a'onclick='alert(1)";
            AwaitReply(1, "See " + link);
            using var context = await PresetPage.SignedIn(server);
            var page = context.Render<WaitListRefactored>();
            PresetPage.CreatePreset(page, "Links");

            // WaitForElement retries until a task row holds an anchor whose href starts with
            // "http".
            var anchor = page.WaitForElement("tr.tr-task a[href^=http]");
            Assert.Equal(link, anchor.GetAttribute("href"));
            Assert.False(anchor.HasAttribute("onclick"));
        }
    }
}
