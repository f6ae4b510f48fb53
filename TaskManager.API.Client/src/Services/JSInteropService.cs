/*
 * Bridges Blazor client code and browser-side JavaScript. It stores and reads page state as JSON
 * text through JS functions keyed by string, and it turns lists of report and task DTOs into
 * downloadable Excel workbooks or HTML markup. Each Excel export round-trips its DTOs through
 * Json.NET into a DataTable. It then writes a header row from a fixed label list and one row per
 * record from a parallel list of column names, and hands the finished workbook to the browser as
 * base64 text. The task export builds its sheet through AddWorksheet, which fills rows with
 * AppendRow and sizes columns with AutoSize and GetMaxCharacterWidth; the two report exports
 * inline the same cell logic. HTML building is static and encodes inserted values through
 * HtmlText.
 */
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Client.Services
{
    /// <summary>
    /// Implements IJSInteropService with no state beyond the two injected fields, so each method
    /// works only from its arguments and what the browser returns.
    /// </summary>
    public class JSInteropService : IJSInteropService
    {
        /// <summary>
        /// Every call into the page goes through this runtime. The JavaScript functions named in
        /// the calls below ("set", "get", "consoleShowError", "downloadFromByteArray",
        /// "clearStorage") must exist on the page, or the interop call throws.
        /// </summary>
        private readonly IJSRuntime _jSRuntime;
        private readonly HttpClient _client;

        public JSInteropService(IJSRuntime jSRuntime, HttpClient client)
        {
            _jSRuntime = jSRuntime;
            _client = client;
        }

        /// <summary>
        /// Serializes the state with System.Text.Json and stores it under key through the JS "set"
        /// function. GetPageState reads it back with the same serializer and default options, which
        /// match property names case-sensitively, so both sides must agree on property names.
        /// </summary>
        public async Task SetPageState<T>(string key, T item)
            where T : PageStateBase
        {
            // Fully qualified because both Newtonsoft.Json and System.Text.Json are imported and
            // each defines a JsonSerializer type, so the short name would be ambiguous.
            var t = System.Text.Json.JsonSerializer.Serialize(item);
            await _jSRuntime.InvokeVoidAsync("set", key, t);
        }

        /// <summary>
        /// Passes message to the page's consoleShowError function; nothing comes back.
        /// </summary>
        public async Task ConsoleShowError(string message)
        {
            await _jSRuntime.InvokeVoidAsync("consoleShowError", message);
        }

        /// <summary>
        /// Stores the result of item.ToString() rather than JSON, so what lands under key depends
        /// on how the concrete state type overrides ToString. GetPageState can only read it back if
        /// that text is valid JSON for T.
        /// </summary>
        public async Task SetPageStateString<T>(string key, T item)
            where T : PageStateBase
        {
            var t = item.ToString();
            await _jSRuntime.InvokeVoidAsync("set", key, t);
        }

        /// <summary>
        /// Returns default (null for a reference type) when nothing is stored or the stored text is
        /// empty, so callers must check for null. Otherwise the stored JSON is deserialized into T,
        /// and malformed text throws JsonException.
        /// </summary>
        public async Task<T> GetPageState<T>(string key)
            where T : PageStateBase
        {
            var p = await _jSRuntime.InvokeAsync<string>("get", key);
            if (String.IsNullOrEmpty(p))
                return default;
            else
            {
                var item = System.Text.Json.JsonSerializer.Deserialize<T>(p);
                return item;
            }
        }

        /// <summary>
        /// Returns the stored text without parsing it. Returning default turns an empty string into
        /// null, so callers see null for both a missing entry and an empty one.
        /// </summary>
        public async Task<string> GetPageJson<T>(string key)
            where T : PageStateBase
        {
            var p = await _jSRuntime.InvokeAsync<string>("get", key);
            if (String.IsNullOrEmpty(p))
                return default;
            else
            {
                return p;
            }
        }

        /// <summary>
        /// Builds a one-sheet workbook from the reports and downloads it as
        /// reports_{manufacturer}_{from}_{to}.xlsx. Both dates are written as a two-digit day,
        /// two-digit month and four-digit year with no separators.
        /// </summary>
        public async Task ExportReportToExcel(IEnumerable<ReportDTO> reports, string manufacturer, DateTime fromDate, DateTime toDate)
        {
            // Serializing to JSON and reading it back as a DataTable gives one column per DTO
            // property, named after its JSON property. Json.NET types each column from the values
            // it reads, with JSON integers arriving as long and fractions as double, which is why
            // the numeric branch below tests those types. An empty list yields a table with no
            // rows, so only the header is written.
            var dt = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(reports), typeof(DataTable)) as DataTable;
            // The stream outlives the using block because the package is fully written into it
            // only when the package is disposed.
            var stream = new MemoryStream();
            using (var package = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Create(stream, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                DocumentFormat.OpenXml.Packaging.WorkbookPart wp = package.AddWorkbookPart();
                wp.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();

                // The worksheet part holds the cell data. It is created before the Sheet entry
                // below so that its relationship id can be looked up there.
                DocumentFormat.OpenXml.Packaging.WorksheetPart wsp = wp.AddNewPart<DocumentFormat.OpenXml.Packaging.WorksheetPart>();
                DocumentFormat.OpenXml.Spreadsheet.SheetData sd = new ();
                wsp.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet(sd);

                DocumentFormat.OpenXml.Spreadsheet.Sheets sheets = wp.Workbook.AppendChild<DocumentFormat.OpenXml.Spreadsheet.Sheets>(new DocumentFormat.OpenXml.Spreadsheet.Sheets());
                // Id links this sheet entry to the worksheet part by relationship id. SheetId must
                // be unique within the workbook, and only one sheet is added here.
                DocumentFormat.OpenXml.Spreadsheet.Sheet sheet = new ()
                {
                    Id = wp.GetIdOfPart(wsp),
                    SheetId = 1,
                    Name = "Sheet1"
                };
                sheets.Append(sheet);

                DocumentFormat.OpenXml.Spreadsheet.Row headRow = new ();
                // Header labels in display order. This list and colsdata are parallel: entry n of
                // each describes the same spreadsheet column, so both must change together.
                var cols = new List<string>()
                {
                    "Project Name",
                    "Id In Project",
                    "Title",
                    "Module",
                    "Type",
                    "Target Version",
                    "Customer",
                    "Submitter",
                    "Fixer",
                    "SpentTime",
                    "Rate",
                    "Sum",
                    "Pricing Method",
                    "Invoice Issued",
                    "Hourly Report Completed",
                };
                
                // DataTable column names read for each row. Every name must match a column created
                // from a ReportDTO JSON property, because the DataRow indexer throws
                // ArgumentException for an unknown column as soon as there is at least one row.
                var colsdata = new List<string>()
                {
                    "ProjectName",
                    "IdInProject",
                    "Title",
                    "Module",
                    "Type",
                    "TargetVersion",
                    "Customer",
                    "Submitter",
                    "Fixer",
                    "SpentTimeFormatted",
                    "Rate",
                    "Sum",
                    "PricingMethod",
                    "InvoiceIssuedFormatted",
                    "HourlyReportCompletedFormatted",
                };
                // Header cells are plain string cells. This export sets no column widths, so the
                // spreadsheet program uses its default widths.
                foreach (string col in cols)
                {
                    DocumentFormat.OpenXml.Spreadsheet.Cell cell = new ()
                    {
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(col)
                    };
                    headRow.AppendChild(cell);
                }
                sd.AppendChild(headRow);

                foreach (DataRow dr in dt.Rows)
                {
                    DocumentFormat.OpenXml.Spreadsheet.Row dataRow = new();
                    foreach (string col in colsdata)
                    {                            
                        DocumentFormat.OpenXml.Spreadsheet.Cell cell = new();
                        // The type checks run in order and the first match wins. Long, double and
                        // decimal become numeric cells via decimal, Int32 stays numeric, DateTime
                        // and TimeSpan become formatted text, and everything else is text. Null
                        // fields are stored in the DataTable as DBNull, whose ToString is empty,
                        // so they reach the "Not specified" branch.
                        if (dr[col] is decimal || dr[col] is long || dr[col] is double)
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                            // Convert.ToDecimal throws OverflowException for a double outside
                            // decimal's range, roughly beyond 7.9e28 in magnitude.
                            decimal value = Convert.ToDecimal(dr[col]);
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                        }
                        else if (dr[col] is Int32)
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                            Int32 value = (Int32)dr[col];
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                        }
                        else if (dr[col] is DateTime)
                        {
                            // A time of exactly midnight, to the minute, is shown as a date only.
                            // Seconds are ignored, so 00:00:45 still prints without a time. The
                            // "/" in these format strings is replaced by the current culture's
                            // date separator, so the text can vary with culture.
                            if (((DateTime)dr[col]).Hour == 0 && ((DateTime)dr[col]).Minute == 0)
                            {
                                cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                                DateTime value = (DateTime)dr[col];
                                cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value.ToString("dd/MM/yyyy"));
                            }
                            else
                            {
                                cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                                DateTime value = (DateTime)dr[col];
                                cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value.ToString("dd/MM/yyyy HH:mm"));
                            }
                        }
                        else if (dr[col] is TimeSpan)
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                            TimeSpan ts = (TimeSpan)dr[col];
                            // TimeSpan.ToString uses the constant format: 2 hours 30 minutes
                            // becomes "02:30:00", and one day more becomes "1.02:30:00".
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(ts.ToString());
                        }
                        else if (string.IsNullOrWhiteSpace(dr[col].ToString()))
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue("Not specified");
                        }
                        else
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(dr[col].ToString());
                        }
                        dataRow.AppendChild(cell);
                    }
                    sd.AppendChild(dataRow);
                }
                wp.Workbook.Save();
            }

            // Read only after the using block, because disposing the package is what flushes the
            // finished zip into the stream; MemoryStream.ToArray still works once the stream is
            // closed.
            var base64 = Convert.ToBase64String(stream.ToArray());
            // The workbook travels to the browser as base64 text together with the file name.
            // Manufacturer is inserted into the name as given.
            await _jSRuntime.InvokeVoidAsync("downloadFromByteArray", new object[] { base64, $"reports_{manufacturer}_{fromDate:ddMMyyyy}_{toDate:ddMMyyyy}.xlsx" });
        }

        /// <summary>
        /// Same kind of export for tasks, but the sheet is built through AddWorksheet. This
        /// workbook therefore gets a sheet named "Tasks" and sized columns, unlike the two report
        /// exports.
        /// </summary>
        public async Task ExportReportToExcel(IEnumerable<TaskDTO> tasks)
        {
            var dt = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(tasks), typeof(DataTable)) as DataTable;
            var stream = new MemoryStream();
            using (var package = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Create(stream, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = package.AddWorkbookPart();
                workbookPart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();

                //Append New Worksheet and Associate with Workbook.
                DocumentFormat.OpenXml.Spreadsheet.Sheets sheets = workbookPart.Workbook.AppendChild<DocumentFormat.OpenXml.Spreadsheet.Sheets>(new DocumentFormat.OpenXml.Spreadsheet.Sheets());

                // Parallel with dataColumns by position. For example, "Task code" heads
                // IdInProject, "Description" heads Title and "Customer" heads RequestedByCustomer.
                var headerColumns = new List<string>()
                {
                    "Project name",
                    "Task code",
                    "Description",
                    "Priority",
                    "State",
                    "Type",
                    "Module",
                    "Target version",
                    "Customer",
                    "Submitter",
                    "Fixer",
                    "Tester",
                    "Resolution",
                };

                //Specify Sheet One Column Name.
                var dataColumns = new List<string>()
                {
                    "ProjectName",
                    "IdInProject",
                    "Title",
                    "Priority",
                    "State",
                    "Type",
                    "Module",
                    "TargetVersion",
                    "RequestedByCustomer",
                    "Submitter",
                    "Fixer",
                    "Tester",
                    "Resolution",
                };
                // Sheet id 1 is the only sheet in this workbook; the cast turns the literal into
                // the UInt32Value the method expects. If dt is null, AddWorksheet adds nothing and
                // the workbook is saved with an empty Sheets element.
                AddWorksheet((DocumentFormat.OpenXml.UInt32Value)1, "Tasks", ref workbookPart, ref sheets, headerColumns, dataColumns, dt);
                //Save changes in Workbook.
                workbookPart.Workbook.Save();
            }
            string s = Convert.ToBase64String(stream.ToArray());
            // The download name is fixed, so every task export is offered as tasks.xlsx whatever
            // its content.
            await _jSRuntime.InvokeVoidAsync("downloadFromByteArray", s, $"tasks.xlsx");
        }

        /// <summary>
        /// Version report export. It follows the same layout steps as the first report export, with
        /// its own columns and a file name built from the first report's project name.
        /// </summary>
        public async Task ExportReportToExcel(IEnumerable<VersionReportDTO> reports)
        {
            var dt = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(reports), typeof(DataTable)) as DataTable;
            var stream = new MemoryStream();
            using (var package = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Create(stream, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                DocumentFormat.OpenXml.Packaging.WorkbookPart wp = package.AddWorkbookPart();
                wp.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();

                DocumentFormat.OpenXml.Packaging.WorksheetPart wsp = wp.AddNewPart<DocumentFormat.OpenXml.Packaging.WorksheetPart>();
                DocumentFormat.OpenXml.Spreadsheet.SheetData sd = new DocumentFormat.OpenXml.Spreadsheet.SheetData();
                wsp.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet(sd);

                DocumentFormat.OpenXml.Spreadsheet.Sheets sheets = wp.Workbook.AppendChild<DocumentFormat.OpenXml.Spreadsheet.Sheets>(new DocumentFormat.OpenXml.Spreadsheet.Sheets());
                DocumentFormat.OpenXml.Spreadsheet.Sheet sheet = new DocumentFormat.OpenXml.Spreadsheet.Sheet()
                {
                    Id = wp.GetIdOfPart(wsp),
                    SheetId = 1,
                    Name = "Sheet1"
                };
                sheets.Append(sheet);

                DocumentFormat.OpenXml.Spreadsheet.Row headRow = new DocumentFormat.OpenXml.Spreadsheet.Row();
                var cols = new List<string>()
                {
                    "Id",
                    "Title",
                    "Type",
                    "Subsystems",
                    "Module",
                    "Resolution",
                    "Target Version",
                    "Tester",
                    "Test Date",
                };

                // Matched to cols by position. For example, the "Id" column is filled from
                // ProjectNameWithId and "Test Date" from LastChange.
                var colsdata = new List<string>()
                {
                    "ProjectNameWithId",
                    "Title",
                    "Type",
                    "Subsystems",
                    "Module",
                    "Resolution",
                    "TargetVersion",
                    "Tester",
                    "LastChange",
                };
                foreach (string col in cols)
                {
                    DocumentFormat.OpenXml.Spreadsheet.Cell cell = new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(col)
                    };
                    headRow.AppendChild(cell);
                }
                sd.AppendChild(headRow);

                foreach (DataRow dr in dt.Rows)
                {
                    DocumentFormat.OpenXml.Spreadsheet.Row dataRow = new DocumentFormat.OpenXml.Spreadsheet.Row();
                    foreach (string col in colsdata)
                    {
                        DocumentFormat.OpenXml.Spreadsheet.Cell cell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                        // Only decimal counts as a number here. Long and double values, which is
                        // how Json.NET reads JSON numbers, fall through to the later branches and
                        // are written as text with ToString.
                        if (dr[col] is decimal)
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                            decimal value = (decimal)dr[col];
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                        }
                        else if (dr[col] is Int32)
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                            Int32 value = (Int32)dr[col];
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                        }
                        else if (dr[col] is DateTime)
                        {
                            DateTime dateTime = (DateTime)dr[col];
                            if (dateTime.Hour == 0 && dateTime.Minute == 0)
                            {
                                cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                                DateTime value = (DateTime)dr[col];
                                cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value.ToString("dd/MM/yyyy"));
                            }
                            else
                            {
                                cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                                DateTime value = (DateTime)dr[col];
                                cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value.ToString("dd/MM/yyyy HH:mm"));
                            }
                        }
                        else if (dr[col] is TimeSpan)
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                            TimeSpan ts = (TimeSpan)dr[col];
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(ts.ToString());
                        }
                        else if (string.IsNullOrWhiteSpace(dr[col].ToString()))
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue("Not specified");
                        }
                        else
                        {
                            cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(dr[col].ToString());
                        }
                        dataRow.AppendChild(cell);
                    }
                    sd.AppendChild(dataRow);
                }
                wp.Workbook.Save();
            }
            var base64 = Convert.ToBase64String(stream.ToArray());
            // With an empty list, FirstOrDefault returns null and the name becomes
            // "VersionReports_.xlsx". A null list does not get this far: dt is then null, and
            // reading its Rows throws first.
            string fileName = $"VersionReports_{reports?.FirstOrDefault()?.ProjectName}.xlsx";
            await _jSRuntime.InvokeVoidAsync("downloadFromByteArray", base64, fileName);
        }

        /// <summary>
        /// Adds one worksheet to workbookPart and registers it in sheets. The sheet gets a header
        /// row from headerCols, one row per table row from bodyCols via AppendRow, and column
        /// widths from AutoSize. A null table adds nothing, not even the Sheet entry. sheetId and
        /// sheetName must be unique across calls on the same workbook.
        /// </summary>
        public void AddWorksheet(DocumentFormat.OpenXml.UInt32Value sheetId, string sheetName, ref DocumentFormat.OpenXml.Packaging.WorkbookPart workbookPart, ref DocumentFormat.OpenXml.Spreadsheet.Sheets sheets, List<string> headerCols, List<string> bodyCols, DataTable table, bool isExecutionControl = false)
        {
            if (table != null)
            {
                // Each call creates a new worksheet part, so several calls on one workbook give
                // separate sheets.
                DocumentFormat.OpenXml.Packaging.WorksheetPart wsp = workbookPart.AddNewPart<DocumentFormat.OpenXml.Packaging.WorksheetPart>();
                DocumentFormat.OpenXml.Spreadsheet.SheetData sd = new();

                DocumentFormat.OpenXml.Spreadsheet.Sheet sheet = new()
                {
                    Id = workbookPart.GetIdOfPart(wsp),
                    SheetId = sheetId,
                    Name = sheetName
                };
                sheets.Append(sheet);
                DocumentFormat.OpenXml.Spreadsheet.Row headRow = new();
                foreach (string col in headerCols)
                {
                    DocumentFormat.OpenXml.Spreadsheet.Cell cell = new()
                    {
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(col)
                    };
                    headRow.AppendChild(cell);
                }
                sd.AppendChild(headRow);

                AppendRow(table.Rows, bodyCols, ref sd);

                // Widths are measured after all rows are appended, so they take both the header
                // labels and the data into account.
                DocumentFormat.OpenXml.Spreadsheet.Columns c = AutoSize(sd);

                // Columns goes in first and SheetData is appended after it, because the
                // spreadsheet schema requires cols to precede sheetData inside a worksheet.
                // Reversing the order produces a schema-invalid file.
                wsp.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet(c);
                wsp.Worksheet.Append(sd);
            }
        }

        /// <summary>
        /// Appends one spreadsheet row per DataRow, with one cell per name in columns, in that
        /// order. No CellReference is set, so a cell's position in its row is its column;
        /// GetMaxCharacterWidth relies on this. sheetData is passed by ref but only appended to.
        /// </summary>
        public void AppendRow(DataRowCollection dataRow, List<string> columns, ref DocumentFormat.OpenXml.Spreadsheet.SheetData sheetData)
        {                       
            foreach (DataRow dr in dataRow)
            {
                DocumentFormat.OpenXml.Spreadsheet.Row row = new();
                foreach (string col in columns)
                {
                    DocumentFormat.OpenXml.Spreadsheet.Cell cl = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                    // Same cell rules as the first report export. Long, double and decimal become
                    // numeric via decimal, Int32 stays numeric, dates and durations become
                    // formatted text, and blank or DBNull values become "Not specified".
                    if (dr[col] is decimal || dr[col] is long || dr[col] is double)
                    {
                        cl.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                        decimal value = Convert.ToDecimal(dr[col]);
                        cl.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                    }
                    else if (dr[col] is Int32)
                    {
                        cl.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                        Int32 value = (Int32)dr[col];
                        cl.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                    }
                    else if (dr[col] is DateTime)
                    {
                        DateTime dateTime = (DateTime)dr[col];
                        // A value such as 14:05 on a given day prints with its time; only a zero
                        // hour and zero minute drop the time part.
                        if (dateTime.Hour == 0 && dateTime.Minute == 0)
                        {
                            cl.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                            DateTime value = (DateTime)dr[col];
                            cl.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value.ToString("dd/MM/yyyy"));
                        }
                        else
                        {
                            cl.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                            DateTime value = (DateTime)dr[col];
                            cl.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value.ToString("dd/MM/yyyy HH:mm"));
                        }
                    }
                    else if (dr[col] is TimeSpan)
                    {
                        cl.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                        TimeSpan ts = (TimeSpan)dr[col];
                        cl.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(ts.ToString());
                    }
                    else if (string.IsNullOrWhiteSpace(dr[col].ToString()))
                    {
                        cl.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                        cl.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue("Not specified");
                    }
                    else
                    {
                        cl.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                        cl.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(dr[col].ToString());
                    }
                    row.AppendChild(cl);
                }
                sheetData.AppendChild(row);
            }
        }

        /// <summary>
        /// Builds one Column entry per measured column, using the formula below with a digit width
        /// of 7 pixels. For example, 10 characters give Truncate((10*7+5)/7*256)/256 =
        /// Truncate(2742.86)/256 = 10.7109375, which is raised to the minimum of 12. Twenty
        /// characters give 20.7109375, which is kept.
        /// </summary>
        private DocumentFormat.OpenXml.Spreadsheet.Columns AutoSize(DocumentFormat.OpenXml.Spreadsheet.SheetData sheetData)
        {
            var maxColWidth = GetMaxCharacterWidth(sheetData);

            DocumentFormat.OpenXml.Spreadsheet.Columns columns = new DocumentFormat.OpenXml.Spreadsheet.Columns();

            //this is the width of my font - yours may be different
            double maxWidth = 7;
            foreach (var item in maxColWidth)
            {
                //width = Truncate([{Number of Characters} * {Maximum Digit Width} + {5 pixel padding}]/{Maximum Digit Width}*256)/256
                double width = Math.Truncate((item.Value * maxWidth + 5) / maxWidth * 256) / 256;

                if (width < 12)
                {
                    width = 12d;
                }
                DocumentFormat.OpenXml.Spreadsheet.Column col = new DocumentFormat.OpenXml.Spreadsheet.Column
                {
                    BestFit = true,
                    Min = (UInt32)(item.Key + 1),
                    Max = (UInt32)(item.Key + 1),
                    CustomWidth = true,
                    Width = width
                };
                columns.Append(col);
            }
            return columns;
        }

        /// <summary>
        /// Returns, for each zero-based cell position, the longest text length seen in any row,
        /// header included. Length comes from CellValue.InnerText, so numbers count their stored
        /// characters and dates their formatted text. A cell without a value counts as 0.
        /// </summary>
        private Dictionary<int, int> GetMaxCharacterWidth(DocumentFormat.OpenXml.Spreadsheet.SheetData sheetData)
        {
            //iterate over all cells getting a max char value for each column
            Dictionary<int, int> maxColWidth = new Dictionary<int, int>();
            var rows = sheetData.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>();

            uint[] hyperlinkCellFormatValues = { 5, 6, 7, 8 };
            uint[] dateCells = { 1, 2, 3, 4, 6, 7, 8 };

            foreach (var r in rows)
            {
                var cells = r.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>().ToArray();

                //using cell index as my column
                for (int i = 0; i < cells.Length; i++)
                {
                    var cell = cells[i];
                    var cellValue = cell.CellValue == null ? string.Empty : cell.CellValue.InnerText;
                    int cellTextLength = cellValue.Length;

                    // A cell with no StyleIndex skips both adjustments and is measured by its text
                    // length alone. For a style listed in hyperlinkCellFormatValues, the length
                    // grows by 3 plus a quarter of itself rounded down, so 10 characters become 10
                    // + 3 + 2 = 15.
                    if (cell.StyleIndex != null && hyperlinkCellFormatValues.Contains(cell.StyleIndex))
                    {
                        //this is a hyperlink
                        int additionalLength = (int)Math.Truncate(cellTextLength / 4.0);
                        cellTextLength = cellTextLength + 3 + additionalLength; //for ' - view'
                    }

                    // A style index present in both arrays (6, 7 and 8) receives both adjustments.
                    if (cell.StyleIndex != null && dateCells.Contains(cell.StyleIndex))
                    {
                        //this is a date
                        cellTextLength++;
                    }

                    // The first cell seen at a position sets its entry. Later cells replace it
                    // only when strictly longer, so ties keep the earlier value.
                    if (maxColWidth.ContainsKey(i))
                    {
                        var current = maxColWidth[i];
                        if (cellTextLength > current)
                        {
                            maxColWidth[i] = cellTextLength;
                        }
                    }
                    else
                    {
                        maxColWidth.Add(i, cellTextLength);
                    }
                }
            }
            return maxColWidth;
        }

        /// <summary>
        /// Renders the whole table as a bare table element: the first row holds the column names,
        /// then each data row follows in column order, all as encoded td cells. A table with no
        /// columns still yields "&lt;table&gt;&lt;tr&gt;&lt;/tr&gt;&lt;/table&gt;".
        /// </summary>
        public static String ConvertToHTML(DataTable dt)
        {
            //Convert DataTable to HTML
            String htmlTable = "<table>";
            htmlTable += "<tr>";
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                htmlTable = htmlTable + "<td>" + HtmlText(dt.Columns[j].ColumnName) + "</td>";
            }
            htmlTable += "</tr>";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                htmlTable += "<tr>";
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // DBNull values print as empty cells, since their ToString is empty.
                    htmlTable = htmlTable + "<td>" + HtmlText(dt.Rows[i][j].ToString()) + "</td>";
                }
                htmlTable += "</tr>";
            }
            htmlTable += "</table>";

            return htmlTable;
        }

        /// <summary>
        /// Builds a complete HTML page for version reports: a fixed header table, then one body row
        /// per report filled through string.Format, then the closing tags. Header and body are
        /// separate tables, and the body table is pushed down by a top margin.
        /// </summary>
        public static String ConvertToHTML(IEnumerable<VersionReportDTO> reports)
        {
            String html = @"

<html>
 <head>
  <meta http-equiv='Content-Type' content='text/html; charset=utf-8' />
  <title>Пример веб-страницы</title>
 </head>
 <body>


            <div class='row position-sticky sticky-top task_thead_row z-index1 desktop'>
                <div class='col-12'>
                    <table class='table table-tasks'>
                        <thead>
                            <tr>
                                <th width='17px'>
                                </th>
                                <th width='170px'>
                                    <div class='d-flex'>
                                        <div>
                                            Title
                                        </div>
                                    </div>
                                </th>
                                <th width='170px'>
                                    <div class='d-flex'>
                                        <div>
                                            Module
                                        </div>
                                    </div>
                                </th>
                                <th width='170px'>
                                    <div class='d-flex'>
                                        <div>
                                            Type
                                        </div>
                                    </div>
                                </th>
                                <th width='170px'>
                                    <div class='d-flex'>
                                        <div>
                                            Subsystems
                                        </div>
                                    </div>
                                </th>
                                <th width='170px'>
                                    <div class='d-flex'>
                                        <div>
                                            Resolution
                                        </div>
                                    </div>
                                </th>
                                <th width='170px'>
                                    <div class='d-flex'>
                                        <div>
                                            Version
                                        </div>
                                    </div>
                                </th>
                                <th width='170px'>
                                    <div class='d-flex'>
                                        <div>
                                            Tester
                                        </div>
                                    </div>
                                </th>
                                <th width='170px'>
                                    <div class='d-flex'>
                                        <div>
                                            Test Date
                                        </div>
                                    </div>
                                </th>
                            </tr>
                        </thead>
                    </table>
                </div>
            </div>



            <div class='row'>
                <div class='col-12'>
                    <table class='table table-tasks' style='margin-top: 55px'>
                        <tbody>
";
            // reports must not be null, since the loop enumerates it directly. Each Priority must
            // be non-empty, because its first character is read, and indexing an empty string
            // throws IndexOutOfRangeException.
            foreach (var t in reports)
            {
                // Placeholders map by position to the arguments below. {0}, {9} and {10} are the
                // priority and {1} is its first character. {2} adds task_closed only when State is
                // exactly "Closed". {3} and {4} form the ViewTask link, {5}-{6}{7} print project
                // name, id and a space, {8} is the title, {11} to {16} are the descriptive fields
                // and {17} is LastChange. Any literal brace added to this template must be
                // doubled, or Format throws FormatException.
                html += string.Format(@"


                                <tr>
                                    <td width='6px' class='v_align_top'>
                                        <div class='priority {0}'>
                                            {1}
                                        </div>
                                    </td>
                                    <td colspan='5'>
                                        <div class='task_title {2}'>
                                            <a class='d-flex' href='/ViewTask/{3}/{4}'>
                                                <p>
                                                    {5}-{6} {7}
                                                </p>
                                                <p dir='auto'>
                                                    {8}
                                                </p>
                                            </a>
                                        </div>
                                        <div>
                                            <table class='table properties'>
                                                <tr>
                                                    <td width='170px' class='priority_full {9}'>
                                                        <div>
                                                            {10}
                                                        </div>
                                                    </td>
                                                    <td width='170px'>
                                                        {11}
                                                    </td>
                                                    <td width='170px'>
                                                        {12}
                                                    </td>
                                                    <td width='170px'>
                                                        {13}
                                                    </td>
                                                    <td width='170px'>
                                                        {14}
                                                    </td>
                                                    <td dir='auto' width='170px'>
                                                        {15}
                                                    </td>
                                                    <td dir='auto' width='170px'>
                                                        {16}
                                                    </td>
                                                    <td width='170px'>
                                                        {17}
                                                    </td>
                                                </tr>
                                            </table>
                                        </div>
                                    </td>
                                </tr>

",
HtmlText(t.Priority), HtmlText(t.Priority[0]), t.State == "Closed" ? "task_closed" : "",       
HtmlText(t.ProjectId), HtmlText(t.IdInProject), HtmlText(t.ProjectName), HtmlText(t.IdInProject), ' ', HtmlText(t.Title), HtmlText(t.Priority), HtmlText(t.Priority), 
String.IsNullOrWhiteSpace(t.Module) ? "Not specified" : HtmlText(t.Module), 
String.IsNullOrWhiteSpace(t.Type) ? "Not specified" : HtmlText(t.Type), 
String.IsNullOrWhiteSpace(t.Subsystems) ? "Not specified" : HtmlText(t.Subsystems), 
String.IsNullOrWhiteSpace(t.Resolution) ? "Not specified" : HtmlText(t.Resolution), 
String.IsNullOrWhiteSpace(t.Version) ? "Not specified" : HtmlText(t.Version), 
String.IsNullOrWhiteSpace(t.Tester) ? "Not specified" : HtmlText(t.Tester), 
HtmlText(t.LastChange));
            }
            // Closes the body table and the page opened by the first template.
            html += @"


                        </tbody>
                    </table>
                </div>
            </div>

 </body>
</html>

";

            return html;
        }

        /// <summary>
        /// Calls the page's clearStorage function; what it removes is decided by that script.
        /// </summary>
        public async Task ClearStorage()
        {
            await _jSRuntime.InvokeVoidAsync("clearStorage");
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so null fields render as nothing, and
        /// it formats non-string values with the current culture. HtmlEncode then makes characters
        /// such as &lt; and &amp; appear as &amp;lt; and &amp;amp; instead of being read as markup.
        /// </summary>
        private static string HtmlText(object value)
        {
            return System.Net.WebUtility.HtmlEncode(Convert.ToString(value));
        }
    }
}
