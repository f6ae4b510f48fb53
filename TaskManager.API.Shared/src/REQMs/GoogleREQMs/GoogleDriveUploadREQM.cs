/*
 * Request body for an upload: token, file name, MIME type and target folder id, with the file
 * content carried as a string rather than a byte array.
 */
namespace TaskManager.API.Shared.REQMs.GoogleREQMs
{
    public class GoogleDriveUploadREQM
    {
        public string Token { get; set; }

        public string FileName { get; set; }

        public string MimeType { get; set; }

        public string FileBytes { get; set; }

        public string FolderId { get; set; }
    }
}
