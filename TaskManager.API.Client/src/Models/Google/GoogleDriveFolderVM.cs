/*
 * Client-side view model that inherits every member of GoogleDriveFolderRESM unchanged.
 */
namespace TaskManager.API.Client.Models.Google
{
    public class GoogleDriveFolderVM : TaskManager.API.Shared.RESMs.Google.GoogleDriveFolderRESM
    {
    }
}
