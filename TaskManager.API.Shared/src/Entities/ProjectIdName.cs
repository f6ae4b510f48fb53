/*
 * Id and name of an item together with a project id.
 */
namespace TaskManager.API.Shared.Entities
{
    public class ProjectIdName
    {
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public string Name { get; set; }
    }
}
