/*
 * An empty class that declares no members.
 */
namespace TaskManager.API.Shared.DTO.ApiModels
{
    public class AgileBoardMobileFilter
    {
    }
}
