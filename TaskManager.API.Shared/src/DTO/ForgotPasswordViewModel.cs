/*
 * Holds the email for a forgotten-password request; it must be present and email-shaped.
 */
namespace TaskManager.API.Shared.DTO
{
    using System.ComponentModel.DataAnnotations;

    public class ForgotPasswordViewModel
    {
        [Required]
        [EmailAddress]
        public string Email { get; set; }
    }
}
