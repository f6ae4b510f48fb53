/*
 * Holds a hub URL that is supplied through the constructor.
 */
namespace TaskManager.API.Shared.Infrastructure
{
    public class SignarHubConfiguration
    {
        public string Url { get; set; }
        public SignarHubConfiguration(string url)
        {
            Url = url;
        }
    }
}
