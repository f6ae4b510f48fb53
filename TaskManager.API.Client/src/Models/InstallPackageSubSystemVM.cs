/*
 * Client-side view model that inherits every member of InstallPackageSubSystemRESM unchanged.
 */
using TaskManager.API.Shared.RESMs.Versions;

namespace TaskManager.API.Client.Models
{
    public class InstallPackageSubSystemVM : InstallPackageSubSystemRESM
    {
    }
}
