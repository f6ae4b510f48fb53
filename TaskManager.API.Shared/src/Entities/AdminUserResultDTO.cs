/*
 * Keyless EF Core result shape reporting success, whether the user exists, and an admin name.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    [Keyless]
    public class AdminUserResultDTO
    {
        public bool Success { get; set; }
        public bool IsUserExists { get; set; }
        public string AdminName { get; set; }
    }
}
