/*
 * Request body holding a MainVersionId, module and subsystem id lists and a criteria string; both
 * lists have no default and are null unless set.
 */
using System.Collections.Generic;

namespace TaskManager.API.Shared.REQMs.VersionsREQMs
{
    public class GetInstallPackageTasksREQM
    {
        public int MainVersionId { get; set; }

        public List<int> Modules { get; set; }

        public List<int> SubSystems { get; set; }

        public string Criteria { get; set; }

    }
}
