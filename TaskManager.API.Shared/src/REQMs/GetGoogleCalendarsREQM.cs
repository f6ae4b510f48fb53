/*
 * Request body whose only content is a Token string.
 */
namespace TaskManager.API.Shared.REQMs
{
    public class GetGoogleCalendarsREQM
    {
        public string Token { get; set; }
    }
}
