/*
 * Exercises the Reports and VersionReports pages through the full App, each test in a signed-in
 * context with a freshly created view preset. OpenWithNewPreset stubs the tab width calls, adds
 * the preset through its popup and waits until its tab is bold. The tests then read the grid with
 * Rows and Matches and click through Click, so finding and clicking share one renderer turn.
 * Exported workbooks are read back from the base64 handed to downloadFromByteArray. The helper
 * returns its context undisposed, so each test takes ownership with await using.
 */
using AngleSharp.Dom;
using Bunit;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.AspNetCore.Components;
using TaskManager.API.Stub;

namespace TaskManager.API.Client.Tests
{
    public class ReportsTests : IClassFixture<StubServer>
    {
        private readonly StubServer server;

        public ReportsTests(StubServer server) => this.server = server;

        /// <summary>A signed-in browser on the page, with a new preset of its own created through "+Add view".</summary>
        private async Task<(BunitContext, IRenderedComponent<App>)> OpenWithNewPreset(string page, string presetName)
        {
            var context = await server.SignedInContext();
            // Both getElementWidth lookups get a planned result: 5000 for the container and 100
            // for every element id starting with tab-item-, so the container is far wider than any
            // single tab.
            context.JSInterop.Setup<int>("getElementWidth", "tabs-container").SetResult(5000);
            context.JSInterop.Setup<int>("getElementWidth", i => ((string)i.Arguments[0]).StartsWith("tab-item-")).SetResult(100);
            context.Services.GetRequiredService<NavigationManager>().NavigateTo(page);
            var app = context.Render<App>();

            // The ml-3 class narrows the text match to one div, since Single throws on none or
            // several; retrying inside WaitForAssertion also covers the link not being rendered
            // yet.
            app.WaitForAssertion(() => app.FindAll("div").Single(d => d.TextContent.Trim() == "+Add view" && d.ClassList.Contains("ml-3")).Click());
            Popup(app, "Create new view").QuerySelector("input").Input(presetName);
            // The popup is looked up again inside Click rather than reused from the line above, so
            // a render after the input cannot leave a stale element behind.
            Click(app, () => Popup(app, "Create new view").QuerySelector("button"));
            app.WaitForAssertion(() => Assert.Contains(presetName, app.Find("#tabs-container .font-weight-bold").TextContent));
            return (context, app);
        }

        private static IElement Popup(IRenderedComponent<App> app, string title)
        {
            IElement found = null;
            // The assignment inside NotNull keeps the popup found on the last, passing attempt;
            // the null-conditional skips popups that have no h3.
            app.WaitForAssertion(() => Assert.NotNull(found = app.FindAll(".popup_container").FirstOrDefault(p => p.QuerySelector("h3")?.TextContent.Contains(title) == true)));
            return found;
        }

        /// <summary>Finds and clicks in one go on the renderer, so no render in between drops the handler.</summary>
        private static void Click(IRenderedComponent<App> app, Func<IElement> find) => app.InvokeAsync(() => find().Click()).GetAwaiter().GetResult();

        /// <summary>
        /// Each body row of the data table, the properties table excluded, becomes the words of its
        /// cells joined by single spaces; splitting on null splits on any whitespace, so cells "3h"
        /// and " 0m " join to "3h 0m".
        /// </summary>
        private static string[] Rows(IRenderedComponent<App> app) =>
            app.FindAll("table:not(.properties-table) tbody tr").Select(r => string.Join(" ", r.QuerySelectorAll("td").SelectMany(td => td.TextContent.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)))).ToArray();

