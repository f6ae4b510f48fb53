/*
 * Contract for downloading reports as a file under a given name, with overloads for a report DTO
 * list, a single report and a list of version reports.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models.Reports;

namespace TaskManager.API.Client.Services
{
    public interface ITaskExcelService
    {
        Task Download(List<ReportDTO> reports, string fileName);
        Task Download(ReportModel report, string fileName);
        Task Download(List<VersionReportModel> reports, string fileName);
    }
}
