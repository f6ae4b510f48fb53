/*
 * Declares the typed HTTP client for the server's project endpoints; Refit builds its
 * implementation at runtime. Each method maps to one request. The attribute gives the verb and
 * relative path, braces in the path are filled from parameters of the same name, and remaining
 * simple parameters go into the query string. Through it, callers read, add, rename and remove a
 * project's sprints, modules, subsystems, departments, versions, sites, organizations, rates, team
 * members and customer departments. Most mutating calls reply with the affected list, which is
 * deserialized into the declared return type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Interfaces
{
    /// <summary>
    /// Methods returning a bare Task finish once the server answers with a success status. For an
    /// error status Refit throws an exception, so callers of these calls learn of failure only by
    /// catching it.
    /// </summary>
    public interface IProjectRest
    {
        /// <summary>
        /// Neither projectId nor sprintId appears in the route, so both travel as query parameters,
        /// for example ?projectId=3&amp;sprintId=7.
        /// </summary>
        [Get("/api/Projects/GetCurrentSprint")]
        Task<Sprint> GetCurrentSprint(int projectId, int sprintId);

        [Get("/api/Projects/GetProjectSprints")]
        Task<List<IdNameDTO>> GetProjectSprints(int projectId);

        [Get("/api/Projects/GetProjects")]
        Task<List<GetProjectsViewModel>> GetProjects();

        /// <summary>
        /// The method name differs from the route it calls, GetUserProjects, and the result holds
        /// only id and name pairs rather than full project view models.
        /// </summary>
        [Get("/api/Projects/GetUserProjects")]
        Task<List<IdNameDTO>> GetProjectsMobile();

        [Get("/api/Projects/GetProjectsForSettings")]
        Task<List<GetProjectsViewModel>> GetProjectsForSettings();

        /// <summary>
        /// With no route placeholder for it, the DTO is sent as the JSON request body of this POST,
        /// and no result is read.
        /// </summary>
        [Post("/api/Projects/AddRemoveProject")]
        Task AddRemoveProject(AddProjectDTO projectDTO);

        /// <summary>
        /// Renames go over GET with the new name in a path segment, which Refit URL-escapes, so
        /// names with spaces still form a single segment.
        /// </summary>
        [Get("/api/Projects/RenameProject/{projectId}/{projectName}")]
        Task RenameProject(int projectId, string projectName);

        [Post("/api/Projects/AddModule")]
        Task<List<IdNameExtended>> AddModule(AddModuleDTO addModuleDTO);
        
        [Post("/api/Projects/UpdateModule")]
        Task UpdateModule(Module module);

        [Get("/api/Projects/AddDepartment/{projectId}/{teamName}")]
        Task<List<IdNameDTO>> AddDepartment(int projectId, string teamName);

        /// <summary>
        /// Here moduleId comes before projectId, while the other removals take projectId first.
        /// Placeholders bind by parameter name, so the order matters only to callers passing
        /// positional arguments.
        /// </summary>
        [Get("/api/Projects/RemoveModule/{moduleId}/{projectId}")]
        Task<List<IdNameExtended>> RemoveModule(int moduleId, int projectId);

        [Get("/api/Projects/AddSubSystem/{projectId}/{subSystemName}")]
        Task<List<IdNameDTO>> AddSubSystem(int projectId, string subSystemName);

        [Get("/api/Projects/RemoveSubSystem/{projectId}/{moduleId}")]
        Task<List<IdNameDTO>> RemoveSubSystem(int projectId, int moduleId);
        
        [Get("/api/Projects/RemoveTeamModule/{projectId}/{teamId}")]
        Task<List<IdNameDTO>> RemoveTeamModule(int projectId, int teamId);

        /// <summary>
        /// The same IDS body shape is posted to GetVersions, GetOrganizations, GetModules,
        /// GetSites, GetSubsystems, GetDepartments and GetCustomerDepartments.
        /// </summary>
        [Post("/api/Projects/GetVersions")]
        Task<List<IdNameDTO>> GetVersions(IDS ids);
        
        [Get("/api/Projects/GetStates")]
        Task<List<IdNameDTO>> GetStates();

        [Post("/api/Projects/GetOrganizations")]
        Task<List<IdNameDTO>> GetOrganizations(IDS iDS);

        [Post("/api/Projects/GetModules")]
        Task<List<IdNameDTO>> GetModules(IDS iDS);

        [Post("/api/Projects/GetSites")]
        Task<List<IdNameDTO>> GetSites(IDS iDS);

        [Post("/api/Projects/GetSubsystems")]
        Task<List<IdNameDTO>> GetSubsystems(IDS iDS);

        [Get("/api/Projects/GetProjectSubsystems/{projectId}")]
        Task<List<IdNameDTO>> GetProjectSubsystems(int projectId);

        [Get("/api/Projects/GetProjectDepartments/{projectId}")]
        Task<List<IdNameDTO>> GetProjectDepartments(int projectId);

        [Post("/api/Projects/GetDepartments")]
        Task<List<IdNameDTO>> GetDepartments(IDS iDS);
        
        /// <summary>
        /// Both arguments are simple values outside the route, so this POST sends them as query
        /// parameters, for example ?moduleId=4&amp;active=false, and carries no body.
        /// </summary>
        [Post("/api/Projects/UpdateModuleActiveState")]
        Task UpdateModuleActiveState(int moduleId, bool active);

        [Post("/api/Projects/UpdateSiteProductionStatus")]
        Task UpdateSiteProductionStatus(int siteId, bool isProduction);

        [Get("/api/Projects/GetProjectVersions/{projectId}")]
        Task<List<IdNameDTO>> GetProjectVersions(int projectId);

        [Get("/api/Projects/GetProjectSites/{projectId}")]
        Task<List<TaskManager.API.Shared.Entities.Site>> GetProjectSites(int projectId);

        [Get("/api/Projects/AddVersion/{projectId}/{versionName}")]
        Task<List<IdNameDTO>> AddVersion(int projectId, string versionName);

        [Get("/api/Projects/RemoveVersion/{projectId}/{versionId}")]
        Task<List<IdNameDTO>> RemoveVersion(int projectId, int versionId);

        [Get("/api/Projects/AddSite/{projectId}/{siteName}")]
        Task<List<TaskManager.API.Shared.Entities.Site>> AddSite(int projectId, string siteName);

        [Get("/api/Projects/RemoveSite/{projectId}/{siteId}")]
        Task<List<TaskManager.API.Shared.Entities.Site>> RemoveSite(int projectId, int siteId);

        [Post("/api/Projects/AddSprint")]
        Task<int> AddSprint(AddSprintDTO addSprintDTO);

        [Get("/api/Projects/RemoveSprint/{sprintId}")]
        Task RemoveSprint(int sprintId);
        
        [Get("/api/Projects/GetCustomerUsers/{customerId}")]
        Task<List<IdNameDTO>> GetCustomerUsers(int customerId);
        
        [Get("/api/Projects/GetProjectTeam/{projectId}")]
        Task<List<TeamViewModel>> GetProjectTeam(int projectId);

        /// <summary>
        /// The reply is the team list in the same view model type that GetProjectTeam returns, so
        /// it can replace a list fetched from there.
        /// </summary>
        [Get("/api/Projects/AddRemoveTeamMember/{projectId}/{userId}")]
        Task<List<TeamViewModel>> AddRemoveTeamMember(int projectId, int userId);

        [Get("/api/Projects/GetProjectModules/{projectId}")]
        Task<List<IdNameExtended>> GetProjectModules(int projectId);

        [Get("/api/Projects/GetTaskProjectModules/{projectId}")]
        Task<List<TaskManager.API.Shared.Entities.Module>> GetTaskProjectModules(int projectId);

        [Get("/api/Projects/GetAdminOrganizations")]
        Task<List<IdNameDTO>> GetAdminOrganizations();

        [Get("/api/Projects/RenameModule/{moduleId}/{moduleName}")]
        Task RenameModule(int moduleId, string moduleName);
        
        [Get("/api/Projects/RenameSubSystems/{subsystemId}/{subsystemName}")]
        Task RenameSubSystems(int subsystemId, string subsystemName);

        [Get("/api/Projects/RenameDepartment/{teamId}/{teamName}")]
        Task RenameDepartment(int teamId, string teamName);

        [Get("/api/Projects/RenameVersions/{versionId}/{versionName}")]
        Task RenameVersions(int versionId, string versionName);

        [Get("/api/Projects/RenameSites/{siteId}/{siteName}")]
        Task RenameSites(int siteId, string siteName);

        [Get("/api/Projects/RenameOrganizations/{organizationsId}/{organizationsName}")]
        Task RenameOrganizations(int organizationsId, string organizationsName);

        /// <summary>
        /// Unlike the other Add routes here, this one takes only a name and no projectId.
        /// </summary>
        [Get("/api/Projects/AddOrganization/{organizationName}")]
        Task<List<TaskManager.API.Shared.Entities.IdNameDTO>> AddOrganization(string organizationName);

        [Get("/api/Projects/RemoveOrganization/{organizationId}")]
        Task<List<TaskManager.API.Shared.Entities.IdNameDTO>> RemoveOrganization(int organizationId);

        [Get("/api/Projects/GetProjectRates/{projectId}")]
        Task<List<TaskManager.API.Shared.Entities.Rate>> GetProjectRates(int projectId);

        /// <summary>
        /// None of the six arguments appear in the route, so all become query parameters. The
        /// nullable moduleId, taskTypeId and userId may be passed as null.
        /// </summary>
        [Get("/api/Projects/AddRate")]
        Task<List<TaskManager.API.Shared.Entities.Rate>> AddRate(int customerId, int projectId, int? moduleId, int? taskTypeId, int? userId, decimal value);

        [Get("/api/Projects/RemoveRate/{projectId}/{rateId}")]
        Task<List<TaskManager.API.Shared.Entities.Rate>> RemoveRate(int projectId, int rateId);
        
        [Get("/api/Projects/GetProjectBySprint/{sprintId}")]
        Task<IdNameDTO> GetProjectBySprint(int sprintId);

        [Get("/api/Projects/RemoveDepartment/{projectId}/{departmentId}")]
        Task<List<IdNameDTO>> RemoveDepartment(int projectId, int departmentId);
        
        [Post("/api/Projects/GetCustomerDepartments")]
        Task<List<IdNameDTO>> GetCustomerDepartments(IDS iDS);

        [Get("/api/Projects/GetProjectCustomerDepartments/{projectId}")]
        Task<List<IdNameDTO>> GetProjectCustomerDepartments(int projectId);

        [Get("/api/Projects/AddCustomerDepartment/{projectId}/{departmentName}")]
        Task<List<IdNameDTO>> AddCustomerDepartment(int projectId, string departmentName);

        [Get("/api/Projects/RemoveCustomerDepartment/{projectId}/{departmentId}")]
        Task<List<IdNameDTO>> RemoveCustomerDepartment(int projectId, int departmentId);
        
        [Get("/api/Projects/RenameCustomerDepartments/{departmentId}/{departmentName}")]
        Task RenameCustomerDepartments(int departmentId, string departmentName);
    }
}
