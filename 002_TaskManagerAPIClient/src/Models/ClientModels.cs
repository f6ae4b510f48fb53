using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.RESMs.Tasks;
using TaskManager.API.Shared.RESMs.Versions;

namespace TaskManager.API.Client.Models
{
    public class UpdateTaskVM : UpdateTaskRESM
    {
    }

    public class UserSpentTimeVM : UserSpentTime
    {
        public bool IsEdited { get; set; }
    }

    public class InstallPackageVM : InstallPackageRESM
    {
    }

    public class InstallPackageCustomerVM : InstallPackageCustomerRESM
    {
    }

    public class InstallPackageSubSystemVM : InstallPackageSubSystemRESM
    {
    }
}

namespace TaskManager.API.Client.Models.Versions
{
    public class InstallPackageTaskVM : InstallPackageTaskRESM
    {
    }
}

namespace TaskManager.API.Client.Models.Shared
{
    public class SubSystemVM : TaskManager.API.Shared.RawDTOs.SubSystemRaw
    {
    }
}

namespace TaskManager.API.Client.Models.Google
{
    public class GoogleDriveFolderVM : TaskManager.API.Shared.RESMs.Google.GoogleDriveFolderRESM
    {
    }

    public class GoogleDriveFileVM : TaskManager.API.Shared.RESMs.Google.GoogleDriveFileRESM
    {
    }
}

namespace TaskManager.API.Client.Models
{
    /// <summary>
    /// A file dropped on a DropContainerFile, as the drop-zone script hands it over (Content and Data hold the bytes in base64).
    /// </summary>
    public class DropFileVM
    {
        public string Name { get; set; }
        public string Content { get; set; }
        public byte[] Data { get; set; }
    }
}
