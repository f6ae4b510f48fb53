/*
 * Holds plain data carriers: an immutable positional record pairing a module with an optional
 * document name and link, and a mutable report row whose string fields feed one computed,
 * read-only label.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.DTO
{
    public record UpdateModuleDocumentDTO(int ModuleId, int? ModuleDocumentId, string ModuleDocumentName, string ModuleDocumentLink);
    public class VersionReportDTO
    {
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public int IdInProject { get; set; }
        public string Title { get; set; }
        public string ProjectName { get; set; }
        public string TargetVersion { get; set; }
        public string Priority { get; set; }
        public string State { get; set; }
        public string Module { get; set; }
        public string Resolution { get; set; }
        public string Tester { get; set; }
        public string LastChange { get; set; }
        public string Version { get; set; }
        public string Type { get; set; }
        public string Subsystems { get; set; }
        /// <summary>
        /// Recomputed on each read: ProjectName "Alpha" with IdInProject 12 yields "Alpha\n12"; a
        /// null ProjectName concatenates as empty, yielding "\n12".
        /// </summary>
        public string ProjectNameWithId { get => ProjectName + "\n" + IdInProject; }
    }

}
