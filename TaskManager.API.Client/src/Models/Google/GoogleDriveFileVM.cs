/*
 * Client-side view model that inherits every member of GoogleDriveFileRESM unchanged.
 */
namespace TaskManager.API.Client.Models.Google
{
    public class GoogleDriveFileVM : TaskManager.API.Shared.RESMs.Google.GoogleDriveFileRESM
    {
    }
}
