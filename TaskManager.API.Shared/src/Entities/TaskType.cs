using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// A task type option, held as an id and a display name.
    /// </summary>
    public class TaskType
    {
        public int Id { get; set; }

        public string Name { get; set; }

    }
}
