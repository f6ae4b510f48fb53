/*
 * Adds an IsEdited flag on top of the shared UserSpentTime entity.
 */
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Models
{
    public class UserSpentTimeVM : UserSpentTime
    {
        public bool IsEdited { get; set; }
    }
}
