/*
 * Request body that sets an IsCompleted flag for one customer, named by CustomerId, within the
 * install package named by InstallPackageId.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class CompleteInstallPackageCustomerREQM
    {
        public int InstallPackageId { get; set; }
        public int CustomerId { get; set; }
        public bool IsCompleted { get; set; }
    }
}
