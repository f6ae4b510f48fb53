/*
 * Data for one alert: its message, its AlertType and whether it closes by itself. The constructor
 * leaves ViewId null.
 */
namespace TaskManager.API.Client.Features
{
    public class AlertViewModel
    {
        public string ViewId { get; set; }
        public string Message { get; set; }
        public AlertType Type { get; set; }
        public bool AutoClose { get; set; }

        public AlertViewModel(string message, AlertType type, bool autoClose)
        {
            Message = message;
            Type = type;
            AutoClose = autoClose;
        }
    }
}
