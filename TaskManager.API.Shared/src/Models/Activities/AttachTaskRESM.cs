/*
 * Data carrier for a task with ids, project name, title, module and requesting customer, where
 * ModuleId and CustomerId are optional nullable ints.
 */
namespace TaskManager.API.Shared.Models.Activities
{
    public class AttachTaskRESM
    {
        public int Id { get; set; }
        public int IdInProject { get; set; }
        public string ProjectName { get; set; }
        public string Title { get; set; }
        public string Module { get; set; }
        public int? ModuleId { get; set; }
        public int? CustomerId { get; set; }
        public string RequestedByCustomer { get; set; }
    }
}
