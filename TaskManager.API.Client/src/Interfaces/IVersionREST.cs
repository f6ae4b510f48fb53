/*
 * Refit client for /api/Versions, covering install packages with their tasks, subsystems and
 * customers, and subsystem lookup by project. Reads of whole lists are GETs without arguments.
 * Every change and every filtered read is a POST that takes a request object. Deletes return a
 * bool, and create, update and complete calls return the resulting view model.
 */
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Client.Models;
using TaskManager.API.Client.Models.Shared;
using TaskManager.API.Client.Models.Versions;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.REQMs.VersionsREQMs;

namespace TaskManager.API.Client.Interfaces
{
    public interface IVersionREST
    {
        /// <summary>
        /// The delete reports its outcome as a bool.
        /// </summary>
        [Post("/api/Versions/DeleteInstallPackage")]
        Task<bool> DeleteInstallPackage(DeleteInstallPackageREQM reqm);
        [Post("/api/Versions/GetInstallPackageTasks")]
        Task<List<InstallPackageTaskVM>> GetInstallPackageTasks(GetInstallPackageTasksREQM reqm);
        [Get("/api/Versions/GetInstallPackages")]
        Task<List<InstallPackageVM>> GetInstallPackages();
        /// <summary>
        /// One call both creates and updates a package, and returns the stored package as an
        /// InstallPackageVM.
        /// </summary>
        [Post("/api/Versions/CreateUpdateInstallPackage")]
        Task<InstallPackageVM> CreateUpdateInstallPackage(CreateUpdateInstallPackageREQM reqm);
        [Get("/api/Versions/GetInstallPackageSubSystems")]
        Task<List<InstallPackageSubSystemVM>> GetInstallPackageSubSystems();
        [Post("/api/Versions/AddUpdateInstallPackageSubSystem")]
        Task<InstallPackageSubSystemVM> AddUpdateInstallPackageSubSystem(UpdateInstallPackageSubSystemREQM reqm);
        [Post("/api/Versions/DeleteInstallPackageSubSystem")]
        Task<bool> DeleteInstallPackageSubSystem(DeleteInstallPackageSubSystemREQM reqm);
        /// <summary>
        /// A separate call sets the completion state of a subsystem and returns the updated item.
        /// </summary>
        [Post("/api/Versions/UpdateInstallPackageSubSystemComplete")]
        Task<InstallPackageSubSystemVM> UpdateInstallPackageSubSystemComplete(CompleteInstallPackageSubSystemREQM reqm);
        [Get("/api/Versions/GetInstallPackageCustomers")]
        Task<List<InstallPackageCustomerVM>> GetInstallPackageCustomers();
        [Post("/api/Versions/AddUpdateInstallPackageCustomer")]
        Task<InstallPackageCustomerVM> AddUpdateInstallPackageCustomer(AddUpdateInstallPackageCustomerREQM reqm);
        [Post("/api/Versions/DeleteInstallPackageCustomer")]
        Task<bool> DeleteInstallPackageCustomer(DeleteInstallPackageCustomerREQM reqm);
        [Post("/api/Versions/UpdateInstallPackageCustomerComplete")]
        Task<InstallPackageCustomerVM> UpdateInstallPackageCustomerComplete(CompleteInstallPackageCustomerREQM reqm);
        /// <summary>
        /// Takes the projects as an IDS and returns their subsystems.
        /// </summary>
        [Post("/api/Versions/GetSubSystems")]
        Task<List<SubSystemVM>> GetSubSystems(IDS projects);
    }
}
