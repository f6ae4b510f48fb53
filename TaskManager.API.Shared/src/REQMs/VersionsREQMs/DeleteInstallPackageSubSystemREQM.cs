/*
 * Request body naming an install package and one subsystem within it by their two ids.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class DeleteInstallPackageSubSystemREQM
    {
        public int InstallPackageId { get; set; }
        public int SubSystemId { get; set; }
    }
}
