namespace Refit.Implementation
{
#pragma warning disable
    static partial class Generated
    {
        partial class TaskManagerAPIClientInterfacesIProjectRest : TaskManager.API.Client.Interfaces.IProjectRest
        {
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> RemoveSubSystem(int projectId, int moduleId)
            {
                
                var arguments = new object[] { projectId,moduleId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("RemoveSubSystem", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> RemoveTeamModule(int projectId, int teamId)
            {
                
                var arguments = new object[] { projectId,teamId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("RemoveTeamModule", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetVersions(TaskManager.API.Shared.DTO.IDS ids)
            {
                
                var arguments = new object[] { ids };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetVersions", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetStates()
            {
                
                var arguments = new object[] {  };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetStates", new global::System.Type[] {  }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetOrganizations(TaskManager.API.Shared.DTO.IDS iDS)
            {
                
                var arguments = new object[] { iDS };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetOrganizations", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetModules(TaskManager.API.Shared.DTO.IDS iDS)
            {
                
                var arguments = new object[] { iDS };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetModules", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetSites(TaskManager.API.Shared.DTO.IDS iDS)
            {
                
                var arguments = new object[] { iDS };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetSites", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetSubsystems(TaskManager.API.Shared.DTO.IDS iDS)
            {
                
                var arguments = new object[] { iDS };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetSubsystems", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetProjectSubsystems(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectSubsystems", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetProjectDepartments(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectDepartments", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetDepartments(TaskManager.API.Shared.DTO.IDS iDS)
            {
                
                var arguments = new object[] { iDS };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetDepartments", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task UpdateModuleActiveState(int moduleId, bool active)
            {
                
                var arguments = new object[] { moduleId,active };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("UpdateModuleActiveState", new global::System.Type[] { typeof(int),typeof(bool) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task UpdateSiteProductionStatus(int siteId, bool isProduction)
            {
                
                var arguments = new object[] { siteId,isProduction };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("UpdateSiteProductionStatus", new global::System.Type[] { typeof(int),typeof(bool) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetProjectVersions(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectVersions", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Site>> GetProjectSites(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Site>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectSites", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> AddVersion(int projectId, string versionName)
            {
                
                var arguments = new object[] { projectId,versionName };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("AddVersion", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> RemoveVersion(int projectId, int versionId)
            {
                
                var arguments = new object[] { projectId,versionId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("RemoveVersion", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Site>> AddSite(int projectId, string siteName)
            {
                
                var arguments = new object[] { projectId,siteName };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Site>>) requestBuilder.BuildRestResultFuncForMethod("AddSite", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Site>> RemoveSite(int projectId, int siteId)
            {
                
                var arguments = new object[] { projectId,siteId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Site>>) requestBuilder.BuildRestResultFuncForMethod("RemoveSite", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<int> AddSprint(TaskManager.API.Shared.DTO.AddSprintDTO addSprintDTO)
            {
                
                var arguments = new object[] { addSprintDTO };
                return (System.Threading.Tasks.Task<int>) requestBuilder.BuildRestResultFuncForMethod("AddSprint", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.AddSprintDTO) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task RemoveSprint(int sprintId)
            {
                
                var arguments = new object[] { sprintId };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RemoveSprint", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetCustomerUsers(int customerId)
            {
                
                var arguments = new object[] { customerId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetCustomerUsers", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.TeamViewModel>> GetProjectTeam(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.TeamViewModel>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectTeam", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.TeamViewModel>> AddRemoveTeamMember(int projectId, int userId)
            {
                
                var arguments = new object[] { projectId,userId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.TeamViewModel>>) requestBuilder.BuildRestResultFuncForMethod("AddRemoveTeamMember", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.IdNameExtended>> GetProjectModules(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.IdNameExtended>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectModules", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Module>> GetTaskProjectModules(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Module>>) requestBuilder.BuildRestResultFuncForMethod("GetTaskProjectModules", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetAdminOrganizations()
            {
                
                var arguments = new object[] {  };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetAdminOrganizations", new global::System.Type[] {  }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task RenameModule(int moduleId, string moduleName)
            {
                
                var arguments = new object[] { moduleId,moduleName };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RenameModule", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task RenameSubSystems(int subsystemId, string subsystemName)
            {
                
                var arguments = new object[] { subsystemId,subsystemName };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RenameSubSystems", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task RenameDepartment(int teamId, string teamName)
            {
                
                var arguments = new object[] { teamId,teamName };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RenameDepartment", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task RenameVersions(int versionId, string versionName)
            {
                
                var arguments = new object[] { versionId,versionName };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RenameVersions", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task RenameSites(int siteId, string siteName)
            {
                
                var arguments = new object[] { siteId,siteName };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RenameSites", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task RenameOrganizations(int organizationsId, string organizationsName)
            {
                
                var arguments = new object[] { organizationsId,organizationsName };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RenameOrganizations", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> AddOrganization(string organizationName)
            {
                
                var arguments = new object[] { organizationName };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("AddOrganization", new global::System.Type[] { typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> RemoveOrganization(int organizationId)
            {
                
                var arguments = new object[] { organizationId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("RemoveOrganization", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Rate>> GetProjectRates(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Rate>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectRates", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Rate>> AddRate(int customerId, int projectId, int? moduleId, int? taskTypeId, int? userId, decimal value)
            {
                
                var arguments = new object[] { customerId,projectId,moduleId,taskTypeId,userId,value };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Rate>>) requestBuilder.BuildRestResultFuncForMethod("AddRate", new global::System.Type[] { typeof(int),typeof(int),typeof(int?),typeof(int?),typeof(int?),typeof(decimal) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Rate>> RemoveRate(int projectId, int rateId)
            {
                
                var arguments = new object[] { projectId,rateId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.Rate>>) requestBuilder.BuildRestResultFuncForMethod("RemoveRate", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<TaskManager.API.Shared.Entities.IdNameDTO> GetProjectBySprint(int sprintId)
            {
                
                var arguments = new object[] { sprintId };
                return (System.Threading.Tasks.Task<TaskManager.API.Shared.Entities.IdNameDTO>) requestBuilder.BuildRestResultFuncForMethod("GetProjectBySprint", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> RemoveDepartment(int projectId, int departmentId)
            {
                
                var arguments = new object[] { projectId,departmentId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("RemoveDepartment", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetCustomerDepartments(TaskManager.API.Shared.DTO.IDS iDS)
            {
                
                var arguments = new object[] { iDS };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetCustomerDepartments", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.IDS) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> GetProjectCustomerDepartments(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectCustomerDepartments", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> AddCustomerDepartment(int projectId, string departmentName)
            {
                
                var arguments = new object[] { projectId,departmentName };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("AddCustomerDepartment", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> RemoveCustomerDepartment(int projectId, int departmentId)
            {
                
                var arguments = new object[] { projectId,departmentId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("RemoveCustomerDepartment", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }
    
            public System.Threading.Tasks.Task RenameCustomerDepartments(int departmentId, string departmentName)
            {
                
                var arguments = new object[] { departmentId,departmentName };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RenameCustomerDepartments", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task<global::TaskManager.API.Shared.Entities.Sprint> global::TaskManager.API.Client.Interfaces.IProjectRest.GetCurrentSprint(int projectId, int sprintId)
            {
                
                var arguments = new object[] { projectId,sprintId };
                return (System.Threading.Tasks.Task<global::TaskManager.API.Shared.Entities.Sprint>) requestBuilder.BuildRestResultFuncForMethod("GetCurrentSprint", new global::System.Type[] { typeof(int),typeof(int) }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectSprints(int projectId)
            {
                
                var arguments = new object[] { projectId };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectSprints", new global::System.Type[] { typeof(int) }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.GetProjectsViewModel>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjects()
            {
                
                var arguments = new object[] {  };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.GetProjectsViewModel>>) requestBuilder.BuildRestResultFuncForMethod("GetProjects", new global::System.Type[] {  }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectsMobile()
            {
                
                var arguments = new object[] {  };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.Entities.IdNameDTO>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectsMobile", new global::System.Type[] {  }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.GetProjectsViewModel>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectsForSettings()
            {
                
                var arguments = new object[] {  };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.GetProjectsViewModel>>) requestBuilder.BuildRestResultFuncForMethod("GetProjectsForSettings", new global::System.Type[] {  }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.AddRemoveProject(TaskManager.API.Shared.DTO.AddProjectDTO projectDTO)
            {
                
                var arguments = new object[] { projectDTO };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("AddRemoveProject", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.AddProjectDTO) }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RenameProject(int projectId, string projectName)
            {
                
                var arguments = new object[] { projectId,projectName };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("RenameProject", new global::System.Type[] { typeof(int),typeof(string) }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.IdNameExtended>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddModule(TaskManager.API.Shared.DTO.AddModuleDTO addModuleDTO)
            {
                
                var arguments = new object[] { addModuleDTO };
                return (System.Threading.Tasks.Task<global::System.Collections.Generic.List<TaskManager.API.Shared.DTO.IdNameExtended>>) requestBuilder.BuildRestResultFuncForMethod("AddModule", new global::System.Type[] { typeof(TaskManager.API.Shared.DTO.AddModuleDTO) }, null )(Client, arguments);
            }

            System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.UpdateModule(TaskManager.API.Shared.Entities.Module module)
            {
                
                var arguments = new object[] { module };
                return (System.Threading.Tasks.Task) requestBuilder.BuildRestResultFuncForMethod("UpdateModule", new global::System.Type[] { typeof(TaskManager.API.Shared.Entities.Module) }, null )(Client, arguments);
            }
        }
    }
}
#pragma warning restore
