#pragma warning disable
namespace Refit.Implementation
{
    static partial class Generated
    {
        partial class TaskManagerAPIClientInterfacesIProjectRest : global::TaskManager.API.Client.Interfaces.IProjectRest
        {
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddDepartment(int projectId, string teamName)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,teamName
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddDepartment), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.DTO.IdNameExtended>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveModule(int moduleId, int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    moduleId,projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.DTO.IdNameExtended>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveModule), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddSubSystem(int projectId, string subSystemName)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,subSystemName
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddSubSystem), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveSubSystem(int projectId, int moduleId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,moduleId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveSubSystem), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveTeamModule(int projectId, int teamId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,teamId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveTeamModule), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetVersions(global::TaskManager.API.Shared.DTO.IDS ids)
            {
                global::System.Object[] arguments = new object[]
                {
                    ids
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetVersions), new global::System.Type[]
                {
                    typeof(global::TaskManager.API.Shared.DTO.IDS)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetStates()
            {
                global::System.Object[] arguments = new object[]
                {
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetStates), new global::System.Type[]
                {
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetOrganizations(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                global::System.Object[] arguments = new object[]
                {
                    iDS
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetOrganizations), new global::System.Type[]
                {
                    typeof(global::TaskManager.API.Shared.DTO.IDS)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetModules(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                global::System.Object[] arguments = new object[]
                {
                    iDS
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetModules), new global::System.Type[]
                {
                    typeof(global::TaskManager.API.Shared.DTO.IDS)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetSites(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                global::System.Object[] arguments = new object[]
                {
                    iDS
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetSites), new global::System.Type[]
                {
                    typeof(global::TaskManager.API.Shared.DTO.IDS)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetSubsystems(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                global::System.Object[] arguments = new object[]
                {
                    iDS
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetSubsystems), new global::System.Type[]
                {
                    typeof(global::TaskManager.API.Shared.DTO.IDS)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectSubsystems(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectSubsystems), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectDepartments(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectDepartments), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetDepartments(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                global::System.Object[] arguments = new object[]
                {
                    iDS
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetDepartments), new global::System.Type[]
                {
                    typeof(global::TaskManager.API.Shared.DTO.IDS)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.UpdateModuleActiveState(int moduleId, bool active)
            {
                global::System.Object[] arguments = new object[]
                {
                    moduleId,active
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.UpdateModuleActiveState), new global::System.Type[]
                {
                    typeof(int),typeof(bool)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.UpdateSiteProductionStatus(int siteId, bool isProduction)
            {
                global::System.Object[] arguments = new object[]
                {
                    siteId,isProduction
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.UpdateSiteProductionStatus), new global::System.Type[]
                {
                    typeof(int),typeof(bool)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectVersions(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectVersions), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Site>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectSites(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Site>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectSites), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddVersion(int projectId, string versionName)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,versionName
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddVersion), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveVersion(int projectId, int versionId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,versionId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveVersion), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Site>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddSite(int projectId, string siteName)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,siteName
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Site>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddSite), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Site>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveSite(int projectId, int siteId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,siteId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Site>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveSite), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<int> global::TaskManager.API.Client.Interfaces.IProjectRest.AddSprint(global::TaskManager.API.Shared.DTO.AddSprintDTO addSprintDTO)
            {
                global::System.Object[] arguments = new object[]
                {
                    addSprintDTO
                };

                return (global::System.Threading.Tasks.Task<int>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddSprint), new global::System.Type[]
                {
                    typeof(global::TaskManager.API.Shared.DTO.AddSprintDTO)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveSprint(int sprintId)
            {
                global::System.Object[] arguments = new object[]
                {
                    sprintId
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveSprint), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetCustomerUsers(int customerId)
            {
                global::System.Object[] arguments = new object[]
                {
                    customerId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetCustomerUsers), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.DTO.TeamViewModel>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectTeam(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.DTO.TeamViewModel>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectTeam), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.DTO.TeamViewModel>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddRemoveTeamMember(int projectId, int userId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,userId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.DTO.TeamViewModel>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddRemoveTeamMember), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.DTO.IdNameExtended>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectModules(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.DTO.IdNameExtended>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectModules), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Module>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetTaskProjectModules(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Module>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetTaskProjectModules), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetAdminOrganizations()
            {
                global::System.Object[] arguments = new object[]
                {
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetAdminOrganizations), new global::System.Type[]
                {
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RenameModule(int moduleId, string moduleName)
            {
                global::System.Object[] arguments = new object[]
                {
                    moduleId,moduleName
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RenameModule), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RenameSubSystems(int subsystemId, string subsystemName)
            {
                global::System.Object[] arguments = new object[]
                {
                    subsystemId,subsystemName
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RenameSubSystems), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RenameDepartment(int teamId, string teamName)
            {
                global::System.Object[] arguments = new object[]
                {
                    teamId,teamName
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RenameDepartment), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RenameVersions(int versionId, string versionName)
            {
                global::System.Object[] arguments = new object[]
                {
                    versionId,versionName
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RenameVersions), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RenameSites(int siteId, string siteName)
            {
                global::System.Object[] arguments = new object[]
                {
                    siteId,siteName
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RenameSites), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RenameOrganizations(int organizationsId, string organizationsName)
            {
                global::System.Object[] arguments = new object[]
                {
                    organizationsId,organizationsName
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RenameOrganizations), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddOrganization(string organizationName)
            {
                global::System.Object[] arguments = new object[]
                {
                    organizationName
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddOrganization), new global::System.Type[]
                {
                    typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveOrganization(int organizationId)
            {
                global::System.Object[] arguments = new object[]
                {
                    organizationId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveOrganization), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Rate>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectRates(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Rate>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectRates), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Rate>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddRate(int customerId, int projectId, int? moduleId, int? taskTypeId, int? userId, decimal value)
            {
                global::System.Object[] arguments = new object[]
                {
                    customerId,projectId,moduleId,taskTypeId,userId,value
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Rate>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddRate), new global::System.Type[]
                {
                    typeof(int),typeof(int),typeof(int?),typeof(int?),typeof(int?),typeof(decimal)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Rate>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveRate(int projectId, int rateId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,rateId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.Rate>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveRate), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::TaskManager.API.Shared.Entities.IdNameDTO> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectBySprint(int sprintId)
            {
                global::System.Object[] arguments = new object[]
                {
                    sprintId
                };

                return (global::System.Threading.Tasks.Task<global::TaskManager.API.Shared.Entities.IdNameDTO>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectBySprint), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveDepartment(int projectId, int departmentId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,departmentId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveDepartment), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetCustomerDepartments(global::TaskManager.API.Shared.DTO.IDS iDS)
            {
                global::System.Object[] arguments = new object[]
                {
                    iDS
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetCustomerDepartments), new global::System.Type[]
                {
                    typeof(global::TaskManager.API.Shared.DTO.IDS)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectCustomerDepartments(int projectId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.GetProjectCustomerDepartments), new global::System.Type[]
                {
                    typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.AddCustomerDepartment(int projectId, string departmentName)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,departmentName
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.AddCustomerDepartment), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>> global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveCustomerDepartment(int projectId, int departmentId)
            {
                global::System.Object[] arguments = new object[]
                {
                    projectId,departmentId
                };

                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::TaskManager.API.Shared.Entities.IdNameDTO>>)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RemoveCustomerDepartment), new global::System.Type[]
                {
                    typeof(int),typeof(int)
                }    , null             )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task global::TaskManager.API.Client.Interfaces.IProjectRest.RenameCustomerDepartments(int departmentId, string departmentName)
            {
                global::System.Object[] arguments = new object[]
                {
                    departmentId,departmentName
                };

                return (global::System.Threading.Tasks.Task)requestBuilder.BuildRestResultFuncForMethod(nameof(global::TaskManager.API.Client.Interfaces.IProjectRest.RenameCustomerDepartments), new global::System.Type[]
                {
                    typeof(int),typeof(string)
                }    , null             )(Client, arguments);
            }


        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::TaskManager.API.ClientRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class TaskManagerAPIClientInterfacesITaskRest : global::TaskManager.API.Client.Interfaces.ITaskRest
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public TaskManagerAPIClientInterfacesITaskRest(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
        }
    }
}
#pragma warning restore
