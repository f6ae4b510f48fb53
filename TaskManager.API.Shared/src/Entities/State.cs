/*
 * Named state with a Sort number for ordering.
 */
namespace TaskManager.API.Shared.Entities
{
    public class State
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
    }
}
