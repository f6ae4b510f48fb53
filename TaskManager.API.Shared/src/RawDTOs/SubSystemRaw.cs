/*
 * Flat row pairing a subsystem's id, name and project with one version id and version name.
 */
namespace TaskManager.API.Shared.RawDTOs
{
    public class SubSystemRaw
    {
        public int SubSystemId { get; set; }
        public string SubSystemName { get; set; }

        public int ProjectId { get; set; }

        public int SubSystemVersionsId { get; set; }
        public string SubSystemVersions { get; set; }
    }
}
