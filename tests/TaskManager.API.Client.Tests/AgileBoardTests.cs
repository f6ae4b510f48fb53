/*
 * Component tests for the agile board, rendered through App against one shared StubServer. Each
 * test opens a signed-in bUnit context with OpenBoard and drives the page through helpers.
 * Eventually and Act poll until an element exists, then fire the event on the renderer. Drag
 * copies the payload from the localStorage.setItem call made on drag start into the getItem result
 * read on drop. A second context opened on the same server stands in for a reload, so anything it
 * shows must come from the server store. Tests that change that store put it back by dragging back
 * or in finally blocks, because later tests share it.
 */
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    /// <summary>
    /// xUnit builds one StubServer for the whole class and hands the same instance to every test,
    /// so seeded tasks, presets and projects carry over from test to test.
    /// </summary>
    public class AgileBoardTests : IClassFixture<StubServer>
    {
        /// <summary>
        /// Used to open fresh browser contexts and to read or edit the stub's Store directly under
        /// its lock.
        /// </summary>
        private readonly StubServer server;

        /// <summary>
        /// xUnit injects the class fixture here.
        /// </summary>
        public AgileBoardTests(StubServer server) => this.server = server;

        /// <summary>A signed-in browser on the board: the token where the login page keeps it, the tabs measured wide enough.</summary>
        private async Task<(BunitContext, IRenderedComponent<App>)> OpenBoard()
        {
            // The caller owns the returned context and must dispose it, which every test does with
            // await using.
            var context = await server.SignedInContext();
            context.JSInterop.Setup<int>("getElementWidth", "tabs-container").SetResult(5000);
            // The predicate matches any tab element id beginning with "tab-item-", so every tab
            // answers 100 whatever its index.
            context.JSInterop.Setup<int>("getElementWidth", i => ((string)i.Arguments[0]).StartsWith("tab-item-")).SetResult(100);
            // Navigation is set to the root before App renders, so the router starts on the board
            // page.
            context.Services.GetRequiredService<NavigationManager>().NavigateTo("/");
            var app = context.Render<App>();
            // Waits until the select triggers appear, meaning the filters have loaded, before any
            // test inspects the board.
            app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll(".select-trigger")));
            return (context, app);
        }

        /// <summary>What find answers once the renderer has caught up with the last event.</summary>
        private static T Eventually<T>(IRenderedComponent<App> app, Func<T> find)
        {
            T found = default;
            // The assignment runs inside the retried assertion, so find is re-run after each
            // render until it returns non-null. That last value is returned. If it stays null,
            // WaitForAssertion fails the test when it times out.
            app.WaitForAssertion(() => Assert.NotNull(found = find()));
            return found;
        }

        /// <summary>
        /// Matches both state columns and the backlog by the first header span's trimmed text, so
        /// "Backlog" works as a column name too.
        /// </summary>
        private static IElement Column(IRenderedComponent<App> app, string name) =>
            Eventually(app, () => app.FindAll(".card-state, .card-backlog").SingleOrDefault(c => c.QuerySelector(".state-header span").TextContent.Trim() == name));

        /// <summary>
        /// Reads the tab labels in DOM order. Tests compare whole snapshots or check the first
        /// entry after a reorder.
        /// </summary>
        private static string[] Tabs(IRenderedComponent<App> app) =>
            app.FindAll("#tabs-container [draggable]").Select(t => t.TextContent.Trim()).ToArray();

        /// <summary>
        /// Returns null while no matching popup exists. Popups stay in the DOM when closed, so
        /// tests check their style attribute for "display: flex" or "display: none" to tell open
        /// from closed.
        /// </summary>
        private static IElement PopupNow(IRenderedComponent<App> app, string title) =>
            app.FindAll(".popup_container").FirstOrDefault(p => p.QuerySelector("h3")?.TextContent.Contains(title) == true);

        private static IElement Popup(IRenderedComponent<App> app, string title) => Eventually(app, () => PopupNow(app, title));

        /// <summary>Finds the element once it is there and fires the event on the renderer, so no render comes in between.</summary>
        private static void Act(IRenderedComponent<App> app, Func<IElement> find, Action<IElement> act)
        {
            // The first lookup only waits. find runs again inside InvokeAsync so the event lands
            // on the element as it is now, not on one a later render replaced. Wait blocks until
            // the handler finishes.
            Eventually(app, find);
            app.InvokeAsync(() => act(find())).Wait();
        }

        private static bool StoresDragData(JSRuntimeInvocation i) => i.Identifier == "localStorage.setItem" && (string)i.Arguments[0] == "DragAndDropData";

        /// <summary>Drags as the browser does: the dragged item stores its data, the drop target reads it back.</summary>
        private static void Drag(BunitContext context, IRenderedComponent<App> app, Func<IElement> item, Func<IElement> target)
        {
            // Counts earlier setItem calls so that Skip(before) picks this drag's payload. With
            // two earlier drags, before is 2 and the third call is read.
            var before = StubServer.Invocations(context).Count(StoresDragData);
            Act(app, item, e => e.DragStart());
            // Yields null until the drag-start handler has written its payload, so Eventually
            // keeps waiting for it.
            var data = Eventually(app, () => context.JSInterop.Invocations.Where(StoresDragData).Skip(before).FirstOrDefault().Arguments?[1]);
            // The payload is echoed back as the getItem result, so the drop handler reads exactly
            // what the drag handler stored. Each drag sets it afresh.
            context.JSInterop.Setup<string>("localStorage.getItem", "DragAndDropData").SetResult((string)data);
            Act(app, target, e => e.Drop());
        }

        /// <summary>
        /// Cards are draggable elements with class mb-2, matched by a title substring. The target
        /// is the column with that header.
        /// </summary>
        private static void DragCard(BunitContext context, IRenderedComponent<App> app, string title, string column) =>
            Drag(context, app, () => app.FindAll("[draggable].mb-2").SingleOrDefault(c => c.TextContent.Contains(title)), () => Column(app, column));

        [Fact]
        public async Task BoardShowsThePresetsTasksByStateAndTheBacklog()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;

            Assert.Contains("Sprint 1 board", Tabs(app));
            Assert.Equal(new[] { "Demo project", "Sprint 1" }, app.FindAll(".select-trigger").Take(2).Select(t => t.TextContent.Trim()));
            Assert.Equal(new[] { "New", "In progress", "Testing", "Fixed", "Final testing", "Closed" },
                app.FindAll(".card-state .state-header span:first-child").Select(s => s.TextContent.Trim()));
            // Waits here because column contents arrive after the headers. The following check can
            // then read the settled DOM directly.
            app.WaitForAssertion(() => Assert.Contains("Login page shows no error", Column(app, "New").TextContent));
            Assert.Contains("Export issues to Excel", Column(app, "In progress").TextContent);
            Assert.DoesNotContain("Plan the next release", app.Markup);

            Act(app, () => app.FindAll(".task_tool").FirstOrDefault(), e => e.Click());

            app.WaitForAssertion(() => Assert.Contains("Plan the next release", Column(app, "Backlog").TextContent));
        }

        [Fact]
        public async Task PresetIsCreatedRenamedGivenASprintReorderedAndDeletedAndKeptOnReload()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;
            // The sprint is added through the client REST service, not the UI, so the sprint
            // select will offer it once the preset exists.
            await context.Services.GetRequiredService<IProjectRest>().AddSprint(new AddSprintDTO { ProjectId = 1, SprintName = "Preset sprint", Start = new DateTime(2020, 1, 1), End = new DateTime(2020, 1, 14) });

            CreatePreset(app, "My board");
            app.WaitForAssertion(() => Assert.Contains("My board", Tabs(app)));

            // The first img.pl-2 in the tab bar opens the "Update view" popup, which renames or
            // deletes the preset.
            Act(app, () => app.FindAll("#tabs-container img.pl-2").FirstOrDefault(), e => e.Click());
            Act(app, () => PopupNow(app, "Update view")?.QuerySelector("input"), e => e.Input("My sprint board"));
            Act(app, () => PopupNow(app, "Update view")?.QuerySelectorAll("button").FirstOrDefault(b => b.TextContent.Trim() == "Update"), e => e.Click());
            app.WaitForAssertion(() => Assert.Contains("My sprint board", Tabs(app)));

            // Index 1 is the sprint select. Opening it lists sprints as td cells to click.
            Act(app, () => app.FindAll(".select-trigger")[1], e => e.Click());
            Act(app, () => app.FindAll("td").FirstOrDefault(td => td.TextContent.Trim() == "Preset sprint"), e => e.Click());
            app.WaitForAssertion(() => Assert.Equal("Preset sprint", app.FindAll(".select-trigger")[1].TextContent.Trim()));
            // Several buttons read "Save"; the inline style containing "30px" singles out the one
            // that stores the filter in the preset.
            Act(app, () => app.FindAll("button").SingleOrDefault(b => b.TextContent.Trim() == "Save" && b.GetAttribute("style")?.Contains("30px") == true), e => e.Click());

            Act(app, () => app.FindAll("#tabs-container [draggable] div").FirstOrDefault(t => t.TextContent.Trim() == "Sprint 1 board"), e => e.Click());
            app.WaitForAssertion(() => Assert.Equal("Sprint 1", app.FindAll(".select-trigger")[1].TextContent.Trim()));
            // Dropping the tab on the tab bar's first direct child moves it to the front.
            Drag(context, app, () => app.FindAll("#tabs-container [draggable]").SingleOrDefault(t => t.TextContent.Trim() == "My sprint board"),
                () => app.FindAll("#tabs-container > div").First());
            app.WaitForAssertion(() => Assert.Equal("My sprint board", Tabs(app).First()));

            // A fresh context reads everything from the server, so tab order, names and filters
            // seen here were persisted, not just held in the first page's state.
            var (reloaded, again) = await OpenBoard();
            await using (reloaded)
            {
                Assert.Equal("My sprint board", Tabs(again).First());
                Assert.Contains("Sprint 1 board", Tabs(again));
                // The preset used last comes selected; the other keeps the sprint chosen in its filter.
                Assert.Equal("Sprint 1", again.FindAll(".select-trigger")[1].TextContent.Trim());
                Act(again, () => again.FindAll("#tabs-container [draggable] div").FirstOrDefault(t => t.TextContent.Trim() == "My sprint board"), e => e.Click());
                again.WaitForAssertion(() => Assert.Equal("Preset sprint", again.FindAll(".select-trigger")[1].TextContent.Trim()));

                // Deletes through the same popup. The third context below confirms the deletion
                // reached the server.
                Act(again, () => again.FindAll("#tabs-container img.pl-2").FirstOrDefault(), e => e.Click());
                Act(again, () => PopupNow(again, "Update view")?.QuerySelectorAll("button").FirstOrDefault(b => b.TextContent.Trim() == "Delete"), e => e.Click());
                again.WaitForAssertion(() => Assert.DoesNotContain("My sprint board", Tabs(again)));
            }

            var (last, board) = await OpenBoard();
            await using (last)
                Assert.DoesNotContain("My sprint board", Tabs(board));
        }

        private static void CreatePreset(IRenderedComponent<App> app, string name)
        {
            // Ancestor divs holding only this text have the same trimmed text, so the ml-3 class
            // narrows the match to one element for SingleOrDefault.
            Act(app, () => app.FindAll("div").SingleOrDefault(d => d.TextContent.Trim() == "+Add view" && d.ClassList.Contains("ml-3")), e => e.Click());
            Act(app, () => PopupNow(app, "Create new view")?.QuerySelector("input"), e => e.Input(name));
            Act(app, () => PopupNow(app, "Create new view")?.QuerySelector("button"), e => e.Click());
        }

        [Fact]
        public async Task ANewPresetsProjectChangeOffersThatProjectsSprints()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;
            var projects = context.Services.GetRequiredService<IProjectRest>();
            // The project and sprint are made through REST for user 1, and the id is looked up by
            // name because AddRemoveProject returns nothing used here.
            await projects.AddRemoveProject(new AddProjectDTO { Title = "Other project", UserId = 1 });
            var projectId = (await context.Services.GetRequiredService<IFilterRest>().GetUserProjects()).Single(p => p.Name == "Other project").Id;
            await projects.AddSprint(new AddSprintDTO { ProjectId = projectId, SprintName = "Other sprint", Start = new DateTime(2020, 1, 1), End = new DateTime(2020, 1, 14) });

            try
            {
                CreatePreset(app, "Switching board");
                app.WaitForAssertion(() => Assert.Contains("Switching board", Tabs(app)));
                Act(app, () => app.FindAll(".select-trigger")[1], e => e.Click());
                Act(app, () => app.FindAll(".select-trigger")[0], e => e.Click());
                Act(app, () => app.FindAll("td").FirstOrDefault(td => td.TextContent.Trim() == "Other project"), e => e.Click());

                app.WaitForAssertion(() => Assert.Equal("Other sprint", app.FindAll(".select-trigger")[1].TextContent.Trim()));
            }
            finally
            {
                // Cleanup runs even on failure. It deletes every preset with this name and removes
                // the project by passing only ProjectId, so later tests sharing the fixture see
                // neither.
                var filters = context.Services.GetRequiredService<IFilterRest>();
                foreach (var preset in (await filters.GetAgilePresets()).Where(p => p.Name == "Switching board"))
                    await filters.DeletePreset(preset.Id.Value);
                await projects.AddRemoveProject(new AddProjectDTO { ProjectId = projectId });
            }
        }

        [Fact]
        public async Task NoPresetIsMadeWhenTheFirstProjectHasNoSprint()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;
            var tabs = Tabs(app);
            var projects = context.Services.GetRequiredService<IProjectRest>();
            await projects.AddRemoveProject(new AddProjectDTO { Title = "Sprintless project", UserId = 1 });
            var projectId = (await context.Services.GetRequiredService<IFilterRest>().GetUserProjects()).Single(p => p.Name == "Sprintless project").Id;
            StubMember member;
            // User 1's membership in project 1 is taken out of the store under its lock, leaving
            // the sprintless project for the new preset.
            lock (server.Store.Lock)
            {
                member = server.Store.Members.Single(m => m.ProjectId == 1 && m.UserId == 1);
                server.Store.Members.Remove(member);
            }
            try
            {
                CreatePreset(app, "Sprintless board");

                // Waits until no overlay remains, then expects the tab list unchanged from the
                // snapshot taken before.
                app.WaitForAssertion(() => Assert.Empty(app.FindAll(".overlay")));
                Assert.Equal(tabs, Tabs(app));
            }
            finally
            {
                // The membership goes back in a finally block, so a failed assertion does not hide
                // project 1 from later tests.
                lock (server.Store.Lock)
                    server.Store.Members.Add(member);
                await projects.AddRemoveProject(new AddProjectDTO { ProjectId = projectId });
            }
        }

        [Fact]
        public async Task PresetNeedsAName()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;
            var tabs = Tabs(app);

            Act(app, () => app.FindAll("div").SingleOrDefault(d => d.TextContent.Trim() == "+Add view" && d.ClassList.Contains("ml-3")), e => e.Click());
            // Creating with the name field left empty must mark the input invalid, keep the popup
            // open and add no tab.
            Act(app, () => PopupNow(app, "Create new view")?.QuerySelector("button"), e => e.Click());

            app.WaitForAssertion(() => Assert.NotNull(Popup(app, "Create new view").QuerySelector("input.invalid")));
            Assert.Contains("display: flex", Popup(app, "Create new view").GetAttribute("style"));
            Assert.Equal(tabs, Tabs(app));
        }

        [Fact]
        public async Task DraggingCardsChangesTheirStateAndMovesThemBetweenSprintAndBacklog()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;
            // The backlog is shown first so it exists as a drop target and as the source of "Plan
            // the next release".
            Act(app, () => app.FindAll(".task_tool").FirstOrDefault(), e => e.Click());

            DragCard(context, app, "Export issues to Excel", "Testing");
            app.WaitForAssertion(() => Assert.Contains("Export issues to Excel", Column(app, "Testing").TextContent));
            DragCard(context, app, "Plan the next release", "In progress");
            app.WaitForAssertion(() => Assert.Contains("Plan the next release", Column(app, "In progress").TextContent));
            DragCard(context, app, "Export issues to Excel", "Backlog");
            app.WaitForAssertion(() => Assert.Contains("Export issues to Excel", Column(app, "Backlog").TextContent));

            // The reloaded context must show the moves, proving each drop was saved. The restoring
            // drags below then run in the first context.
            var (reloaded, again) = await OpenBoard();
            await using (reloaded)
            {
                Act(again, () => again.FindAll(".task_tool").FirstOrDefault(), e => e.Click());
                again.WaitForAssertion(() => Assert.Contains("Plan the next release", Column(again, "In progress").TextContent));
                Assert.Contains("Export issues to Excel", Column(again, "Backlog").TextContent);
            }

            // Back where the seed has them.
            DragCard(context, app, "Export issues to Excel", "In progress");
            DragCard(context, app, "Plan the next release", "Backlog");
            app.WaitForAssertion(() => Assert.Contains("Plan the next release", Column(app, "Backlog").TextContent));
            app.WaitForAssertion(() => Assert.Contains("Export issues to Excel", Column(app, "In progress").TextContent));
        }

        [Fact]
        public async Task DroppingSomethingThatIsNoCardLeavesTheColumnUnmarked()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;

            // DragEnter alone marks the column. The drop that follows comes without any drag
            // start, and the mark must still be cleared.
            Act(app, () => Column(app, "Testing"), e => e.DragEnter());
            app.WaitForAssertion(() => Assert.Contains("drag-enter", Column(app, "Testing").ClassName));
            Act(app, () => Column(app, "Testing"), e => e.Drop());

            app.WaitForAssertion(() => Assert.DoesNotContain("drag-enter", Column(app, "Testing").ClassName));
        }

        [Fact]
        public async Task NewSprintTakesTheUnresolvedTasksIsEditedAndHandsThemBack()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;

            Act(app, () => app.FindAll("button").SingleOrDefault(b => b.TextContent == "New Sprint"), e => e.Click());
            // Each field is set through change events. The sprint runs from 5 to 19 January 2031,
            // and the checkbox asks for unfinished tasks to be carried into it.
            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelector("input.form-control"), e => e.Change("Sprint carried"));
            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelectorAll("input[type=date]")[0], e => e.Change("2031-01-05"));
            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelectorAll("input[type=date]")[1], e => e.Change("2031-01-19"));
            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelector("input[type=checkbox]"), e => e.Change(true));
            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelector("form"), e => e.Submit());

            // The new sprint becomes the selected filter, and the seeded task in New shows up
            // under it, so it was carried over. The popup is then hidden by style, not removed.
            app.WaitForAssertion(() => Assert.Equal("Sprint carried", app.FindAll(".select-trigger")[1].TextContent.Trim()));
            app.WaitForAssertion(() => Assert.Contains("Login page shows no error", Column(app, "New").TextContent));
            app.WaitForAssertion(() => Assert.Contains("display: none", Popup(app, "Create new sprint").GetAttribute("style")));

            // The edit popup must come prefilled with the name and end date just entered. Only the
            // name is changed.
            Act(app, () => app.FindAll("button").SingleOrDefault(b => b.TextContent == "Edit"), e => e.Click());
            app.WaitForAssertion(() => Assert.Equal("Sprint carried", Popup(app, "Edit sprint").QuerySelector("input.form-control").GetAttribute("value")));
            Assert.Equal("2031-01-19", Popup(app, "Edit sprint").QuerySelectorAll("input[type=date]")[1].GetAttribute("value"));
            Act(app, () => PopupNow(app, "Edit sprint")?.QuerySelector("input.form-control"), e => e.Change("Sprint carried over"));
            Act(app, () => PopupNow(app, "Edit sprint")?.QuerySelector("form"), e => e.Submit());
            app.WaitForAssertion(() => Assert.Contains("display: none", Popup(app, "Edit sprint").GetAttribute("style")));

            // Clicking the transfer input lists the target sprints, including the renamed one.
            // Choosing Sprint 1 and saving moves the tasks back and switches the filter to Sprint
            // 1.
            Act(app, () => app.FindAll("button").SingleOrDefault(b => b.TextContent == "Transfer"), e => e.Click());
            Act(app, () => PopupNow(app, "Transfer tasks")?.QuerySelector("input"), e => e.Click());
            app.WaitForAssertion(() => Assert.Contains("Sprint carried over", Popup(app, "Transfer tasks").QuerySelectorAll("td").Select(td => td.TextContent.Trim())));
            Act(app, () => PopupNow(app, "Transfer tasks")?.QuerySelectorAll("td").FirstOrDefault(td => td.TextContent.Trim() == "Sprint 1"), e => e.Click());
            Act(app, () => PopupNow(app, "Transfer tasks")?.QuerySelectorAll("button").FirstOrDefault(b => b.TextContent.Trim() == "Save"), e => e.Click());

            app.WaitForAssertion(() => Assert.Equal("Sprint 1", app.FindAll(".select-trigger")[1].TextContent.Trim()));
            app.WaitForAssertion(() => Assert.Contains("Login page shows no error", Column(app, "New").TextContent));
            app.WaitForAssertion(() => Assert.Contains("display: none", Popup(app, "Transfer tasks").GetAttribute("style")));
        }

        [Fact]
        public async Task SprintEndingBeforeItStartsShowsWhy()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;
            Act(app, () => app.FindAll("button").SingleOrDefault(b => b.TextContent == "New Sprint"), e => e.Click());

            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelector("input.form-control"), e => e.Change("Backwards"));
            // The end date, 1 February, falls before the start, 10 February. An "Error" popup
            // explains this while the create popup stays open.
            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelectorAll("input[type=date]")[0], e => e.Change("2031-02-10"));
            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelectorAll("input[type=date]")[1], e => e.Change("2031-02-01"));
            Act(app, () => PopupNow(app, "Create new sprint")?.QuerySelector("form"), e => e.Submit());
            app.WaitForAssertion(() => Assert.Contains("The sprint cannot end before it starts.", Popup(app, "Error").TextContent));

            Assert.Contains("display: flex", Popup(app, "Create new sprint").GetAttribute("style"));
            // The server's sprint list for project 1 must not contain the rejected sprint, so the
            // failed submit saved nothing.
            var sprints = await context.Services.GetRequiredService<IFilterRest>().GetAgileSprints(new IDS(1));
            Assert.DoesNotContain(sprints, s => s.Name == "Backwards");
        }

        [Fact]
        public async Task TransferNeedsATargetSprint()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;

            Act(app, () => app.FindAll("button").SingleOrDefault(b => b.TextContent == "Transfer"), e => e.Click());
            // Saving with no target sprint chosen must mark the input invalid and keep the popup
            // open.
            Act(app, () => PopupNow(app, "Transfer tasks")?.QuerySelectorAll("button").FirstOrDefault(b => b.TextContent.Trim() == "Save"), e => e.Click());

            app.WaitForAssertion(() => Assert.NotNull(Popup(app, "Transfer tasks").QuerySelector("input.invalid")));
            Assert.Contains("display: flex", Popup(app, "Transfer tasks").GetAttribute("style"));
        }

        /// <summary>
        /// The task view modal is found by its inline z-index. It counts as open only while its
        /// style holds "display:flex", written without a space, so this returns null once the modal
        /// is closed.
        /// </summary>
        private static IElement ModalNow(IRenderedComponent<App> app) =>
            app.FindAll("div[style*='z-index:1010']").FirstOrDefault(m => m.GetAttribute("style").Contains("display:flex"));

        // A property of the task view: opens its select and clicks the option.
        private static void Pick(IRenderedComponent<App> app, string label, string option)
        {
            // Cell is a local function re-run on every lookup, because each render replaces the
            // table. The first row whose label cell starts with the label wins, and its second
            // cell holds the control.
            IElement Cell() => app.FindAll("table.properties-table tr").FirstOrDefault(tr => tr.QuerySelector("td").TextContent.Trim().StartsWith(label))?.QuerySelectorAll("td")[1];
            // Clicking the single input or multi-select opens its option list. The option is then
            // found by its exact trimmed text among .element items.
            Act(app, () => Cell()?.QuerySelector("input, .property-input-multi"), e => e.Click());
            Act(app, () => Cell()?.QuerySelectorAll(".element").FirstOrDefault(e => e.TextContent.Trim() == option), e => e.Click());
        }

        private static void OpenCard(IRenderedComponent<App> app, string title) =>
            Act(app, () => app.FindAll("[draggable].mb-2").SingleOrDefault(c => c.TextContent.Contains(title))?.QuerySelector("div"), e => e.DoubleClick());

        [Fact]
        public async Task TaskCreatedFromAColumnIsOpenedFromItsCardRenamedAndDeleted()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;

            // The plus icon in the Testing column opens an empty task modal, and the task it
            // creates is expected in that column.
            Act(app, () => Column(app, "Testing").QuerySelector(".fa-plus"), e => e.Click());
            Act(app, () => ModalNow(app)?.QuerySelector("textarea.ring-input"), e => e.Change("Made on the board"));
            // Sets five properties in turn before applying.
            foreach (var (label, option) in new[] { ("Module", "Frontend"), ("Type", "Feature"), ("Department", "Sales"), ("Customer Deps", "Accounting"), ("Sprint", "Sprint 1") })
                Pick(app, label, option);
            Act(app, () => ModalNow(app)?.QuerySelectorAll("button").FirstOrDefault(b => b.TextContent.Trim() == "Apply & Close"), e => e.Click());
            app.WaitForAssertion(() => Assert.Contains("Made on the board", Column(app, "Testing").TextContent));
            app.WaitForAssertion(() => Assert.Null(ModalNow(app)));

            OpenCard(app, "Made on the board");
            app.WaitForAssertion(() => Assert.Contains("Made on the board", ModalNow(app)?.QuerySelector("h4")?.TextContent));
            // The edit and delete toolbar buttons are told apart by their image source through
            // :has.
            Act(app, () => ModalNow(app)?.QuerySelector(".tooltip-container:has(img[src='images/edit-toolbar.png'])"), e => e.Click());
            Act(app, () => ModalNow(app)?.QuerySelector("textarea.ring-input"), e => e.Change("Renamed on the board"));
            Act(app, () => ModalNow(app)?.QuerySelectorAll("button").FirstOrDefault(b => b.TextContent.Trim() == "Apply & Close"), e => e.Click());
            app.WaitForAssertion(() => Assert.Contains("Renamed on the board", Column(app, "Testing").TextContent));

            OpenCard(app, "Renamed on the board");
            Act(app, () => ModalNow(app)?.QuerySelector(".tooltip-container:has(img[src='images/delete-toolbar.png'])"), e => e.Click());
            // Delete asks for confirmation, given by a div.btn labelled Delete inside the modal.
            Act(app, () => ModalNow(app)?.QuerySelectorAll("div.btn").FirstOrDefault(b => b.TextContent.Trim() == "Delete"), e => e.Click());
            app.WaitForAssertion(() => Assert.DoesNotContain("Renamed on the board", Column(app, "Testing").TextContent));
            // Both titles end in "on the board", so this store check proves neither the created
            // nor the renamed task survives.
            lock (server.Store.Lock)
                Assert.DoesNotContain(server.Store.Tasks, t => t.Title.EndsWith("on the board"));
        }

        [Fact]
        public async Task BoardFollowsAMoveMadeInAnotherBrowser()
        {
            var (context, app) = await OpenBoard();
            await using var _ = context;
            // Two contexts on the same server act as two browsers. Only the second one drags.
            var (other, otherApp) = await OpenBoard();
            await using var __ = other;
            app.WaitForAssertion(() => Assert.Contains("Login page shows no error", Column(app, "New").TextContent));

            DragCard(other, otherApp, "Login page shows no error", "Fixed");

            // The first board is never touched after the drag, so this passes only if it picks up
            // the other browser's move by itself.
            app.WaitForAssertion(() => Assert.Contains("Login page shows no error", Column(app, "Fixed").TextContent));
            Assert.DoesNotContain("Login page shows no error", Column(app, "New").TextContent);

            // Moves the card back to New, where later tests expect the seeded task.
            DragCard(other, otherApp, "Login page shows no error", "New");
            app.WaitForAssertion(() => Assert.Contains("Login page shows no error", Column(app, "New").TextContent));
        }
    }
}
