/*
 * Refit contract for the server's Google endpoints: listing calendars and their events, getting an
 * access token from a refresh value, changing an event's date and time, and Drive upload and
 * folder create or rename. Every call is a POST under /api/Google, and each reply is deserialized
 * into the declared return type.
 */
using Microsoft.AspNetCore.Mvc;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Client.Models.Google;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Models;
using TaskManager.API.Shared.REQMs;

namespace TaskManager.API.Client.Interfaces
{
    public interface IGoogleRest
    {
        [Post("/api/Google/GetGoogleCalendars")]
        Task<List<CalendarModel>> GetCalendars([Body] GetGoogleCalendarsREQM reqm);
        [Post("/api/Google/GetGoogleCalendarEvents")]
        Task<List<GoogleCalendarEventModel>> GetGoogleCalendarEvents([Body] GetGoogleCalendarEventsREQM reqm);
        /// <summary>
        /// The new access token comes back as a plain string.
        /// </summary>
        [Post("/api/Google/GetAccessTokenByRefresh")]
        Task<string> GetAccessTokenByRefresh(string refresh);

        [Post("/api/Google/UpdateEventDateTime")]
        Task<bool> UpdateEventDateTime(UpdateEventDateTimeREQM reqm);

        // Google Drive
        [Post("/api/Google/UploadFileToDrive")]
        Task<GoogleDriveFileVM> UploadFileToDrive([FromBody] TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveUploadREQM reqm);

        /// <summary>
        /// Returns a single GoogleDriveFolderVM for the nested folder request.
        /// </summary>
        [Post("/api/Google/CreateNestedFolders")]
        Task<GoogleDriveFolderVM> CreateNestedFolders([FromBody] TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveCreateFoldersREQM reqm);

        [Post("/api/Google/RenameFolder")]
        Task<GoogleDriveFolderVM> RenameFolder([FromBody] TaskManager.API.Shared.REQMs.GoogleREQMs.GoogleDriveRenameFolderREQM reqm);
    }
}
