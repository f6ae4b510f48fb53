/*
 * Response body returning a Drive folder's FolderId together with its FolderPath string.
 */
namespace TaskManager.API.Shared.RESMs.Google
{
    public class GoogleDriveFolderRESM
    {
        public string FolderId { get; set; }

        public string FolderPath { get; set; }
    }
}
