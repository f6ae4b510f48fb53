/*
 * A calendar's id and its summary text.
 */
namespace TaskManager.API.Shared.Models
{
    public class CalendarModel
    {
        public string Id { get; set; }
        public string Summary { get; set; }
    }
}
