/*
 * An empty request class that declares no members.
 */
namespace TaskManager.API.Shared.REQMs
{
    public class GetIssuesTasksREQM
    {
    }
}
