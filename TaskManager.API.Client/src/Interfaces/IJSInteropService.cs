using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Client.Interfaces
{
    public interface IJSInteropService
    {
        /// <summary>
        /// Set page state to storage
        /// </summary>
        /// <typeparam name="T">Type is a page state</typeparam>
        /// <param name="key">Key to identify page</param>
        /// <param name="item">State item</param>
        Task SetPageState<T>(string key, T item) where T : PageStateBase;

        /// <summary>
        /// Get page state from storage
        /// </summary>
        /// <typeparam name="T">Type is a page state</typeparam>
        /// <param name="key">Key to identify page</param>
        Task<T> GetPageState<T>(string key) where T : PageStateBase;

        Task SetPageStateString<T>(string key, T item) where T : PageStateBase;
        Task<string> GetPageJson<T>(string key) where T : PageStateBase;

        Task ExportReportToExcel(IEnumerable<ReportDTO> reports, string manufacturer, DateTime fromDate, DateTime toDate);
        Task ExportReportToExcel(IEnumerable<TaskDTO> tasks);
        Task ExportReportToExcel(IEnumerable<VersionReportDTO> reports);

        Task ClearStorage();
        Task ConsoleShowError(string message);
    }
}
