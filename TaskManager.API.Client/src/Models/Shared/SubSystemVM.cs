/*
 * Client-side view model that inherits every member of SubSystemRaw unchanged.
 */
namespace TaskManager.API.Client.Models.Shared
{
    public class SubSystemVM : TaskManager.API.Shared.RawDTOs.SubSystemRaw
    {
    }
}
