/*
 * Join row linking a task to a customer organization, so one task can have several customers.
 */
namespace TaskManager.API.Shared.Entities
{
    public class TaskCustomerLinks
    {
        public int Id { get; set; }
        public int TaskId { get; set; }
        public ApplicationTask Task { get; set; }

        public int CustomerId { get; set; }
        public Organization Customer { get; set; }
    }
}
