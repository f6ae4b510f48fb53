/*
 * Per-user menu state with visibility flags, a guest-reporter flag and an optional count; UserId
 * is marked as the data-annotations key.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Models
{
    public class MenuItemsModel
    {
        [Key]
        public int UserId { get; set; }
        public string UserName { get; set; }
        public bool ShowSetting { get; set; }
        public bool ShowReports { get; set; }
        public bool ShowVersionReports { get; set; }
        public bool IsGuestReporter { get; set; }
        public int? WaitListCount { get; set; }
    }
}
