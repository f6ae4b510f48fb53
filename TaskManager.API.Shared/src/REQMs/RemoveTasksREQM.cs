/*
 * Request body holding several task ids wrapped in IDS, as DomainInfo builds, plus a ProjectId.
 */
using TaskManager.API.Shared.DTO;

namespace TaskManager.API.Shared.REQMs
{
    public class RemoveTasksREQM
    {
        public IDS IDS { get; set; }

        public int ProjectId { get; set; }
    }
}