        /// <summary>
        /// Last is used because enclosing divs come before the inner one in document order and can
        /// start with the same text; the result is whitespace-normalised like Rows.
        /// </summary>
        private static string Matches(IRenderedComponent<App> app) =>
            string.Join(" ", app.FindAll("div").Last(d => d.TextContent.Trim().StartsWith("Matches ")).TextContent.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));

        /// <summary>The cells of the workbook's sheet, row by row, from the base64 that the page hands to the browser.</summary>
        private static List<string[]> Workbook(BunitContext context, IRenderedComponent<App> app, string fileName)
        {
            string base64 = null;
            // Argument 0 of the call is the base64 content and argument 1 the file name;
            // StartsWith lets a caller pass just a prefix, and Single fails if more than one
            // matching download was made.
            app.WaitForAssertion(() => base64 = (string)context.JSInterop.Invocations.Single(i => i.Identifier == "downloadFromByteArray" && ((string)i.Arguments[1]).StartsWith(fileName)).Arguments[0]);
            // Opened read-only from memory; the workbook must hold exactly one worksheet, and each
            // row becomes the text of its cell values in order.
            using var document = SpreadsheetDocument.Open(new MemoryStream(Convert.FromBase64String(base64)), false);
            return document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>()
                .Select(r => r.Elements<Cell>().Select(c => c.CellValue.Text).ToArray()).ToList();
        }

        [Fact]
        public async Task MonthsReportGroupsTheLoggedTimeByCustomerWithTotalsAndStepsByMonth()
        {
            var (context, app) = await OpenWithNewPreset("/Reports", "Last month");
            await using var _ = context;

            // The page opens on last month, where the stand-in logged 2h 15m and 45m (billable, 60 an hour) for Acme Corp
            // and 1h 30m (not billable) for Globex.
            app.WaitForAssertion(() => Assert.Equal(new[] { "Acme Corp 3h 0m 180", "Globex 1h 30m 0" }, Rows(app)));
            // 2h 15m plus 45m make Acme Corp's 3h 0m, and 3 hours at 60 make its 180; Globex's
            // time is not billable, so its sum is 0; the three entries count as three reports.
            Assert.Equal("Matches 3 reports", Matches(app));

            string[] tasks = null;
            // Clicked again should a reload still in flight (the new preset's) collapse it.
            app.WaitForAssertion(() =>
            {
                if (!Rows(app).Any(r => r.Contains("Login page shows no error")))
                    Click(app, () => app.FindAll("table:not(.properties-table) tbody tr").First(r => r.TextContent.Contains("Acme Corp")));
                // Both Acme Corp entries belong to one task, so expanding the customer adds two
                // rows carrying that title.
                Assert.Equal(2, (tasks = Rows(app).Where(r => r.Contains("Login page shows no error")).ToArray()).Length);
            });
            Assert.Contains("Ada Admin", tasks[0]);
            // Each row reads start, end, spent time, rate and sum: 2.25 hours at 60 make 135, and
            // 0.75 hours at 60 make 45.
            Assert.Contains("09:00 11:15 2h 15m 60 135", tasks[0]);
            Assert.Contains("14:00 14:45 0h 45m 60 45", tasks[1]);

            // The click goes to the icon's parent; one month back has no entries, and stepping
            // forward again returns to last month's three.
            Click(app, () => app.Find("img[src='images/play-previously.png']").ParentElement);
            app.WaitForAssertion(() => Assert.Equal("Matches 0 reports", Matches(app)));
            Click(app, () => app.Find("img[src='images/play-next.png']").ParentElement);
            app.WaitForAssertion(() => Assert.Equal("Matches 3 reports", Matches(app)));
        }

        [Fact]
        public async Task HideChecksHideTheCustomersWithoutSumOrBillableTime()
        {
            var (context, app) = await OpenWithNewPreset("/Reports", "Hiding");
            await using var _ = context;
            app.WaitForAssertion(() => Assert.Equal(2, Rows(app).Length));
            // Each filter's clickable box sits in the element just before its label.
            IElement Check(string label) => app.FindAll("label").Single(l => l.TextContent.Trim() == label).PreviousElementSibling.QuerySelector(".cursor-pointer");

            Click(app, () => Check("Hide zero sum"));
            // Globex's sum is 0, so hiding zero sums leaves only Acme Corp; the second click
            // restores both rows.
            app.WaitForAssertion(() => Assert.Equal(new[] { "Acme Corp 3h 0m 180" }, Rows(app)));
            Click(app, () => Check("Hide zero sum"));
            app.WaitForAssertion(() => Assert.Equal(2, Rows(app).Length));

            // Globex's only time is not billable.
            Click(app, () => Check("Hide non billable"));
            app.WaitForAssertion(() => Assert.Equal(new[] { "Acme Corp 3h 0m 180" }, Rows(app)));
            // Nothing was logged without time, and the count stays on all fetched rows.
            Click(app, () => Check("Hide zero time"));
            app.WaitForAssertion(() => Assert.Equal(new[] { "Acme Corp 3h 0m 180" }, Rows(app)));
            Assert.Equal("Matches 3 reports", Matches(app));
        }

        [Fact]
        public async Task ExcelIconDownloadsTheCustomersRows()
        {
            var (context, app) = await OpenWithNewPreset("/Reports", "For Excel");
            await using var _ = context;
            app.WaitForAssertion(() => Assert.Equal(2, Rows(app).Length));

            // The Excel icon's parent inside the Acme Corp row exports that customer's entries.
            Click(app, () => app.FindAll("table:not(.properties-table) tbody tr").First(r => r.TextContent.Contains("Acme Corp")).QuerySelector("img[src='images/download_excel.png']").ParentElement);

            // First day of the previous month; the file name carries it and that month's last day,
            // found by going one month forward and one day back, both as ddMMyyyy.
            var lastMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            var rows = Workbook(context, app, $"reports_Acme Corp_{lastMonth:ddMMyyyy}_{lastMonth.AddMonths(1).AddDays(-1):ddMMyyyy}.xlsx");
            Assert.Equal(new[] { "Project Name", "Id In Project", "Title", "Module", "Type", "Customer", "User", "Resolution", "Date", "Start", "End", "Spent Time", "Rate", "Sum", "Billable" }, rows[0]);
            // The first entry falls on the third day of last month; spent time is exported as
            // decimal hours, so 2h 15m becomes 2.25.
            Assert.Equal(new[] { "Demo project", "1", "Login page shows no error", "Frontend", "Bug", "Acme Corp", "Ada Admin", "Fixed", lastMonth.AddDays(2).ToString("yyyy-MM-dd"), "09:00", "11:15", "2.25", "60", "135", "True" }, rows[1]);
            Assert.Equal("0.75", rows[2][11]);
            // One header row plus the two Acme Corp entries; Globex's entry is not in this export.
            Assert.Equal(3, rows.Count);
            // The click did not expand the group.
            Assert.Equal(2, Rows(app).Length);
        }

        [Fact]
        public async Task VersionReportListsTheVersionsTasksAndExportsThemToExcelAndPdf()
        {
            var (context, app) = await OpenWithNewPreset("/VersionReports", "Release notes");
            await using var _ = context;

            // Tasks 1 and 2 are in versions 1.0 and 1.1; task 3 is in none.
            app.WaitForAssertion(() => Assert.Equal("Matches 2 reports", Matches(app)));
            // Rows come as task 1 in version 1.0, then task 2 in version 1.1.
            var rows = Rows(app);
            Assert.Contains("Demo project-1 Login page shows no error Critical Frontend Fixed 1.0 Ada Admin", rows[0]);
            Assert.Contains("Demo project-2 Export issues to Excel Normal Backend 1.1", rows[1]);
            Click(app, () => app.FindAll("table:not(.properties-table) tbody tr")[0]);

            Click(app, () => app.FindAll(".btn").Single(b => b.TextContent.Trim() == "Export to excel"));
            var sheet = Workbook(context, app, "version-report-");
            Assert.Equal(new[] { "Project Name", "Id In Project", "Title", "Module", "Resolution", "Target Version", "Tester", "Test date" }, sheet[0]);
            // Only the first seven cells are compared, which leaves the Test date column
            // unchecked.
            Assert.Equal(new[] { "Demo project", "1", "Login page shows no error", "Frontend", "Fixed", "1.0", "Ada Admin" }, sheet[1].Take(7));
            Assert.Equal("Export issues to Excel", sheet[2][2]);

            Click(app, () => app.FindAll(".btn").Single(b => b.TextContent.Trim() == "Export to PDF"));
            JSRuntimeInvocation print = default;
            // Argument 0 is the printed HTML and argument 1 the document name, built from the page
            // and the project name.
            app.WaitForAssertion(() => print = context.JSInterop.Invocations.Single(i => i.Identifier == "printHtmlAsPdf"));
            Assert.Equal("VersionReports_Demo project", print.Arguments[1]);
            var html = (string)print.Arguments[0];
            Assert.Contains("Login page shows no error", html);
            Assert.Contains("Export issues to Excel", html);
            // The HTML carries a link to the task's view page.
            Assert.Contains("/ViewTask/1/2", html);
        }
    }
}
