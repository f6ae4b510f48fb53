/*
 * Client-side view model that inherits every member of InstallPackageTaskRESM unchanged.
 */
using TaskManager.API.Shared.RESMs.Versions;

namespace TaskManager.API.Client.Models.Versions
{
    public class InstallPackageTaskVM : InstallPackageTaskRESM
    {
    }
}
