/*
 * Query result holding one count, which doubles as its key.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    public class CountDTO
    {
        [Key]
        public int WaitListCount { get; set; }
    }
}
