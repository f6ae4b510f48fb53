/*
 * Flattens a VersionReportDTO into display strings for a version report view, copying each field
 * once in the constructor.
 */
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Services
{
    public class VersionReportVM
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Module { get; set; }
        public string Resolution { get; set; }
        public string TargetVersion { get; set; }
        public string Version { get; set; }
        public string Tester { get; set; }
        public string TestDate { get; set; }
        public string Type { get; set; }
        public string Subsystems { get; set; }


        /// <summary>
        /// Id is taken from ProjectNameWithId rather than a separate id field, and TestDate from
        /// LastChange; a null DTO throws NullReferenceException on the first property read.
        /// </summary>
        public VersionReportVM(VersionReportDTO versionReport)
        {
            Id = versionReport.ProjectNameWithId;
            Title = versionReport.Title;
            Module = versionReport.Module;
            Resolution = versionReport.Resolution;
            TargetVersion = versionReport.TargetVersion;
            Version = versionReport.Version;
            Tester = versionReport.Tester;
            TestDate = versionReport.LastChange;
            Type = versionReport.Type;
            Subsystems = versionReport.Subsystems;
        }
    }
}
