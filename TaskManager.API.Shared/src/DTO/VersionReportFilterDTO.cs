/*
 * Holds a version-report filter: five selected id/name lists (states, modules, versions, customers
 * and resolutions), each paired with its full set of options, plus a user, a project and a content
 * flag. The JSON constructor rebuilds a filter from a string in which any list may be the literal
 * "ALL", meaning every option. ToString writes the same shape back, collapsing a list to "ALL"
 * when its count matches its full set. The full sets must be filled before either runs, since both
 * read them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.Json;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;
using System.Text.Json.Serialization;

namespace TaskManager.API.Shared.DTO
{

    public class VersionReportFilterDTO : PageStateBase
    {
        /// <summary>
        /// Starts empty and is neither read by the JSON constructor nor written by ToString.
        /// </summary>
        public List<int> Tasks { get; set; } = new List<int>();

        public VersionReportFilterDTO() : base()
        { }
        /// <summary>
        /// The full sets are stored first because each "ALL" expansion copies from them into a new
        /// list, so later edits to a selection leave its full set unchanged.
        /// </summary>
        public VersionReportFilterDTO(string json, List<IdNameDTO> allStates, List<IdNameDTO> allModules, List<IdNameDTO> allVersions, List<IdNameDTO> allCustomers, List<IdNameDTO> allResolutions)
        {
            AllStates = allStates;
            AllModules = allModules;
            AllVersions = allVersions;
            AllCustomers = allCustomers;
            AllResolutions=allResolutions;
            System.Console.WriteLine(json);
            if (json != null)
            {   
                var options = new JsonSerializerOptions { Converters = { new DynamicJsonConverter() } };
                dynamic x = JsonSerializer.Deserialize<dynamic>(json,options);               
                    // These reads sit outside the try, so an exception from them leaves the
                    // constructor instead of being logged.
                    UserId = x.UserId;
                    ProjectId = x.ProjectId;
                    ShowInVerContent = x.ShowInVerContent;
                try
                {
                    // A value of "ALL" becomes a copy of the full set, and an array is serialized
                    // and deserialized again to turn it into a typed list. A missing or null value
                    // leaves the property null until the defaults below.
                    if (x.Modules?.ToString() == "ALL")
                        Modules = new List<IdNameDTO>(AllModules);
                    else if (x.Modules != null)
                        Modules = JsonSerializer.Deserialize<List<IdNameDTO>>(JsonSerializer.Serialize(x.Modules));
                    if (x.States?.ToString() == "ALL")
                        States = new List<IdNameDTO>(AllStates);
                    else if (x.States != null)
                        States = JsonSerializer.Deserialize<List<IdNameDTO>>(JsonSerializer.Serialize(x.States));
                    if (x.Versions?.ToString() == "ALL")
                        Versions = new List<IdNameDTO>(AllVersions);
                    else if (x.Versions != null)
                        Versions = JsonSerializer.Deserialize<List<IdNameDTO>>(JsonSerializer.Serialize(x.Versions));
                    if (x.Customers?.ToString() == "ALL")
                        Customers = new List<IdNameDTO>(AllCustomers);
                    else if (x.Customers != null)
                        Customers = JsonSerializer.Deserialize<List<IdNameDTO>>(JsonSerializer.Serialize(x.Customers));
                    if (x.Resolutions?.ToString() == "ALL")
                        Resolutions = new List<IdNameDTO>(AllResolutions);
                    else if (x.Resolutions != null)
                        Resolutions = JsonSerializer.Deserialize<List<IdNameDTO>>(JsonSerializer.Serialize(x.Resolutions));
                }
                catch (Exception ex)
                {
                    // An exception skips every list after the failing one; for example, a bad
                    // States value leaves Versions, Customers and Resolutions unset.
                    Console.WriteLine("Error " + ex.Message);
                }
                // Unset lists become empty here, so JSON input without a list selects nothing, and
                // ToString can count every list.
                Modules ??= new List<IdNameDTO>();
                States ??= new List<IdNameDTO>();
                Versions ??= new List<IdNameDTO>();
                Customers ??= new List<IdNameDTO>();
                Resolutions ??= new List<IdNameDTO>();
            }
            else
            {
                // With no JSON, every option in each list is selected.
                Customers = new List<IdNameDTO>(AllCustomers);
                Modules= new List<IdNameDTO>(AllModules);
                Versions = new List<IdNameDTO>(AllVersions);
                States = new List<IdNameDTO>(AllStates);
                Resolutions = new List<IdNameDTO>(AllResolutions);
            }
        }
        public int ProjectId { get; set; }
        public List<IdNameDTO> States { get; set; }
        public List<IdNameDTO> AllStates { get; set; }
        public List<IdNameDTO> Modules { get; set; }
        public List<IdNameDTO> AllModules { get; set; }
        public List<IdNameDTO> Versions { get; set; }
        public List<IdNameDTO> AllVersions { get; set; }
        public List<IdNameDTO> Customers { get; set; }
        public List<IdNameDTO> AllCustomers { get; set; }
        public bool ShowInVerContent { get; set; }
        public List<IdNameDTO> Resolutions { get; set; }
        public List<IdNameDTO> AllResolutions { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Builds by hand JSON that the JSON constructor can read back. For example, with 3 of 3
        /// modules selected it writes "Modules": "ALL", and with 2 of 3 it writes the array. Only
        /// counts are compared, not ids.
        /// </summary>
        public override string ToString()
        {
            var Modules_j=JsonSerializer.Serialize(Modules);
            var Versions_j=JsonSerializer.Serialize(Versions);
            var States_j=JsonSerializer.Serialize(States);
            var Customers_j=JsonSerializer.Serialize(Customers);
            var Resolutions_j=JsonSerializer.Serialize(Resolutions);
            // An empty selection whose full set is also empty is written as "ALL".
            if (Modules.Count() == AllModules.Count())
                Modules_j = "\"ALL\"";
            if (Versions.Count() == AllVersions.Count())
                Versions_j = "\"ALL\"";
            if (States.Count() == AllStates.Count())
                States_j = "\"ALL\"";
            if (Customers.Count() == AllCustomers.Count())
                Customers_j = "\"ALL\"";
            if (Resolutions.Count() == AllResolutions.Count())
                Resolutions_j = "\"ALL\"";
                        
            // The flag is lowercased because bool.ToString gives "True" or "False", which are not
            // JSON literals.
            return "{ \"Modules\": " + Modules_j + ", \"Versions\": " + Versions_j + ",\"States\": " + States_j + ","+
                $"\"UserId\": {UserId},"+
                $"\"ProjectId\": {ProjectId}, " + "\"ShowInVerContent\": " + ShowInVerContent.ToString().ToLower() + ", \"Resolutions\": "+ Resolutions_j +", \"Customers\": " + Customers_j + " }";
        }

    }

}
