/*
 * Request body naming one install package solely by its InstallPackageId.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class DeleteInstallPackageREQM
    {
        public int InstallPackageId { get; set; }
    }
}
