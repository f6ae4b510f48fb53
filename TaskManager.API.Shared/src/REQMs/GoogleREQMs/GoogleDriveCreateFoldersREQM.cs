/*
 * Request body with a token, a parent folder id and folder names; FolderNames has no default, so
 * it is null unless set.
 */
using System.Collections.Generic;

namespace TaskManager.API.Shared.REQMs.GoogleREQMs
{
    public class GoogleDriveCreateFoldersREQM
    {
        public string Token { get; set; }

        public string ParentFolderId { get; set; }

        public List<string> FolderNames { get; set; }

    }
}
