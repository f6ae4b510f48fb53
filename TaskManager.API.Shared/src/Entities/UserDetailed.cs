using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    /// <summary>
    /// Carries user fields for editing, with validation on the name, surname and email.
    /// </summary>
    public class UserDetailed
    {
        public int Id { get; set; }
        public string UserName { get; set; }

        [Required]
        public string Name { get; set; }
        [Required]
        public string Surname { get; set; }

        /// <summary>
        /// Email must be present and in valid address format.
        /// </summary>
        [Required]
        [EmailAddress]
        public string Email { get; set; }

        /// <summary>
        /// Id, UserName and CustomerId have no validation attributes.
        /// </summary>
        public int? CustomerId { get; set; }
    }
}
