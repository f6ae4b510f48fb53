/*
 * Keyless query result carrying one flag: whether the user is an admin.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    [Keyless]
    public class IsUserAdmin
    {
        public bool IsAdmin { get; set; }
    }
}
