/*
 * Response row for a task listed under an install package, with its project, module, requesting
 * customer and subsystem version.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace TaskManager.API.Shared.RESMs.Versions
{
    public class InstallPackageTaskRESM
    {
        public int Id { get; set; }
        public string ProjectName { get; set; }
        public int ProjectId { get; set; }
        public int IdInProject { get; set; }
        public string Title { get; set; }
        public int ModuleId { get; set; }
        /// <summary>
        /// ModuleName and CustomerName are read from columns named Module and RequestedByCustomer.
        /// </summary>
        [Column("Module")]
        public string ModuleName { get; set; }
        public int CustomerId { get; set; }
        [Column("RequestedByCustomer")]
        public string CustomerName { get; set; }
        public int SubsystemId { get; set; }
        public string SubsystemName { get; set; }
        public int SubSystemVersion { get; set; }
    }
}
