/*
 * Carries one team member's account fields and role list, and treats UserId alone as the member's
 * identity.
 */
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Shared.DTO
{
    public class TeamViewModel
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }

        public List<IdNameDTO> Roles { get; set; } = new List<IdNameDTO>();

        /// <summary>
        /// Entries sharing a UserId compare equal even when names or roles differ, so hashed
        /// collections keep one entry per user.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is TeamViewModel && ((TeamViewModel)obj).UserId == this.UserId;
        }

        public override int GetHashCode()
        {
            return UserId.GetHashCode();
        }
    }
}
