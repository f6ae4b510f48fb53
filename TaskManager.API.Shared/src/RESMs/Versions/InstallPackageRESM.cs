/*
 * Response row describing one install package with its project, date, requesting user and comment.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TaskManager.API.Shared.RESMs.Versions
{
    public class InstallPackageRESM
    {
        /// <summary>
        /// Column attributes read the id and name from columns named MainVersionId and
        /// MainVersionName.
        /// </summary>
        [Column("MainVersionId")]
        public int InstallPackageId { get; set; }
        [Column("MainVersionName")]
        public string InstallPackageName { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public DateTime? Date { get; set; }
        public string RequestedUser { get; set; }
        public string Comment { get; set; }
    }
}
