/*
 * Organization with a name; tasks point to it as requesting customer and through
 * TaskCustomerLinks.
 */
namespace TaskManager.API.Shared.Entities
{
    public class Organization
    {
        public int Id { get; set; }
        public string OrganizationName { get; set; }
    }
}
