/*
 * Carries the fields of a password reset, and its data annotations require Password and fail
 * validation when ConfirmPassword differs from it.
 */
namespace TaskManager.API.Shared.DTO
{
    using System.ComponentModel.DataAnnotations;

    public class ResetPasswordViewModel
    {
        public string Email { get; set; }
        public string MailLink { get; set; }

        [Required]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        [DataType(DataType.Password)]
        [Compare("Password", ErrorMessage = "The password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }
}
