/*
 * Request body naming a subsystem in an install package by two required ids, with an optional
 * version id, an optional executor id and a folder path string.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class UpdateInstallPackageSubSystemREQM
    {
        public int InstallPackageId { get; set; }
        public int SubSystemId { get; set; } 
        public int? SubSystemVersion { get; set; }
        public int? ExecutorId { get; set; }
        public string FolderPath { get; set; }
    }
}
