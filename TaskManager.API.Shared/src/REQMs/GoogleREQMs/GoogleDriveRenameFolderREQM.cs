/*
 * Request body holding a token, the id of one folder and a Name.
 */
namespace TaskManager.API.Shared.REQMs.GoogleREQMs
{
    public class GoogleDriveRenameFolderREQM
    {
        public string Token { get; set; }

        public string FolderId { get; set; }

        public string Name { get; set; }

    }
}
