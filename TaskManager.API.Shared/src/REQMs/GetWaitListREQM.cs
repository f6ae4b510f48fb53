/*
 * An empty request class with no members.
 */
namespace TaskManager.API.Shared.REQMs
{
    public class GetWaitListREQM
    {
    }
}
