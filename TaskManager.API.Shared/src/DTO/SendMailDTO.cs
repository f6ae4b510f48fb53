/*
 * Holds the recipient address, subject and message text for one mail.
 */
namespace TaskManager.API.Shared.DTO
{
    public class SendMailDTO
    {
        public string MailAddress { get; set; }
        public string Message { get; set; }
        public string Subject { get; set; }
    }
}
