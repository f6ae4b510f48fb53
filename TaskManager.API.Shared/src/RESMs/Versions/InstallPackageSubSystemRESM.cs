/*
 * Response row for one subsystem within an install package: its chosen version, executor,
 * completion state and date, and folder path.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TaskManager.API.Shared.RESMs.Versions
{
    public class InstallPackageSubSystemRESM
    {
        /// <summary>
        /// Each renamed property is read from the column named in its Column attribute; for
        /// example, FolderPath comes from SubSystemVersionPath.
        /// </summary>
        [Column("MainVersionId")]
        public int InstallPackageId { get; set; }
        public int SubSystemId { get; set; }
        public string SubSystemName { get; set; }
        /// <summary>
        /// The column SubSystemVersion holds the numeric id, while the string property of that name
        /// comes from SubSystemVersionName.
        /// </summary>
        [Column("SubSystemVersion")]
        public int SubSystemVersionId { get; set; }
        [Column("SubSystemVersionName")]
        public string SubSystemVersion { get; set; }
        [Column("ExecutorUserId")]
        public int? ExecutorId { get; set; }
        [Column("ExecutorUser")]
        public string ExecutorName { get; set; }
        public bool IsComplite { get; set; }
        public DateTime? CompliteDate { get; set; }
        [Column("SubSystemVersionPath")]
        public string FolderPath { get; set; }
    }
}
