/*
 * Request body pairing a filter Preset with a ChangedTasks id list that has no default and may be
 * null.
 */
using System.Collections.Generic;
using TaskManager.API.Shared.Filters;

namespace TaskManager.API.Shared.REQMs
{
    public class GetTasksByPresetREQM
    {
        public Preset Preset { get; set; }
        public List<int> ChangedTasks { get; set; }
    }
}
