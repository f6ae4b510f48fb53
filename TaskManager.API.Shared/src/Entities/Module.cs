/*
 * Module with a name and an optional pricing-method id.
 */
namespace TaskManager.API.Shared.Entities
{
    public class Module
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? PricingMethodId { get; set; }
    }
}
