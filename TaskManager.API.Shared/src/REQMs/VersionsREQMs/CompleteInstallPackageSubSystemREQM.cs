/*
 * Request body that sets the IsComplite flag for one subsystem within an install package, both
 * named by id.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class CompleteInstallPackageSubSystemREQM
    {
        public int InstallPackageId { get; set; }
        public int SubSystemId { get; set; }
        public bool IsComplite { get; set; }
    }
}
