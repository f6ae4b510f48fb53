/*
 * Minimal project shape carrying only its id and name.
 */
namespace TaskManager.API.Shared.Entities
{
    public class ProjectDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
