/*
 * Response body returning a Drive file's FileId together with its FilePath string.
 */
namespace TaskManager.API.Shared.RESMs.Google
{
    public class GoogleDriveFileRESM
    {
        public string FileId { get; set; }

        public string FilePath { get; set; }
    }
}
