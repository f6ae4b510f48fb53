/*
 * Request body naming an install package and one customer by their two ids.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class DeleteInstallPackageCustomerREQM
    {
        public int InstallPackageId { get; set; }
        public int CustomerId { get; set; }
    }
}
