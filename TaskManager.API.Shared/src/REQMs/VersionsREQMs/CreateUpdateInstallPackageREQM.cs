/*
 * Request body with a name, project and comment for an install package; InstallPackageId is the
 * only nullable field and may be left unset.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class CreateUpdateInstallPackageREQM
    {
        public int? InstallPackageId { get; set; }
        public string InstallPackageName { get; set; }
        public int ProjectId { get; set; }
        public string Comment { get; set; }
    }
}
