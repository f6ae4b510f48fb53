/*
 * Extends the Identity user with an int key, invite fields, a name and an optional organization
 * link.
 */
using Microsoft.AspNetCore.Identity;

namespace TaskManager.API.Shared.Entities
{
    public class User : IdentityUser<int>
    {
        public int InviteStatus { get; set; }

        public string Surname { get; set; }

        public string InviteToken { get; set; }

        public string Name { get; set; }

        public string TempPass { get; set; }

        /// <summary>
        /// A nullable CustomerId lets a user belong to no organization; Customer holds the related
        /// Organization when one is set.
        /// </summary>
        public int? CustomerId { get; set; }

        public Organization Customer { get; set; }

        public bool IsGlobalAdmin { get; set; }
    }
}
