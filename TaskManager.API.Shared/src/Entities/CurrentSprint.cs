/*
 * Query result holding one sprint id, marked as its key.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    public class CurrentSprint
    {
        [Key]
        public int SprintId { get; set; }
    }
}
