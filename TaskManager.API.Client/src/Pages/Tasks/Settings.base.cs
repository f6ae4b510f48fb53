/*
 * Backs an authorized settings page for managing projects and their modules, subsystems, teams,
 * versions, sites, customer departments and rates, along with users, roles, invitations and
 * organizations. After the first render it sets up bearer-authenticated Refit clients. It then
 * stops with AccessDenied if the menu hides settings, loads projects, users, roles, organizations
 * and pricing methods in parallel, and selects the first project. SelectProject is the hub: it
 * fetches only the data for the tab that ToolbarNumber names and attaches it to the selected
 * project. Add and remove actions replace the matching list on the cached project with the list
 * the server returns, while rename actions reload through SelectProject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Authorization;
using TaskManager.API.Client.Components;
using TaskManager.API.Client.Interfaces;
using TaskManager.API.Client.Services;
using TaskManager.API.Shared;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Pages.Tasks
{
    /// <summary>
    /// Pages built on this class require an authenticated user; the settings-menu check in
    /// OnAfterRenderAsync adds a second, per-user gate.
    /// </summary>
    [Authorize]
    public class SettingsBase : PageBase
    {
        public List<IdNameDTO> Customers { get; set; } = new List<IdNameDTO>();
        public List<IdNameDTO> Organizations { get; set; } = new List<IdNameDTO>();
        /// <summary>
        /// Team-member checkboxes as (project id, user id) pairs. SelectUser(projectId, userId)
        /// keeps every pair in the same project, and RemoveTeams consumes the list.
        /// </summary>
        public List<(int projectId, int userId)> selectedUsers = new List<(int projectId, int userId)>();
        public AddProjectDTO addProjectDTO;
        public AddModuleDTO addModuleDTO;
        public AddSprintDTO addSprintDTO;
        public AddRateDTO addRateDTO;
        /// <summary>
        /// Holds the project and user whose role dropdown is open; AddRemoveRole sets both back to
        /// 0 after a successful change.
        /// </summary>
        public RolePopup addRolePopup = new RolePopup();
        /// <summary>
        /// Id of the project whose add-member row is open, set by AddTeamDisplay and reset to 0
        /// after AddRemoveTeamMember succeeds.
        /// </summary>
        public int addTeamMember;
        public IdNameDTO organization;
        public IdNameDTO renameProjectDTO;
        /// <summary>
        /// Edit buffer shared by module and customer-department rows, so only one of them can be in
        /// edit mode at a time.
        /// </summary>
        public Module moduleDTO;
        public IdNameDTO renameSubsystemDTO;
        public IdNameDTO renameTeamDTO;
        public IdNameDTO renameVersionDTO;
        public IdNameDTO renameSiteDTO;
        public IdNameDTO renameOrganizationDTO;
        /// <summary>
        /// Role chosen in the dropdown; AddRemoveRole uses it when called with roleId 0.
        /// </summary>
        public int selectedRole;
        /// <summary>
        /// User chosen in the add-member dropdown and sent by AddRemoveTeamMember.
        /// </summary>
        public int selectedUser;
        /// <summary>
        /// Receives server errors from SendInvite, filed under the "Email" key.
        /// </summary>
        public Validator serverSideValidator;
        /// <summary>
        /// Set to 0 by project selection, 1 by SelectUser(userId) and 2 by SelectOrganization,
        /// recording which kind of item was last chosen.
        /// </summary>
        public int category;
        public int selectedProjectId;
        public int selectedUserId;
        public int selectedOrganizationId;
        /// <summary>
        /// Tasks still attached to a subsystem, team, version or site that the user tried to
        /// remove; shown when LinkedTasksDisplay is true.
        /// </summary>
        public List<IdNameDTO> linkedTasks = new List<IdNameDTO>();
        public List<IdNameDTO> roles = new List<IdNameDTO>();
        public List<IdNameDTO> types = new List<IdNameDTO>();
        public List<IdNameDTO> PricingMethods { get; set; } = new List<IdNameDTO>();
        public SendInviteDTO sendInviteDTO;
        public List<IdNameDTO> users = new List<IdNameDTO>();
        public IdNameDTO PopUpModule {get;set;}
        public bool ModuleDocumnetsIsOpened;
        [Inject] public NavigationManager NavigationManager { get; set; }
        [Inject] public IJSInteropService JSInteropService { get; set; }
        [Inject] public AlertService AlertService { get; set; }
        public bool IsLoading { get; set; } = true;
        public IProjectRest ProjectService { get; set; }
        public List<IdNameDTO> ProjectUsers { get; set; } = new List<IdNameDTO>();
        public ITaskRest TaskService { get; set; }
        public List<GetProjectsViewModel> Projects { get; set; }
        public List<TeamViewModel> Users { get; set; }
        public List<TeamViewModel> UsersToProject { get; set; }
        public TeamViewModel UserDTO { get; set; }
        public GetProjectsViewModel ProjectDTO { get; set; }
        public ClaimsPrincipal User { get; set; }
        public bool NewProjectDisplay { get; set; }
        public bool UserRolesPopupDisplay { get; set; }
        public bool LinkedTasksDisplay { get; set; }
        public bool ExceptionPopupDisplay { get; set; }
        public bool IsBillingManager { get; set; }
        /// <summary>
        /// Tab index that SelectProject uses to pick which project data to fetch: 0 teams, 1
        /// modules, 2 subsystems, 3 departments, 4 versions, 5 sites, 7 rates and related lists, 8
        /// customer departments.
        /// </summary>
        public int ToolbarNumber { get; set; }
        public string NewOrganizationName { get; set; }
        public UserDetailed SelectedUser { get; set; }
        public List<IdNameDTO> CurrentUserProjectRoles { get; set; }
        public string ExceptionText { get; set; }
        public bool IsAdmin { get; set; }
        public bool AccessDenied { get; set; }
        public bool ResendSuccess { get; set; }
        public bool UpdateSuccess { get; set; }
        public bool ProjectsExpanded { get; set; } = true;
        public bool UsersExpanded { get; set; } = true;
        public bool OrganizationsExpanded { get; set; } = true;
        public bool InviteUserOrganizationsExpanded { get; set; }
        public bool UpdateModulePricingMethodExpanded { get; set; }
        public bool CustomersExpanded { get; set; }
        public bool ModulesExpanded { get; set; }
        public bool TypesExpanded { get; set; }
        public bool TeamsExpanded { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // All loading runs only once, after the first render, and sets IsLoading for the whole
            // sequence.
            if (firstRender)
            {
                IsLoading = true;
                await InvokeAsync(StateHasChanged);
                // Tab 1 is set before any project is selected, so the first SelectProject loads
                // modules.
                ToolbarNumber = 1;
                // The Refit clients must exist before any Get* call below uses ProjectService or
                // TaskService.
                await GetRests();
                if (CurrentUser == null)
                    await GetCurrentUser();

                var menuItems = await UserService.GetMenuItems();
                // Users whose menu hides settings get AccessDenied and nothing else: the popup
                // hook, form DTOs and data lists are never set up for them.
                if (!menuItems.ShowSetting)
                {
                    AccessDenied = true;
                    await InvokeAsync(StateHasChanged);
                    return;
                }

                // Re-renders whenever the role popup reports a property change, so opening or
                // closing it shows without a separate call.
                addRolePopup.PropertyChanged += (o, e) =>
                {
                    StateHasChanged();
                };

                addProjectDTO = new AddProjectDTO();
                addModuleDTO = new AddModuleDTO();
                addSprintDTO = new AddSprintDTO();
                addRateDTO = new AddRateDTO();
                renameProjectDTO = new IdNameDTO();
                moduleDTO = new Module();
                renameSubsystemDTO = new IdNameDTO();
                renameTeamDTO = new IdNameDTO();
                renameVersionDTO = new IdNameDTO();
                renameSiteDTO = new IdNameDTO();
                renameOrganizationDTO = new IdNameDTO();

                AuthenticationState authstate = await AuthenticationStateProvider.GetAuthenticationStateAsync();

                User = authstate.User;

                if (User.Identity.IsAuthenticated)
                {
                    IsAdmin = await UserService.CheckIfAdmin(CurrentUser.Id);
                    // The five loads run concurrently because each fills its own field. Projects
                    // must be filled before the first-project pick below.
                    await Task.WhenAll(GetProjects(), GetAdminUsers(), GetRoles(), GetOrganizations(), GetPricingMethods());
                    ProjectDTO = Projects.FirstOrDefault();
                    // sendInviteDTO has to exist before SelectProject, which writes ProjectId into
                    // it on every path. With no projects, ProjectId is 0.
                    sendInviteDTO = new SendInviteDTO { OwnerId = CurrentUser.Id, ProjectId = ProjectDTO?.Id ?? 0 };
                    await SelectProject(ProjectDTO?.Id ?? 0);
                }

                IsLoading = false;
                await InvokeAsync(StateHasChanged);
            }
        }

        /// <summary>
        /// Reads the stored token, adds the bearer and JSON Accept headers to the shared
        /// HttpClient, runs the base setup, and then builds both Refit clients.
        /// </summary>
        public async Task GetRests()
        {
            var token = await LocalStorageService.GetItemAsync<string>("authToken");
            HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            HttpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            base.GetRests();

            // Both Refit clients wrap the same HttpClient, so the headers set above go with each
            // request they send.
            TaskService = Refit.RestService.For<ITaskRest>(HttpClient);
            ProjectService = Refit.RestService.For<IProjectRest>(HttpClient);
        }
        public async Task GetProjects()
        {
            // Fills the list every selection and update below searches by id; each call replaces
            // the whole list with new objects.
            Projects = await ProjectService.GetProjectsForSettings();
        }
        public async Task GetOrganizations()
        {
            Organizations = await ProjectService.GetAdminOrganizations();
        }
        public async Task GetAdminUsers()
        {
            users = await UserService.GetAdminUsers();
        }
        public async Task GetAdminUsersByProject(int projectId)
        {
            ProjectUsers = await UserService.GetAdminUsersByProject(projectId);
        }
        public async Task GetRoles()
        {
            roles = await UserService.GetRoles();
        }
        /// <summary>
        /// Clears the selected project and switches back to the project category, giving the page
        /// an empty project to fill in.
        /// </summary>
        public async Task NewProject()
        {
            ProjectDTO = null;
            category = 0;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Removes a project through the same AddRemoveProject call that AddProject uses. Here
        /// ProjectId carries the project and UserId is 0, whereas AddProject sends ProjectId 0 and
        /// the current user's id.
        /// </summary>
        public async Task RemoveProject(GetProjectsViewModel project)
        {
            try
            {
                await ProjectService.AddRemoveProject(new AddProjectDTO
                {
                    Title = project.ProjectName,
                    UserId = 0,
                    ProjectId = project.Id
                });
                await GetProjects();
                // After removal the first remaining project is selected; if none remain, id 0 is
                // passed and SelectProject takes its no-project path.
                await SelectProject(Projects.FirstOrDefault()?.Id ?? 0);
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                // On failure the message goes to the exception popup, which is raised after a 200
                // ms wait; this branch asks for no re-render itself.
                ExceptionText = ex.Message;
                await Task.Delay(200);
                ExceptionPopupDisplay = true;
            }
        }
        /// <summary>
        /// Loads the current user's roles and the admin users for the project, resets every inline
        /// edit buffer, then fetches only the data for the tab that ToolbarNumber names. For
        /// example, with ToolbarNumber 3 only GetProjectDepartments is called, and its result is
        /// stored in ProjectDTO.TeamsModule.
        /// </summary>
        public async Task SelectProject(int projectId)
        {
            IsLoading = true;
            CurrentUserProjectRoles = await UserService.GetUserRoles(projectId);
            // Renders once with IsLoading true before the slower loads below.
            await InvokeAsync(StateHasChanged);

            // New empty buffers close any row left in edit mode when the project changed.
            renameProjectDTO = new IdNameDTO();
            moduleDTO = new Module();
            renameSubsystemDTO = new IdNameDTO();
            renameTeamDTO = new IdNameDTO();
            renameVersionDTO = new IdNameDTO();
            renameSiteDTO = new IdNameDTO();

            category = 0;
            // GetProjectsViewModel is a reference type, so ProjectDTO is the same object as the
            // matching entry in Projects, and lists written to either one show in both.
            ProjectDTO = Projects.FirstOrDefault(p => p.Id == projectId);

            await GetAdminUsersByProject(projectId);

            // For an id missing from Projects (such as 0), the invite still targets that id and
            // the tab loads are skipped, because they write into ProjectDTO.
            if (ProjectDTO == null)
            {
                sendInviteDTO.ProjectId = projectId;
                IsLoading = false;
                await InvokeAsync(StateHasChanged);
                return;
            }

            if (ToolbarNumber == 0)
            {
                var teams = await ProjectService.GetProjectTeam(projectId);
                ProjectDTO.Teams = teams;
            }
            if (ToolbarNumber == 1)
            {
                var modules = await ProjectService.GetProjectModules(projectId);
                ProjectDTO.Modules = modules;
            }
            if (ToolbarNumber == 2)
            {
                var subsystems = await ProjectService.GetProjectSubsystems(projectId);
                ProjectDTO.SubSystems = subsystems;
            }
            if (ToolbarNumber == 3)
            {
                var departments = await ProjectService.GetProjectDepartments(projectId);
                ProjectDTO.TeamsModule = departments;
            }
            // Tab 8 is checked before 4 and 5, but only one branch matches, so the order has no
            // effect. Tab 6, used after a project-admin invite, matches none and loads nothing
            // more.
            if (ToolbarNumber == 8)
            {
                var customerDepartments = await ProjectService.GetProjectCustomerDepartments(projectId);
                ProjectDTO.CustomerDepartments = customerDepartments;
            }
            if (ToolbarNumber == 4)
            {
                var versions = await ProjectService.GetProjectVersions(projectId);
                ProjectDTO.Versions = versions;
            }
            if (ToolbarNumber == 5)
            {
                var sites = await ProjectService.GetProjectSites(projectId);
                ProjectDTO.Sites = sites;
            }
            // The rates tab also needs teams, modules, rates, task types and customer
            // organizations for its dropdowns, so it makes up to five calls.
            if (ToolbarNumber == 7)
            {
                // Customer organizations are fetched only for a real project id; otherwise the
                // previous Customers list stays.
                if (projectId != 0)
                {
                    Customers = await ProjectService.GetOrganizations(DomainInfo.GetJsonList(projectId));
                }
                
                var teams = await ProjectService.GetProjectTeam(projectId);
                ProjectDTO.Teams = teams;
                var modules = await ProjectService.GetProjectModules(projectId);
                ProjectDTO.Modules = modules;
                var rates = await ProjectService.GetProjectRates(projectId);
                ProjectDTO.Rates = rates;
                types = await TaskService.GetTaskTypes();
            }
            sendInviteDTO.ProjectId = projectId;
            IsLoading = false;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Reloads the organization list before showing the user's details, so the user's
        /// organization choices are current.
        /// </summary>
        public async Task SelectUser(int userId)
        {
            IsLoading = true;
            await InvokeAsync(StateHasChanged);
            Organizations = await ProjectService.GetAdminOrganizations();
            category = 1;
            SelectedUser = await UserService.GetUserDetailed(userId);
            IsLoading = false;
            await InvokeAsync(StateHasChanged);
        }
        public async Task GetPricingMethods()
        {
            PricingMethods = await TaskService.GetPricingMethods();
        }
        /// <summary>
        /// An id that matches nothing leaves organization null and renameOrganizationDTO.Name null;
        /// RemoveOrganization relies on this by passing 0.
        /// </summary>
        public async Task SelectOrganization(int orgId)
        {
            IsLoading = true;
            await InvokeAsync(StateHasChanged);
            organization = Organizations.FirstOrDefault(p => p.Id == orgId);
            renameOrganizationDTO.Name = organization?.Name;
            category = 2;
            IsLoading = false;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Saves the edited user, keeps the server's returned copy, refreshes the admin user list,
        /// and then shows UpdateSuccess for 2.5 seconds.
        /// </summary>
        public async Task UpdateUser()
        {
            SelectedUser = await UserService.UpdateUser(SelectedUser);
            await GetAdminUsers();
            UpdateSuccess = true;
            await InvokeAsync(StateHasChanged);
            await Task.Delay(2500);
            UpdateSuccess = false;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Sets the project and user on the role popup; AddRemoveRole clears them after a
        /// successful change.
        /// </summary>
        public async Task AddRoleDropdownDisplay(int projectId, int userId)
        {
            addRolePopup.ProjectId = projectId;
            addRolePopup.UserId = userId;
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddTeamDisplay(int projectId)
        {
            addTeamMember = projectId;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Global admins use the general invite endpoint and land on tab 0, where the team list is
        /// reloaded. Everyone else uses the project-admin endpoint and lands on tab 6, for which
        /// SelectProject loads no tab data.
        /// </summary>
        public async Task SendInvite()
        {
            try
            {
                if (sendInviteDTO != null && CurrentUser.IsGlobalAdmin)
                {
                    await UserService.SendInvite(sendInviteDTO);
                    ToolbarNumber = 0;
                }
                else
                {
                    await UserService.SendInviteProjectAdmin(sendInviteDTO);
                    ToolbarNumber = 6;
                }
                await SelectProject(ProjectDTO.Id);
                // A fresh DTO clears the form while keeping the owner and current project for the
                // next invite.
                sendInviteDTO = new SendInviteDTO { OwnerId = CurrentUser.Id, ProjectId = ProjectDTO.Id };
            }
            catch (Exception ex)
            {
                // Errors are filed under "Email" so the validator shows them next to that field.
                // When there is an inner exception, its message replaces the outer one; for
                // example, an outer "Bad request" with inner "Already invited" shows only "Already
                // invited".
                var errors = new Dictionary<string, List<string>>();
                var innerErrors = new List<string> { ex.Message };
                errors.Add("Email", innerErrors);

                if (ex.InnerException != null)
                {
                    innerErrors = new List<string>();
                    innerErrors.Add(ex.InnerException.Message);
                    errors["Email"] = innerErrors;
                }
                serverSideValidator.DisplayErrors(errors);
            }
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// roleId 0 means the role comes from the selectedRole dropdown; any other value is sent as
        /// given. The server returns the user's resulting roles, which replace that team member's
        /// Roles.
        /// </summary>
        public async Task AddRemoveRole(int projectId, int userId, int roleId = 0)
        {
            try
            {
                List<IdNameDTO> addedRoles;
                if (roleId == 0)
                {
                    addedRoles = await UserService.AddRemoveRoleToUser(userId, projectId, selectedRole);
                }
                else
                {
                    addedRoles = await UserService.AddRemoveRoleToUser(userId, projectId, roleId);
                }
                // Writes into the cached project's team entry. It expects both the project and the
                // user to be present there; otherwise the lookup yields null.
                Projects.FirstOrDefault(p => p.Id == projectId).Teams.FirstOrDefault(p => p.UserId == userId).Roles = new List<IdNameDTO>(addedRoles);
                addRolePopup.ProjectId = 0;
                addRolePopup.UserId = 0;
            }
            catch (Exception ex)
            {
                ExceptionText = ex.Message;
                await Task.Delay(200);
                ExceptionPopupDisplay = true;
            }
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddRemoveTeamMember(int projectId)
        {
            try
            {
                // The server returns the project's team after the change, and that list replaces
                // the cached team.
                var teams = await ProjectService.AddRemoveTeamMember(projectId, selectedUser);
                Projects.FirstOrDefault(p => p.Id == projectId).Teams = new List<TeamViewModel>(teams);
                addTeamMember = 0;
            }
            catch (Exception ex)
            {
                ExceptionText = ex.Message;
                await Task.Delay(200);
                ExceptionPopupDisplay = true;
            }
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Sends each selected pair through the same call used to add members. Pairs handled before
        /// a failure stay applied, and the selection is cleared only when every call succeeds.
        /// </summary>
        public async Task RemoveTeams()
        {
            try
            {
                foreach (var (projectId, userId) in selectedUsers)
                {
                    var teams = await ProjectService.AddRemoveTeamMember(projectId, userId);
                    Projects.FirstOrDefault(p => p.Id == projectId).Teams = new List<TeamViewModel>(teams);
                }
                selectedUsers = new List<(int projectId, int userId)>();
            }
            catch (Exception ex)
            {
                ExceptionText = ex.Message;
                await Task.Delay(200);
                ExceptionPopupDisplay = true;
            }
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Toggles a user in UsersToProject: adds the matching entry from Users if absent,
        /// otherwise removes every entry with that id.
        /// </summary>
        public async Task ClickToMember(int userId)
        {
            if (UsersToProject.Where(p => p.UserId == userId).Count() == 0)
            {
                UsersToProject.Add(Users.FirstOrDefault(p => p.UserId == userId));
            }
            else
            {
                UsersToProject.RemoveAll(p => p.UserId == userId);
            }
            await InvokeAsync(StateHasChanged);
        }
        public async Task SelectUser(int projectId, int userId)
        {
            // Dropping pairs from other projects keeps the selection within one project. For
            // example, with (3,10) and (3,11) selected, clicking (5,10) leaves only (5,10), and
            // clicking (3,10) instead leaves only (3,11).
            selectedUsers.RemoveAll(p => p.Item1 != projectId);
            if (selectedUsers.Contains((projectId, userId)))
            {
                selectedUsers.Remove((projectId, userId));
            }
            else
            {
                selectedUsers.Add((projectId, userId));
            }
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Each Add method below follows the same pattern: send the name typed into
        /// addModuleDTO.NewModuleName, replace the cached list with the server's result, stay on
        /// the tab by setting ToolbarNumber, and clear the input.
        /// </summary>
        public async Task AddModule(int projectId)
        {
            addModuleDTO.ProjectId = projectId;
            var modulesList = await ProjectService.AddModule(addModuleDTO);
            Projects.FirstOrDefault(p => p.Id == projectId).Modules = new List<IdNameExtended>(modulesList);
            ToolbarNumber = 1;
            addModuleDTO.NewModuleName = "";
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddCustomerDepartment(int projectId) 
        {
            var departmentList = await ProjectService.AddCustomerDepartment(projectId, addModuleDTO.NewModuleName);
            Projects.FirstOrDefault(p => p.Id == projectId).CustomerDepartments = new List<IdNameDTO>(departmentList);
            ToolbarNumber = 8;
            addModuleDTO.NewModuleName = "";
            await InvokeAsync(StateHasChanged);
        }
        public async Task RemoveModule(int projectId, int moduleId)
        {
            try
            {
                var modulesList = await ProjectService.RemoveModule(moduleId, projectId);
                Projects.FirstOrDefault(p => p.Id == projectId).Modules = new List<IdNameExtended>(modulesList);
                ToolbarNumber = 1;
                await InvokeAsync(StateHasChanged);
            }
            catch (Refit.ApiException ex)
            {
                // API errors carry problem details: Detail is logged to the browser console and
                // Title is shown as an alert. Exceptions of any other type are not caught here.
                Refit.ProblemDetails? problems = await ex.GetContentAsAsync<Refit.ProblemDetails>();
                await JSInteropService.ConsoleShowError(problems!.Detail);
                AlertService.ShowError(problems.Title);
            }
        }
        /// <summary>
        /// Only the server is updated; the cached module keeps its old active flag until the next
        /// reload.
        /// </summary>
        public async Task UpdateModuleActiveState(int moduleId, bool isActive)
        {
            await ProjectService.UpdateModuleActiveState(moduleId, isActive);

            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// As with module state, only the server changes and the cached site is not touched.
        /// </summary>
        public async Task UpdateSiteProductionStatus(int siteId, bool isProduction)
        {
            await ProjectService.UpdateSiteProductionStatus(siteId, isProduction);

            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Removes without checking for linked tasks, unlike subsystems, teams, versions and sites.
        /// </summary>
        public async Task RemoveCustomerDepartment(int projectId, int departmentId) 
        {
            var customerDepartmentList = await ProjectService.RemoveCustomerDepartment(projectId, departmentId);
            Projects.FirstOrDefault(p => p.Id == projectId).CustomerDepartments = new List<IdNameDTO>(customerDepartmentList);
            ToolbarNumber = 8;
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddSybSystem(int projectId)
        {
            // Subsystems share the same name input as modules.
            var subsystemsList = await ProjectService.AddSubSystem(projectId, addModuleDTO.NewModuleName);
            Projects.FirstOrDefault(p => p.Id == projectId).SubSystems = new List<IdNameDTO>(subsystemsList);
            ToolbarNumber = 2;
            addModuleDTO.NewModuleName = "";
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddTeam(int projectId)
        {
            // Teams are stored in TeamsModule, the same list the departments tab fills through
            // GetProjectDepartments.
            var teamsList = await ProjectService.AddDepartment(projectId, addModuleDTO.NewModuleName);
            Projects.FirstOrDefault(p => p.Id == projectId).TeamsModule = new List<IdNameDTO>(teamsList);
            ToolbarNumber = 3;
            addModuleDTO.NewModuleName = "";
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddRate(int projectId)
        {
            try
            {
                // Values come from the rate form; the server returns the project's full rate list,
                // and the form is reset after success.
                var ratesList = await ProjectService.AddRate(addRateDTO.CustomerId, projectId, addRateDTO.ModuleId, addRateDTO.TaskTypeId, addRateDTO.UserId, addRateDTO.Value);
                Projects.FirstOrDefault(p => p.Id == projectId).Rates = new List<Rate>(ratesList);
                ToolbarNumber = 7;
                addRateDTO = new AddRateDTO();
                await InvokeAsync(StateHasChanged);
            }
            catch (Refit.ApiException ex)
            {
                Refit.ProblemDetails? problems = await ex.GetContentAsAsync<Refit.ProblemDetails>();
                await JSInteropService.ConsoleShowError(problems!.Detail);
                AlertService.ShowError(problems.Title);
            }
        }

        /// <summary>
        /// The removal request is sent only when no tasks link to the subsystem; otherwise the
        /// linked tasks are listed in a popup after a 200 ms wait. The tab is set either way.
        /// </summary>
        public async Task RemoveSubSystem(int projectId, int moduleId)
        {
            linkedTasks = await TaskService.GetSubsystemTasks(moduleId);

            if (linkedTasks.Count() > 0)
            {
                await Task.Delay(200);
                LinkedTasksDisplay = true;
            }
            else
            { 
                var subsystemsList = await ProjectService.RemoveSubSystem(projectId, moduleId);
                Projects.FirstOrDefault(p => p.Id == projectId).SubSystems = new List<IdNameDTO>(subsystemsList);
            }
            ToolbarNumber = 2;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Same guard as RemoveSubSystem, but checking department tasks before removing from
        /// TeamsModule.
        /// </summary>
        public async Task RemoveTeam(int projectId, int moduleId)
        {
            linkedTasks = await TaskService.GetDepartmentTasks(moduleId);

            if (linkedTasks.Count() > 0)
            {
                await Task.Delay(200);
                LinkedTasksDisplay = true;
            }
            else
            {
                var teamsList = await ProjectService.RemoveTeamModule(projectId, moduleId);
                Projects.FirstOrDefault(p => p.Id == projectId).TeamsModule = new List<IdNameDTO>(teamsList);
            }
            ToolbarNumber = 3;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Removes from the same TeamsModule list as RemoveTeam, but without the linked-task check.
        /// </summary>
        public async Task RemoveDepartment(int projectId, int departmentId)
        {
            var departmentsList = await ProjectService.RemoveDepartment(projectId, departmentId);
            Projects.FirstOrDefault(p => p.Id == projectId).TeamsModule = new List<IdNameDTO>(departmentsList);
            ToolbarNumber = 3;
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddVersion(int projectId)
        {
            var versionsList = await ProjectService.AddVersion(projectId, addModuleDTO.NewModuleName);
            Projects.FirstOrDefault(p => p.Id == projectId).Versions = new List<IdNameDTO>(versionsList);
            ToolbarNumber = 4;
            // Replaces the whole DTO rather than clearing only the name, so any other fields on it
            // are reset too.
            addModuleDTO = new AddModuleDTO();
            await InvokeAsync(StateHasChanged);
        }
        public async Task RemoveVersion(int projectId, int versionId)
        {
            // Same linked-task guard as subsystems, using version tasks.
            linkedTasks = await TaskService.GetVersionTasks(versionId);

            if (linkedTasks.Count() > 0)
            {
                await Task.Delay(200);
                LinkedTasksDisplay = true;
            }
            else
            {
                var versionsList = await ProjectService.RemoveVersion(projectId, versionId);
                Projects.FirstOrDefault(p => p.Id == projectId).Versions = new List<IdNameDTO>(versionsList);
            }
            ToolbarNumber = 4;
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddSite(int projectId)
        {
            var sitesList = await ProjectService.AddSite(projectId, addModuleDTO.NewModuleName);
            Projects.FirstOrDefault(p => p.Id == projectId).Sites = new List<Site>(sitesList);
            ToolbarNumber = 5;
            addModuleDTO = new AddModuleDTO();
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Puts the project row in edit mode, starting from the selected project's current name.
        /// </summary>
        public async Task EditProjectClick(int projectId)
        {
            renameProjectDTO.Id = projectId;
            renameProjectDTO.Name = ProjectDTO.ProjectName;
            await InvokeAsync(StateHasChanged);
        }
        public async Task EditOrganizationClick(int organizationId)
        {
            renameOrganizationDTO.Id = organizationId;
            renameOrganizationDTO.Name = organization.Name;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Id 0 only ends edit mode and leaves the buffer's name as it was. A non-zero id copies
        /// the name and pricing method from the selected project's module list, which must contain
        /// that id.
        /// </summary>
        public async Task EditModuleClick(int moduleId)
        {
            moduleDTO.Id = moduleId;
            if (moduleId != 0)
            {
                moduleDTO.Name = ProjectDTO.Modules
                    .FirstOrDefault(p => p.Id == moduleId).Name;
                moduleDTO.PricingMethodId = ProjectDTO.Modules
                    .FirstOrDefault(p => p.Id == moduleId).PricingMethodId;
            }
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Shares moduleDTO with module editing, so opening a customer department for edit closes
        /// any module edit.
        /// </summary>
        public async Task EditCustomerDepartmentClick(int customerDepartmentId)
        {
            moduleDTO.Id = customerDepartmentId;
            if (customerDepartmentId != 0)
            {
                moduleDTO.Name = ProjectDTO.CustomerDepartments
                    .FirstOrDefault(p => p.Id == customerDepartmentId).Name;
            }
            await InvokeAsync(StateHasChanged);
        }
        public async Task EditSubsystemClick(int subsystemId)
        {
            renameSubsystemDTO.Id = subsystemId;
            if (subsystemId != 0)
            {
                renameSubsystemDTO.Name = ProjectDTO.SubSystems
                    .FirstOrDefault(p => p.Id == subsystemId).Name;
            }
            await InvokeAsync(StateHasChanged);
        }
        public async Task EditTeamClick(int teamId)
        {
            renameTeamDTO.Id = teamId;
            if (teamId != 0)
            {
                renameTeamDTO.Name = ProjectDTO.TeamsModule
                    .FirstOrDefault(p => p.Id == teamId).Name;
            }
            await InvokeAsync(StateHasChanged);
        }
        public async Task EditVersionClick(int versionId)
        {
            renameVersionDTO.Id = versionId;
            if (versionId != 0)
            {
                renameVersionDTO.Name = ProjectDTO.Versions
                    .FirstOrDefault(p => p.Id == versionId).Name;
            }
            await InvokeAsync(StateHasChanged);
        }
        public async Task EditSiteClick(int siteId)
        {
            renameSiteDTO.Id = siteId;
            if (siteId != 0)
            {
                renameSiteDTO.Name = ProjectDTO.Sites
                    .FirstOrDefault(p => p.Id == siteId).Name;
            }
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Same linked-task guard as subsystems, using site tasks.
        /// </summary>
        public async Task RemoveSite(int projectId, int siteId)
        {
            linkedTasks = await TaskService.GetSiteTasks(siteId);

            if (linkedTasks.Count() > 0)
            {
                await Task.Delay(200);
                LinkedTasksDisplay = true;
            }
            else
            {
                var sitesList = await ProjectService.RemoveSite(projectId, siteId);
                Projects.FirstOrDefault(p => p.Id == projectId).Sites = new List<Site>(sitesList);
            }
            ToolbarNumber = 5;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Removes a rate and replaces the cached rate list; any failure goes to the exception
        /// popup.
        /// </summary>
        public async Task RemoveRate(int projectId, int rateId)
        {
            try
            {
                var ratesList = await ProjectService.RemoveRate(projectId, rateId);
                Projects.FirstOrDefault(p => p.Id == projectId).Rates = new List<Rate>(ratesList);
                ToolbarNumber = 7;
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                ExceptionText = ex.Message;
                await Task.Delay(200);
                ExceptionPopupDisplay = true;
            }
        }
        /// <summary>
        /// Sends ProjectId 0 with the current user's id to create the project, then reloads
        /// Projects through GetProjects on the service. Nothing is selected afterwards.
        /// </summary>
        public async Task AddProject()
        {
            addProjectDTO.UserId = CurrentUser.Id;
            addProjectDTO.ProjectId = 0;
            await ProjectService.AddRemoveProject(addProjectDTO);
            Projects = await ProjectService.GetProjects();
            addProjectDTO = new AddProjectDTO();
            await InvokeAsync(StateHasChanged);
        }
        public async Task AddOrganization()
        {
            // The server returns the full organization list, which replaces the local one.
            Organizations = await ProjectService.AddOrganization(NewOrganizationName);
            NewOrganizationName = "";
            await InvokeAsync(StateHasChanged);
        }
        public async Task RemoveOrganization(int organizationId)
        {
            try
            {
                Organizations = await ProjectService.RemoveOrganization(organizationId);
                // Selecting id 0 clears the selected organization and the rename name.
                await SelectOrganization(0);
                await InvokeAsync(StateHasChanged);
            }
            catch (Exception ex)
            {
                ExceptionText = ex.Message;
                await Task.Delay(200);
                ExceptionPopupDisplay = true;
            }
        }
        public void ViewProject(int id)
        {
            // forceLoad true makes the browser fully reload at the project page instead of routing
            // inside the app.
            NavigationManager.NavigateTo("/project/" + id, true);
        }
        public async Task RenameProject(int projectId)
        {
            // The list is reloaded before reselecting because SelectProject finds the project, and
            // so its name, in Projects.
            await ProjectService.RenameProject(projectId, renameProjectDTO.Name);
            await GetProjects();
            await SelectProject(projectId);
            renameProjectDTO.Id = 0;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// The moduleId argument is not used; the buffer in moduleDTO carries the id, name and
        /// pricing method. The reload goes through SelectProject, and resetting Id to 0 ends edit
        /// mode.
        /// </summary>
        public async Task UpdateModule(int moduleId)
        {
            await ProjectService.UpdateModule(moduleDTO);
            await SelectProject(ProjectDTO.Id);
            moduleDTO.Id = 0;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// The reload through SelectProject refreshes customer departments only while tab 8 is
        /// active.
        /// </summary>
        public async Task RenameCustomerDepartment(int customerDepartmentId)
        {
            await ProjectService.RenameCustomerDepartments(customerDepartmentId, moduleDTO.Name);
            await SelectProject(ProjectDTO.Id);
            moduleDTO.Id = 0;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Each rename below saves on the server, reloads the current tab through SelectProject,
        /// and then sets the buffer's Id to 0 to end edit mode.
        /// </summary>
        public async Task RenameSubSystems(int subsystemId)
        {
            await ProjectService.RenameSubSystems(subsystemId, renameSubsystemDTO.Name);
            await SelectProject(ProjectDTO.Id);
            renameSubsystemDTO.Id = 0;
            await InvokeAsync(StateHasChanged);
        }
        public async Task RenameTeams(int teamId)
        {
            await ProjectService.RenameDepartment(teamId, renameTeamDTO.Name);
            await SelectProject(ProjectDTO.Id);
            renameTeamDTO.Id = 0;
            await InvokeAsync(StateHasChanged);
        }
        public async Task RenameVersions(int versionId)
        {
            await ProjectService.RenameVersions(versionId, renameVersionDTO.Name);
            await SelectProject(ProjectDTO.Id);
            renameVersionDTO.Id = 0;
            await InvokeAsync(StateHasChanged);
        }
        public async Task RenameSite(int siteId)
        {
            await ProjectService.RenameSites(siteId, renameSiteDTO.Name);
            await SelectProject(ProjectDTO.Id);
            renameSiteDTO.Id = 0;
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Shows loading during the request, then shows ResendSuccess for 2.5 seconds.
        /// </summary>
        public async Task ResendInvite(int userId)
        {
            IsLoading = true;
            await InvokeAsync(StateHasChanged);
            await UserService.ResendInvite(userId);
            IsLoading = false;
            await InvokeAsync(StateHasChanged);
            ResendSuccess = true;
            await InvokeAsync(StateHasChanged);
            await Task.Delay(2500);
            ResendSuccess = false;
            await InvokeAsync(StateHasChanged);
        }
        public async Task RenameOrganization(int organizationId)
        {
            // Organizations are reloaded and reselected so that organization points at the new
            // object carrying the new name.
            await ProjectService.RenameOrganizations(organizationId, renameOrganizationDTO.Name);
            await GetOrganizations();
            await SelectOrganization(organizationId);
            renameOrganizationDTO.Id = 0;
            await InvokeAsync(StateHasChanged);
        }
 }
}
