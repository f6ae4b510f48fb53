/*
 * Adds nothing to MobileTasksFilterDTO; only its type name differs.
 */
namespace TaskManager.API.Shared.DTO.ApiModels
{
    public class TasksMobileFilterDTO : MobileTasksFilterDTO
    {
    }
}
