using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// A task state option, held as an id and its display text.
    /// </summary>
    public class TaskState
    {
        
        public int Id { get; set; }

        public string Text { get; set; }
    }
}
