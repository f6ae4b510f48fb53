/*
 * Client-side view model that inherits every member of UpdateTaskRESM unchanged.
 */
using TaskManager.API.Shared.RESMs.Tasks;

namespace TaskManager.API.Client.Models
{
    public class UpdateTaskVM : UpdateTaskRESM
    {
    }
}
