/*
 * Renders the given version reports, together with the selected filters, into HTML through
 * PDFTemplateVersionReports and passes that HTML to the JS function printHtmlAsPdf to produce a
 * PDF. DownloadPdf returns the task from Task.Run, so callers must await it to see completion or
 * any exception from rendering or interop.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Templates;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Filters;

namespace TaskManager.API.Client.Services
{
    public class VersionReportPDFService
    {
        private readonly IJSRuntime jsRuntime;
        private readonly AlertService alertService;
        private readonly NavigationManager navigationManager;
        private readonly ITaskRest taksRest;

        public VersionReportPDFService(IJSRuntime jsRuntime, AlertService alertService, NavigationManager navigationManager, ITaskRest taksRest)
        {
            this.jsRuntime = jsRuntime;
            this.alertService = alertService;
            this.navigationManager = navigationManager;
            this.taksRest = taksRest;
        }

        public Task DownloadPdf(List<PresetFilter> selectedFilters, params VersionReportModel[] items)
        {
            return Task.Run(async () => 
            {
                string htmlResult = PDFTemplateVersionReports.RenderHtml(selectedFilters, items);
                // The document name uses the first item's project name; with a null or empty items
                // array it is just "VersionReports_".
                await jsRuntime.InvokeVoidAsync("printHtmlAsPdf", htmlResult, $"VersionReports_{items?.FirstOrDefault()?.ProjectName}");
            });
        }
    }
}
