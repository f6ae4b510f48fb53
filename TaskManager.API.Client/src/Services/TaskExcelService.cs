/*
 * Turns report data into .xlsx workbooks and hands them to the browser for download. Each Download
 * overload builds a list of columns, each pairing a header, a selector that reads one value from a
 * row, and a cell type, then passes the rows and columns to IExcelService.CreateExcelAsync. The
 * returned document's Value goes to the JS function downloadFromByteArray with ".xlsx" appended to
 * the given file name. Spent time arrives in minutes and is written as decimal hours through a
 * shared helper.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Features;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models.Reports;
using TaskManager.API.Shared.RawDTOs;

namespace TaskManager.API.Client.Services
{
    public class TaskExcelService : ITaskExcelService
    {
        private readonly IExcelService _excelService;
        private readonly IJSRuntime jSRuntime;

        public TaskExcelService(IExcelService excelService, IJSRuntime jSRuntime)
        {
            _excelService = excelService;
            this.jSRuntime = jSRuntime;
        }

        /// <summary>
        /// Exports a list of report rows, including target version and submitter columns that the
        /// single-report export below does not have.
        /// </summary>
        public async Task Download(List<TaskManager.API.Shared.Entities.ReportDTO> reports, string fileName)
        {
            // InlineString columns carry text, while Number columns carry the id in project, spent
            // hours, rate and sum.
            List<ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>> excelColumns = new List<ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>>()
            {
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Project Name", r => r.ProjectName, CellValues.InlineString),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Id In Project", r => r.IdInProject, CellValues.Number),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Title", r => r.Title, CellValues.InlineString),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Module", r => r.Module, CellValues.InlineString),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Type", r => r.Type, CellValues.InlineString),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Target Version", r => r.TargetVersion, CellValues.InlineString),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Customer", r => r.Customer, CellValues.InlineString),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Submitter", r => r.Submitter, CellValues.InlineString),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Fixer", r => r.Fixer, CellValues.InlineString),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Spent Time", r => ConvertMinutesToDecimalHours(r.SpentTime), CellValues.Number),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Rate", r => r.Rate, CellValues.Number),
                new ExcelColumnInfo<TaskManager.API.Shared.Entities.ReportDTO>("Sum", r => r.Sum, CellValues.Number)

            };

            var document = await _excelService.CreateExcelAsync(reports, excelColumns);
            await jSRuntime.InvokeVoidAsync("downloadFromByteArray", document.Value, fileName + ".xlsx");
        }

        /// <summary>
        /// Splits minutes into whole hours by integer division and adds the remainder as a fraction
        /// of an hour, then rounds to two places: 135 gives 2 + 15/60 = 2.25, and 100 gives 1 +
        /// 40/60 ≈ 1.6667, rounded to 1.67. A null input returns null, so the selector yields null
        /// for that row.
        /// </summary>
        private decimal? ConvertMinutesToDecimalHours(int? minutes)
        {
            if (minutes == null)
                return null;

            var hours = minutes.Value / 60;
            var remainingMinutes = minutes.Value % 60;
            var decimalPart = (decimal)remainingMinutes / 60; // Convert remaining minutes to a fraction of an hour

            var decimalValue = hours + decimalPart; // Combine the whole hours and fractional part
            return Math.Round(decimalValue, 2); // Round to 2 decimal places
        }

        /// <summary>
        /// Maps a nullable bool to the text "True" or "False", and null to null.
        /// </summary>
        private string ConvertBoolToValidExcelString(bool? value)
        {
            if (value == null)
                return null;

            return value == true ? "True" : "False";
        }

        /// <summary>
        /// Exports the time entries of a single report: each task in report.Tasks becomes one
        /// ReportRawDTO row, and the report-level Customer is copied onto every row.
        /// </summary>
        public async Task Download(ReportModel report, string fileName)
        {
            // Dates and times are formatted to text here (yyyy-MM-dd, HH:mm) and written as inline
            // strings, so a null date or time gives a null value; the "User" header shows the
            // fixer name, and Billable is passed through unformatted.
            List<ExcelColumnInfo<ReportRawDTO>> excelColumns = new List<ExcelColumnInfo<ReportRawDTO>>()
            {
                new ExcelColumnInfo<ReportRawDTO>("Project Name", r => r.ProjectName, CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("Id In Project", r => r.IdInProject, CellValues.Number),
                new ExcelColumnInfo<ReportRawDTO>("Title", r => r.Title, CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("Module", r => r.Module, CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("Type", r => r.Type, CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("Customer", r => r.Customer, CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("User", r => r.Fixer, CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("Resolution", r => r.Resolution, CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("Date", r => r.Date?.ToString("yyyy-MM-dd"), CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("Start", r => r.StartTime?.ToString("HH:mm"), CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("End", r => r.EndTime?.ToString("HH:mm"), CellValues.InlineString),
                new ExcelColumnInfo<ReportRawDTO>("Spent Time", r => ConvertMinutesToDecimalHours(r.SpentTime), CellValues.Number),
                new ExcelColumnInfo<ReportRawDTO>("Rate", r => r.Rate, CellValues.Number),
                new ExcelColumnInfo<ReportRawDTO>("Sum", r => r.Sum, CellValues.Number),
                new ExcelColumnInfo<ReportRawDTO>("Billable", r => r.Billable, CellValues.InlineString),
            };

            // Fields such as FixerId, Id, ProjectId, HourlyReportCompleted and InvoiceIssued are
            // copied too, but only values picked by the column selectors above reach the sheet.
            List<ReportRawDTO> rawData = new List<ReportRawDTO>();
            foreach(var task in report.Tasks)
            {
                var rawDTO = new ReportRawDTO() { 
                    Date=task.Date,
                    StartTime = task.StartTime,
                    EndTime = task.EndTime,
                    Billable = task.Billable,
                    Customer = report.Customer,
                    Fixer = task.FixerName,
                    FixerId = task.FixerId,
                    Id = task.Id,
                    HourlyReportCompleted = task.HourlyReportCompleted,
                    IdInProject = task.IdInProject,
                    InvoiceIssued = task.InvoiceIssued,
                    Module = task.Module,
                    ProjectId = task.ProjectId,
                    ProjectName = task.ProjectName,
                    Rate = task.Rate,
                    Resolution = task.Resolution,
                    SpentTime = task.SpentTime,
                    Sum = task.Sum,
                    Title = task.Title,
                    Type = task.Type
                };
                rawData.Add(rawDTO);
            }

            // An empty Tasks list still produces a call to CreateExcelAsync and a download, with
            // no data rows.
            var document = await _excelService.CreateExcelAsync(rawData, excelColumns);
            await jSRuntime.InvokeVoidAsync("downloadFromByteArray", document.Value, fileName + ".xlsx");
        }

        /// <summary>
        /// Exports version test results; the "Target Version" column reads the Version property,
        /// and LastChange is formatted as "yyyy-MM-dd HH:mm" for the "Test date" column.
        /// </summary>
        public async Task Download(List<VersionReportModel> reports, string fileName)
        {
            List<ExcelColumnInfo<VersionReportModel>> excelColumns = new List<ExcelColumnInfo<VersionReportModel>>()
            {
                new ExcelColumnInfo<VersionReportModel>("Project Name", r => r.ProjectName, CellValues.InlineString),
                new ExcelColumnInfo<VersionReportModel>("Id In Project", r => r.IdInProject, CellValues.Number),
                new ExcelColumnInfo<VersionReportModel>("Title", r => r.Title, CellValues.InlineString),
                new ExcelColumnInfo<VersionReportModel>("Module", r => r.Module, CellValues.InlineString),
                new ExcelColumnInfo<VersionReportModel>("Resolution", r => r.Resolution, CellValues.InlineString),
                new ExcelColumnInfo<VersionReportModel>("Target Version", r => r.Version, CellValues.InlineString),
                new ExcelColumnInfo<VersionReportModel>("Tester", r => r.Tester, CellValues.InlineString),
                new ExcelColumnInfo<VersionReportModel>("Test date", r => r.LastChange.ToString("yyyy-MM-dd HH:mm"), CellValues.InlineString),

            };

            var document = await _excelService.CreateExcelAsync(reports, excelColumns);
            await jSRuntime.InvokeVoidAsync("downloadFromByteArray", document.Value, fileName + ".xlsx");
        }
    }
}
