using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using TaskManager.API.Client.Components;
using TaskManager.API.Client.Components.DragAndDrop;
using TaskManager.API.Client.Components.ParticialView;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.PopUPs;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    /// <summary>
    /// One StubServer, and so one Store, is shared by every test in this class, so whatever one
    /// test writes stays visible to the tests after it.
    /// </summary>
    public class TaskTests : IClassFixture<StubServer>
    {
        /// <summary>
        /// A one-insert Quill delta that SignedIn returns for every getQuillContent call, so a
        /// saved task's Description can be compared with this exact string.
        /// </summary>
        private const string Delta = "{\"ops\":[{\"insert\":\"Steps to reproduce.\\n\"}]}";
        private readonly StubServer server;

        public TaskTests(StubServer server) => this.server = server;

        /// <summary>
        /// The getQuillContent stub's predicate accepts any arguments, so each read of the editor's
        /// content yields Delta.
        /// </summary>
        private async Task<BunitContext> SignedIn()
        {
            var context = await server.SignedInContext();
            context.JSInterop.Setup<string>("getQuillContent", _ => true).SetResult(Delta);
            return context;
        }

        // A task of the demo project that only this test uses.
        private StubTask NewTask(string title, Action<StubTask> set = null)
        {
            var store = server.Store;
            lock (store.Lock)
            {
                // IdInProject is one past the highest in project 1: with tasks numbered 1 to 7
                // there, the new one gets 8. Max throws if project 1 has no tasks, so the demo
                // data must hold at least one.
                var task = new StubTask { Id = store.NextTaskId(), ProjectId = 1, IdInProject = store.Tasks.Where(t => t.ProjectId == 1).Max(t => t.IdInProject) + 1, Title = title,
                    ModuleId = 2, StateId = 1, TypeId = 1, PriorityId = 4, SubmitterId = 1, DepartmentId = 1, CustomerDepartmentIds = { 1 } };
                set?.Invoke(task);
                store.Tasks.Add(task);
                return task;
            }
        }

        /// <summary>
        /// Opens the task the way a page does and returns only once its title has rendered, since
        /// the task loads asynchronously.
        /// </summary>
        private static async Task<IRenderedComponent<ParticialViewTask>> Open(BunitContext context, StubTask task, Action<ComponentParameterCollectionBuilder<ParticialViewTask>> parameters = null)
        {
            var view = context.Render<ParticialViewTask>(parameters);
            // OpenTask runs through InvokeAsync so that the component's state changes happen on
            // the renderer's dispatcher.
            await view.InvokeAsync(() => view.Instance.OpenTask(task.IdInProject, task.ProjectId));
            view.WaitForAssertion(() => Assert.Contains(task.Title, view.Markup));
            return view;
        }

        /// <summary>
        /// Finds the first properties-table row whose label cell starts with the given text and
        /// returns its value cell; because the match is on a prefix, the first row in document
        /// order wins.
        /// </summary>
        private static IElement Row(IRenderedComponent<ParticialViewTask> view, string label) =>
            view.FindAll("table.properties-table tr").First(tr => tr.QuerySelector("td").TextContent.Trim().StartsWith(label)).QuerySelectorAll("td")[1];

        // Opens a property select (its options load from the stand-in) and clicks an option.
        private static void Pick(IRenderedComponent<ParticialViewTask> view, string label, string option) => Pick(view, () => Row(view, label), option);

        /// <summary>
        /// The cell comes as a function and is looked up again on every retry, since a re-render
        /// replaces the elements and a cell stored earlier would go stale.
        /// </summary>
        private static void Pick(IRenderedComponent<ParticialViewTask> view, Func<IElement> cell, string option)
        {
            cell().QuerySelector("input, .property-input-multi").Click();
            // The options arrive only after the click loads them, so the lookup is retried until
            // an .element with exactly this trimmed text exists, and then it is clicked.
            view.WaitForAssertion(() => cell().QuerySelectorAll(".element").First(e => e.TextContent.Trim() == option).Click());
        }

        /// <summary>
        /// Toolbar tools carry no text, so each is found by the image file in its tooltip
        /// container.
        /// </summary>
        private static void ClickTool(IRenderedComponent<ParticialViewTask> view, string image) =>
            view.Find($".tooltip-container:has(img[src='images/{image}'])").Click();

        /// <summary>
        /// Returns null when the task is gone, which the delete test relies on.
        /// </summary>
        private StubTask Stored(int taskId)
        {
            lock (server.Store.Lock)
                return server.Store.FindTask(taskId);
        }

        [Fact]
        public async Task CreateTaskValidatesThenSavesItsProperties()
        {
            using var context = await SignedIn();
            FullTaskVM saved = null;
            // OnSaveAction hands over the saved view model, whose Id then locates the new task in
            // the Store.
            var view = context.Render<ParticialViewTask>(p => p.Add(v => v.OnSaveAction, t => saved = t));
            await view.InvokeAsync(() => view.Instance.CreateTask(1));
            // The count is taken before the first Apply, so the test can show that a failed
            // validation stores nothing.
            int count = server.Store.Tasks.Count;

            // Apply with an empty form must show the title and module validation messages instead
            // of saving.
            view.Find("button:contains('Apply')").Click();
            view.WaitForAssertion(() => Assert.Contains("Title required", view.Markup));
            Assert.Contains("The Module field is required", view.Markup);
            Assert.Equal(count, server.Store.Tasks.Count);

            view.Find("textarea.ring-input").Change("Add a dark theme");
            Pick(view, "Module", "Frontend");
            Pick(view, "Type", "Feature");
            Pick(view, "Fixer", "Dana Developer");
            Pick(view, "Department", "Sales");
            Pick(view, "Customer Deps", "Accounting");
            view.Find("button:contains('Apply')").Click();

            view.WaitForAssertion(() => Assert.NotNull(saved));
            var task = Stored(saved.Id);
            // Module "Frontend" is stored as 2, type "Feature" as 2 and department "Sales" as 2;
            // priority was never picked, so 4 is the form's default.
            Assert.Equal(("Add a dark theme", 2, 2, 4, 2), (task.Title, task.ModuleId, task.TypeId, task.PriorityId, task.DepartmentId));
            Assert.Equal(Delta, task.Description);
            Assert.Equal("Dana Developer", server.Store.UserName(task.FixerId));
            Assert.Empty(view.FindAll(".validation-message"));
        }

        [Fact]
        public async Task TaskModalOpensTheTaskAndApplyAndCloseHidesIt()
        {
            var task = NewTask("Open me in a modal");
            using var context = await SignedIn();
            FullTaskVM closed = null;
            var modal = context.Render<TaskModal>(p => p.Add(m => m.OnSaveAndCloseAction, t => closed = t));
            // Until OpenModal runs, the modal's overlay (the div with z-index 1010) carries
            // display:none.
            Assert.Contains("display:none", modal.Find("div[style*='z-index:1010']").GetAttribute("style"));

            await modal.InvokeAsync(() => modal.Instance.OpenModal(task.IdInProject, task.ProjectId));
            modal.WaitForAssertion(() => Assert.Contains("Open me in a modal", modal.Markup));
            Assert.Contains("display:flex", modal.Find("div[style*='z-index:1010']").GetAttribute("style"));

            // Apply & Close must both hide the overlay again and pass the task to
            // OnSaveAndCloseAction.
            modal.Find("button:contains('Apply & Close')").Click();
            modal.WaitForAssertion(() => Assert.Contains("display:none", modal.Find("div[style*='z-index:1010']").GetAttribute("style")));
            Assert.Equal(task.Id, closed.Id);
        }

        [Fact]
        public async Task EditedPropertiesAndDescriptionAreStored()
        {
            var task = NewTask("Export to CSV");
            using var context = await SignedIn();
            var view = await Open(context, task);

            // The edit tool is clicked before the title textarea is changed.
            ClickTool(view, "edit-toolbar.png");
            view.Find("textarea.ring-input").Change("Export to CSV and Excel");
            Pick(view, "Tester", "Dana Developer");
            Pick(view, "Found in version", "1.1");
            Pick(view, "Subsystems", "Billing");
            view.Find("button:contains('Apply')").Click();

            // The test waits on the stored title, then checks the other fields on the test's own
            // task object, which is the instance NewTask put in the Store.
            view.WaitForAssertion(() => Assert.Equal("Export to CSV and Excel", Stored(task.Id).Title));
            Assert.Equal(Delta, task.Description);
            // The version option "1.1" is stored as FoundInVersionId 2.
            Assert.Equal(2, task.FoundInVersionId);
            Assert.Equal(new List<int> { 1 }, task.SubsystemIds);
            Assert.Equal("Dana Developer", server.Store.UserName(task.TesterId));
        }

        [Fact]
        public async Task StateChangesAndApprovalIsGivenAndCancelled()
        {
            // The approval flag is set through NewTask's callback, so the page first shows the
            // task as awaiting approval.
            var task = NewTask("Needs approval", t => t.IsApprovalNeeded = true);
            using var context = await SignedIn();
            var view = await Open(context, task);
            Assert.Contains("Approval pending", view.Markup);

            // The Approve button appears only once the task has loaded, so the click is retried
            // inside WaitForAssertion.
            view.WaitForAssertion(() => view.Find("div.btn:contains('Approve')").Click());
            view.WaitForAssertion(() => Assert.Contains("Cancel approval", view.Markup));
            Assert.True(Stored(task.Id).Approved);
            Assert.DoesNotContain("Approval pending", view.Markup);

            view.Find("div.btn:contains('Cancel approval')").Click();
            view.WaitForAssertion(() => Assert.Contains("Approval pending", view.Markup));
            Assert.False(Stored(task.Id).Approved);

            // After approval has been given and withdrawn, a plain state change must still save;
            // "Testing" is StateId 3.
            Pick(view, "State", "Testing");
            view.Find("button:contains('Apply')").Click();
            view.WaitForAssertion(() => Assert.Equal(3, Stored(task.Id).StateId));
        }

        [Fact]
        public async Task ClosingNeedsTargetSitesAndVersion()
        {
            var task = NewTask("Close me");
            using var context = await SignedIn();
            var view = await Open(context, task);

            Pick(view, "State", "Closed");
            view.Find("button:contains('Apply')").Click();

            view.WaitForAssertion(() => Assert.Contains("Target Sites required if state Closed", view.Markup));
            Assert.Contains("To change the task status to 'Closed', you must specify Target site and Version", view.Markup);
            // Validation blocks the save, so the stored state stays at the seeded 1.
            Assert.Equal(1, Stored(task.Id).StateId);
        }

        [Fact]
        public async Task FixingNeedsAResolution()
        {
            var task = NewTask("Fix me");
            using var context = await SignedIn();
            var view = await Open(context, task);

            Pick(view, "State", "Fixed");
            view.Find("button:contains('Apply')").Click();

            view.WaitForAssertion(() => Assert.Contains("Resolution required if state Fixed or Closed", view.Markup));
            // Without a resolution the change to Fixed is refused and the state stays 1.
            Assert.Equal(1, Stored(task.Id).StateId);
        }

        [Fact]
        public async Task CommentsAreWrittenForRecipientsRepliedToAndEmptyOnesRefused()
        {
            var task = NewTask("Discuss me");
            using var context = await SignedIn();
            // The comment editor is a JS module; its getHtml answer is set per step below, which
            // lets one handler serve both the empty and the filled comment.
            var editor = context.JSInterop.SetupModule("./_content/Tools/sdInputEditor.js");
            var html = editor.Setup<string>("getHtml", _ => true);
            var view = await Open(context, task);

            // With empty editor HTML, Add comment only calls focusToEnd on the editor and stores
            // no comment for the task.
            html.SetResult("");
            view.Find("button:contains('Add comment')").Click();
            view.WaitForAssertion(() => Assert.Contains(editor.Invocations, i => i.Identifier == "focusToEnd"));
            Assert.DoesNotContain(server.Store.Comments.ToList(), c => c.TaskId == task.Id);

            // The recipient multi-select has no label row, so its container, three levels above
            // .property-input-multi, is looked up again on each retry.
            Pick(view, () => view.Find(".property-input-multi").ParentElement.ParentElement.ParentElement, "Dana Developer");
            html.SetResult("<p>Please check</p>");
            view.Find("button:contains('Add comment')").Click();
            // Splitting on whitespace and joining with single spaces makes the match independent
            // of the markup's line breaks and indentation.
            view.WaitForAssertion(() => Assert.Contains("for Dana Developer", string.Join(" ", view.Find(".comment_wrapper").TextContent.Split(default(char[]), StringSplitOptions.RemoveEmptyEntries))));
            var comment = server.Store.Comments.Single(c => c.TaskId == task.Id);
            // Naming a recipient marks the stored comment as awaiting a reply.
            Assert.Equal(("<p>Please check</p>", true), (comment.Text, comment.ReplyAwaited));

            view.WaitForAssertion(() => view.Find(".comment_wrapper img[src='images/reply.png']").Click());
            // Reply writes the quoted comment into the editor in bold, followed by a newline, and
            // the text arrives as setHtml's second argument.
            view.WaitForAssertion(() => Assert.Contains(editor.Invocations, i => i.Identifier == "setHtml" && (string)i.Arguments[1] == "<b><p>Please check</p></b>\n"));
        }

        [Fact]
        public async Task FilesAreAttachedDroppedDownloadedAndRemovedAndPastedImagesUploaded()
        {
            var task = NewTask("Attach to me");
            using var context = await SignedIn();
            var view = await Open(context, task);
            // File names are read under the Store's lock, in the Store's order, which is the order
            // the files were added.
            List<string> Names() { lock (server.Store.Lock) return server.Store.Files.Where(f => f.TaskId == task.Id).Select(f => f.Name).ToList(); }

            view.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("release notes", "notes.txt"));
            view.WaitForAssertion(() => Assert.Contains("notes.txt", view.Find(".files-card .file-name").TextContent));
            var link = view.Find(".files-card a[download]").GetAttribute("href");
            Assert.Equal("release notes", await new HttpClient().GetStringAsync(link));

            var drop = view.FindComponent<DropContainerFile>();
            // HandleFilesDrop is called directly with a ready-made view model, which skips the
            // browser's drag and drop.
            await drop.InvokeAsync(() => drop.Instance.HandleFilesDrop(new[] { new DropFileVM { Name = "data.csv", Content = "YSxi", Data = "a,b"u8.ToArray() } }));
            view.WaitForAssertion(() => Assert.Equal(2, view.FindAll(".files-card").Count));
            Assert.Equal(new[] { "notes.txt", "data.csv" }, Names());

            // The delete icon's parent element is the one that handles the click.
            view.FindAll(".files-card").First(c => c.TextContent.Contains("notes.txt")).QuerySelector("img[src='images/delete-toolbar.png']").ParentElement.Click();
            view.WaitForAssertion(() => Assert.Single(view.FindAll(".files-card")));
            Assert.Equal(new[] { "data.csv" }, Names());

            // The Quill stub is replaced so that Apply sees a description holding a pasted image
            // as a data URL.
            context.JSInterop.Setup<string>("getQuillContent", _ => true).SetResult("{\"ops\":[{\"insert\":{\"image\":\"data:image/png;base64,iVBORw0KGgo=\"}}]}");
            view.Find("button:contains('Apply')").Click();
            view.WaitForAssertion(() => Assert.Matches(@"^\{""ops"":\[\{""insert"":\{""image"":""http://127\.0\.0\.1:\d+/files/\d+/image\.png""\}\}\]\}$", Stored(task.Id).Description));
            Assert.Equal(new[] { "data.csv", "image.png" }, Names());
        }

        [Fact]
        public async Task SpentTimesAreAddedEditedAndDeletedAndTheTotalFollows()
        {
            var task = NewTask("Time me");
            using var context = await SignedIn();
            var view = await Open(context, task);
            // Spent times live on the Reporting tab, which appears only after the task has loaded.
            view.WaitForAssertion(() => view.Find(".nav-item:contains('Reporting')").Click());
            string Total() => view.Find(".bold:contains('Total') + .bold").TextContent;
            // Fills the open date picker and closes it with an outside click; a null start means
            // the row already has one, and its shown value must be the 09:00:00 entered earlier.
            async Task EditAndClose(string start, string stop)
            {
                view.WaitForAssertion(() => Assert.Contains("display: block", view.Find(".datepicker").GetAttribute("style")));
                if (start != null)
                    view.WaitForAssertion(() => view.Find(".datepicker_startTime").Change(start));
                else
                    view.WaitForAssertion(() => Assert.Equal("09:00:00", view.Find(".datepicker_startTime").GetAttribute("value")));
                view.WaitForAssertion(() => view.Find(".datepicker_stopTime").Change(stop));
                var outside = view.FindComponent<OutsideHandleContainer>();
                // Closing goes through the outside-click container's own handler, standing in for
                // a click elsewhere on the page.
                await outside.InvokeAsync(() => outside.Instance.InvokeClickOutside());
            }

            view.WaitForAssertion(() => view.Find(".timeTable_row:has(img[src='/images/add2.png']) > div").Click());
            // Adding 09:00 to 10:30 gives the total of 01:30.
            await EditAndClose("09:00:00", "10:30:00");
            view.WaitForAssertion(() => Assert.Equal("01:30", Total()));
            view.WaitForAssertion(() => view.Find(".timeTable_row > div.pointer").Click());
            // Moving the stop to 11:15 with the start left at 09:00 gives 2 h 15 min, shown as
            // 02:15.
            await EditAndClose(null, "11:15:00");
            view.WaitForAssertion(() => Assert.Equal("02:15", Total()));
            view.WaitForAssertion(() =>
            {
                // The stored rows are summed as Stop minus Start in ticks, a missing stop counting
                // as zero, and must come to the same 135 minutes.
                lock (server.Store.Lock)
                    Assert.Equal(TimeSpan.FromMinutes(135), server.Store.UserSpentTimes.Where(s => s.TaskId == task.Id).Sum(s => (s.Stop - s.Start)?.Ticks ?? 0) is var t ? TimeSpan.FromTicks(t) : default);
            });

            // The red cross deletes the row, which must bring the total to 00:00 and leave no
            // stored row for the task.
            view.WaitForAssertion(() => view.Find(".timeTable_row img[src='/Red_X.png']").Click());
            view.WaitForAssertion(() => Assert.Equal("00:00", Total()));
            view.WaitForAssertion(() =>
            {
                lock (server.Store.Lock)
                    Assert.DoesNotContain(server.Store.UserSpentTimes, s => s.TaskId == task.Id);
            });
        }

        [Fact]
        public async Task ToolbarCopiesClonesAndDeletesTheTask()
        {
            var task = NewTask("Copy me");
            using var context = await SignedIn();
            int deleted = 0;
            var view = await Open(context, task, p => p.Add(v => v.OnDeleteAction, id => deleted = id));
            var url = $"http://localhost/ViewTask/1/{task.IdInProject}";

            ClickTool(view, "link-toolbar.png");
            ClickTool(view, "title-toolbar.png");
            ClickTool(view, "mail-toolbar.png");
            view.WaitForAssertion(() => Assert.Contains("Copied to clipboard!", view.Markup));
            // The JS calls are copied on the renderer's thread, and their identifiers and
            // arguments are joined into strings that compare in call order.
            var copies = StubServer.Invocations(context).Where(i => i.Identifier.StartsWith("clipboardCopy.")).Select(i => i.Identifier + " " + string.Join(" ", i.Arguments));
            // The link tool passes the address twice, the title tool copies "#id - title", and the
            // mail tool copies both the title and the link.
            Assert.Equal(new[] { $"clipboardCopy.copyText {url} {url}", $"clipboardCopy.copyText #{task.IdInProject} - Copy me", $"clipboardCopy.copyLink #{task.IdInProject} - Copy me {url}" }, copies);

            ClickTool(view, "copy-toolbar.png");
            // The copy tool opens /CopyTask/1/{id} through a JS "open" call rather than copying
            // the task itself.
            Assert.Contains(StubServer.Invocations(context), i => i.Identifier == "open" && (string)i.Arguments[0] == $"/CopyTask/1/{task.IdInProject}");
            var clone = context.Render<ParticialViewTask>();
            // A second view, standing for the opened copy page, is filled from the original task.
            await clone.InvokeAsync(() => clone.Instance.OpenCloneTask(task.IdInProject, 1));
            clone.WaitForAssertion(() => Assert.Equal("Copy me", clone.Find("textarea.ring-input").GetAttribute("value")));
            Assert.Contains("New Issue in", clone.Markup);
            // The cloned description is handed to the editor through setQuillContent as its second
            // argument.
            Assert.Contains(StubServer.Invocations(context), i => i.Identifier == "setQuillContent" && (string)i.Arguments[1] == task.Description);

            ClickTool(view, "delete-toolbar.png");
            // Deleting asks for confirmation, and the Delete button appears only after the tool is
            // clicked.
            view.WaitForAssertion(() => view.Find("div.btn:contains('Delete')").Click());
            view.WaitForAssertion(() => Assert.Equal(task.Id, deleted));
            // Once deleted, the task is gone from the Store and Stored returns null.
            Assert.Null(Stored(task.Id));
        }

        [Fact]
        public async Task ModuleDocumentsAreAddedRenamedGivenRolesAndRemoved()
        {
            using var context = await SignedIn();
            var module = new IdNameDTO(1, "Backend");
            var popup = context.Render<ModuleDocumentsPopUp>(p => p.Add(d => d.Module, module).Add(d => d.IsOpened, true));
            // SingleOrDefault expects module 1 to hold no document at the start and at most one
            // during the test; a second one would throw.
            StubDocument Document() { lock (server.Store.Lock) return server.Store.Documents.SingleOrDefault(d => d.Document.ModuleId == 1); }

            // The popup loads its data asynchronously, so each step retries until its element is
            // present.
            popup.WaitForAssertion(() => popup.Find("input[placeholder='Document name']").Change("API guide"));
            popup.WaitForAssertion(() => popup.Find("input[placeholder='Document link']").Change("https://example.com/api"));
            popup.WaitForAssertion(() => popup.Find("button:contains('Add')").Click());
            popup.WaitForAssertion(() => Assert.Equal("API guide", popup.Find("input.form-control-readonly.bold").GetAttribute("value")));
            Assert.Equal("https://example.com/api", Document().Document.Link);

            popup.WaitForAssertion(() => popup.Find("a:contains('Edit')").Click());
            popup.WaitForAssertion(() => popup.Find("input.form-control.bold").Change("API reference"));
            popup.WaitForAssertion(() => popup.Find(".row.mb-2 .col input.form-control").Change("https://example.com/reference"));
            popup.WaitForAssertion(() => popup.Find("a:contains('Accept')").Click());
            popup.WaitForAssertion(() => Assert.Equal(("API reference", "https://example.com/reference"), (Document().Document.Name, Document().Document.Link)));

            popup.WaitForAssertion(() => popup.Find("button:contains('Add role')").Click());
            popup.WaitForAssertion(() => popup.FindAll("li").First(li => li.TextContent == "Tester").MouseDown());
            popup.WaitForAssertion(() => Assert.Contains("Tester", popup.Find(".badge1").TextContent));
            // The role "Tester" is stored as id 5 in the document's RoleIds.
            Assert.Equal(new List<int> { 5 }, Document().RoleIds);
            popup.WaitForAssertion(() => popup.Find(".badge1 img").Click());
            popup.WaitForAssertion(() => Assert.Empty(popup.FindAll(".badge1")));
            Assert.Empty(Document().RoleIds);

            // Remove deletes the document from the Store, which Document() then reports as null.
            popup.WaitForAssertion(() => popup.Find("a:contains('Remove')").Click());
            popup.WaitForAssertion(() => Assert.Null(Document()));
        }

        [Fact]
        public async Task CancellingADocumentsEditShowsItsSavedNameAgain()
        {
            using var context = await SignedIn();
            // Module 2 starts with a saved document named "Frontend style guide", which this test
            // expects to see again.
            var popup = context.Render<ModuleDocumentsPopUp>(p => p.Add(d => d.Module, new IdNameDTO(2, "Frontend")).Add(d => d.IsOpened, true));

            popup.WaitForAssertion(() => popup.Find("a:contains('Edit')").Click());
            popup.WaitForAssertion(() => popup.Find("input.form-control.bold").Change("Renamed guide"));
            // The cancel link's text is "Chancel"; clicking it must throw away the unsaved name
            // and show the saved one.
            popup.WaitForAssertion(() => popup.Find("a:contains('Chancel')").Click());
            popup.WaitForAssertion(() => Assert.Equal("Frontend style guide", popup.Find("input.form-control-readonly.bold").GetAttribute("value")));
        }
    }
}
