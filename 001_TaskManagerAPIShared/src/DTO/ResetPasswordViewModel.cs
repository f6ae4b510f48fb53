namespace TaskManager.API.Shared.DTO
{
    public class ResetPasswordViewModel
    {
        public string Email { get; set; }
        public string MailLink { get; set; }
    }
}
