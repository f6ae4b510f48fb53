/*
 * Builds an agile board filter from saved JSON state and the full lookup lists that each selection
 * is drawn from. The constructor first stores every catalog list. If JSON is given, it reads the
 * project, sprint and user ids and the task title, then fills each selection list. A selection
 * becomes a copy of its catalog when the stored value is the string "ALL", or the stored items
 * otherwise. With no JSON, every selection starts as a copy of its full catalog, and any exception
 * while reading JSON is swallowed.
 */
namespace TaskManager.API.Shared.DTO
{
    using System.Collections.Generic;
    using System.Text.Json;
    using TaskManager.API.Shared.Entities;
    using Infrastructure;

    public partial class AgileBoardFilterDTO : PageStateBase
    {
        /// <summary>
        /// The catalog parameters serve as the source for both the "ALL" marker and the no-JSON
        /// default. allCustomers feeds two selections, ShowToCustomers and Customers.
        /// </summary>
        public AgileBoardFilterDTO(string json,
            List<GetProjectsViewModel> allProjects,
            List<IdNameDTO> allModules,
            List<IdNameDTO> allSubsystems,
            List<IdNameDTO> allDepartments,
            List<IdNameDTO> allFixers,
            List<IdNameDTO> allTesters,
            List<IdNameDTO> allCustomers,
            List<IdNameDTO> customerDepartments,
            List<IdNameDTO> allResolutions,
            List<IdNameDTO> allPriorities)
        {
            // The first eight catalogs keep the caller's list objects, so later changes by the
            // caller show through here.
            AllProjects = allProjects;
            AllFixers = allFixers;
            AllTesters = allTesters;
            AllSubsystems = allSubsystems;
            AllDepartments = allDepartments;
            AllModules = allModules;
            AllCustomers = allCustomers;
            AllCustomerDepartments = customerDepartments;
            // Priorities and resolutions are instead shallow-copied into new lists, and a null
            // argument for either throws before any JSON is read.
            AllPriorities = new List<IdNameDTO>(allPriorities);
            AllResolutions = new List<IdNameDTO>(allResolutions);
            // A null json means there is no saved state, so the else branch selects everything.
            if (json != null)
                try
                {
                    // Deserialize<dynamic> with this converter yields an object whose members are
                    // read by name below, such as model.ProjectId.
                    var options = new JsonSerializerOptions
                    {
                        Converters =
                        {
                            new DynamicJsonConverter()
                        }
                    };

                    var model = JsonSerializer.Deserialize<dynamic>(json, options);

                    // These casts are resolved at run time. If one fails, the catch skips every
                    // assignment after it, including all the selection lists.
                    ProjectId = (int)model.ProjectId;
                    SprintId = (int)model.SprintId;
                    UserId = (int)model.UserId;
                    TaskTitle = model.TaskTitle;

                    // The string "ALL" marks a full selection, for example {"Projects":"ALL"}
                    // gives a fresh copy of AllProjects. A missing or null member leaves Projects
                    // unassigned by this constructor.
                    if (model.Projects?.ToString() == "ALL")
                        Projects = new List<GetProjectsViewModel>(AllProjects);
                    else if (model.Projects != null)
                    {
                        // The dynamic subtree is written back to JSON text and read again as a
                        // typed list. This second pass uses default serializer options, so
                        // property names must match the typed model's casing.
                        var json1 = JsonSerializer.Serialize(model.Projects);
                        Projects = JsonSerializer.Deserialize<List<GetProjectsViewModel>>(json1);
                    }

                    if (model.Modules?.ToString() == "ALL")
                        Modules = new List<IdNameDTO>(AllModules);
                    else if (model.Modules != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.Modules);
                        Modules = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    if (model.Subsystems?.ToString() == "ALL")
                        Subsystems = new List<IdNameDTO>(AllSubsystems);
                    else if (model.Subsystems != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.Subsystems);
                        Subsystems = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    if (model.Departments?.ToString() == "ALL")
                        Departments = new List<IdNameDTO>(AllDepartments);
                    else if (model.Departments != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.Departments);
                        Departments = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    if (model.Fixers?.ToString() == "ALL")
                        Fixers = new List<IdNameDTO>(AllFixers);
                    else if (model.Fixers != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.Fixers);
                        Fixers = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    if (model.Testers?.ToString() == "ALL")
                        Testers = new List<IdNameDTO>(AllTesters);
                    else if (model.Testers != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.Testers);
                        Testers = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    // ShowToCustomers draws its "ALL" copy from AllCustomers, the same catalog as
                    // Customers below.
                    if (model.ShowToCustomers?.ToString() == "ALL")
                        ShowToCustomers = new List<IdNameDTO>(AllCustomers);
                    else if (model.ShowToCustomers != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.ShowToCustomers);
                        ShowToCustomers = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    if (model.Customers?.ToString() == "ALL")
                        Customers = new List<IdNameDTO>(AllCustomers);
                    else if (model.Customers != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.Customers);
                        Customers = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    // "ALL" here copies AllCustomerDepartments, which came from the
                    // customerDepartments argument.
                    if (model.CustomerDepartments?.ToString() == "ALL")
                        CustomerDepartments = new List<IdNameDTO>(AllCustomerDepartments);
                    else if (model.CustomerDepartments != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.CustomerDepartments);
                        CustomerDepartments = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    // The "ALL" copy comes from the shallow copy made earlier, not from the
                    // caller's allPriorities list.
                    if (model.Priorities?.ToString() == "ALL")
                        Priorities = new List<IdNameDTO>(AllPriorities);
                    else if (model.Priorities != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.Priorities);
                        Priorities = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }

                    // Resolutions is filled last, so any earlier exception leaves it unassigned
                    // while the fields set before the failure keep their values.
                    if (model.Resolutions?.ToString() == "ALL")
                        Resolutions = new List<IdNameDTO>(AllResolutions);
                    else if (model.Resolutions != null)
                    {
                        var json1 = JsonSerializer.Serialize(model.Resolutions);
                        Resolutions = JsonSerializer.Deserialize<List<IdNameDTO>>(json1);
                    }
                }
                catch
                {
                    // ignored
                }
            else
            {
                // Each selection gets its own list copy, so adding or removing selected items
                // never changes a catalog. The items themselves are shared with the catalog.
                Projects = new List<GetProjectsViewModel>(AllProjects);
                Modules = new List<IdNameDTO>(AllModules);
                Subsystems = new List<IdNameDTO>(AllSubsystems);
                Departments = new List<IdNameDTO>(AllDepartments);
                Fixers = new List<IdNameDTO>(AllFixers);
                Testers = new List<IdNameDTO>(AllTesters);
                ShowToCustomers = new List<IdNameDTO>(AllCustomers);
                Customers = new List<IdNameDTO>(AllCustomers);
                CustomerDepartments = new List<IdNameDTO>(AllCustomerDepartments);
                Priorities = new List<IdNameDTO>(AllPriorities);
                Resolutions = new List<IdNameDTO>(AllResolutions);
            }
        }
    }
}
