/*
 * Holds the register form. Token and TempPass pass through the page as hidden values, and the
 * password must be entered twice.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Client.Pages.Account
{
    /// <summary>
    /// The new password form of the invitation link (Register).
    /// </summary>
    public class InputModel
    {
        public string Token { get; set; }
        public string TempPass { get; set; }

        [Required]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// This field is not Required itself, but Compare fails whenever it differs from Password.
        /// </summary>
        [DataType(DataType.Password)]
        [Compare("Password", ErrorMessage = "The password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }
}
