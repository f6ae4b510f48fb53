/*
 * Request body linking a customer and an executor to an install package; Date is nullable while
 * the three ids are required ints.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class AddUpdateInstallPackageCustomerREQM
    {
        public int InstallPackageId { get; set; }
        public int CustomerId { get; set; }
        public DateTime? Date { get; set; }
        public int ExecutorId { get; set; }
    }
}
