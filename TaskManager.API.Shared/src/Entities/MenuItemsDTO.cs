/*
 * Keyless query result of four flags: which menu sections to show and whether the user is a guest
 * reporter.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    [Keyless]
    public class MenuItemsDTO
    {
        public bool ShowSetting { get; set; }
        public bool ShowReports { get; set; }
        public bool ShowVersionReports { get; set; }
        public bool IsGuestReporter { get; set; }
    }
}
