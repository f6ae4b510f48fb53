/*
 * Response row for a customer attached to an install package, with ids and matching names for the
 * customer, the requesting user and the executor.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TaskManager.API.Shared.RESMs.Versions
{
    public class InstallPackageCustomerRESM
    {
        /// <summary>
        /// Column maps this property to a source column named MainVersionId, so the query result
        /// must use that name.
        /// </summary>
        [Column("MainVersionId")]
        public int InstallPackageId { get; set; }
        public DateTime Date { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public int RequestedUserId { get; set; }
        public string RequestedUser { get; set; }
        public int ExecutorUserId { get; set; }
        public string ExecutorUser { get; set; }
        public bool IsComplite { get; set; }
    }
}
