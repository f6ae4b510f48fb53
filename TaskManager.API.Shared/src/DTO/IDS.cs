/*
 * Wraps a list of integer ids built from a list, a single id, or the Id values of id-name pairs.
 */
namespace TaskManager.API.Shared.DTO
{
    using System.Collections.Generic;
    using System.Linq;
    using TaskManager.API.Shared.Entities;

    public class IDS
    {
        public List<int> Ids { get; set; }

        public IDS(List<int> Ids)
        {
            this.Ids = Ids;
        }
        public IDS(int id)
        {
            this.Ids = new List<int>() { id };
        }
        /// <summary>
        /// Projects each pair to its Id, keeping order and duplicates.
        /// </summary>
        public IDS(List<IdNameDTO> Ids)
        {
            this.Ids = Ids.Select(s => s.Id).ToList();
        }
        /// <summary>
        /// Leaves Ids null until it is set.
        /// </summary>
        public IDS()
        {
        }
    }
}
