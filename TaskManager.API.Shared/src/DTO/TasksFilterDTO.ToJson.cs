/*
 * Turns a task filter into a JSON object text for its ToString. Each selection list is serialized,
 * then swapped for the string "ALL" when its count equals that of its full list, and the results
 * are spliced together with the title, user id, page name and state date. The lists it reads start
 * out empty, so an untouched filter writes "ALL" for every list that has a count check.
 */
using System;
using System.Linq;
using System.Text.Json;
using TaskManager.API.Shared.Entities;
using TaskManager.API.Shared.Infrastructure;

namespace TaskManager.API.Shared.DTO
{
    public partial class TasksFilterDTO : PageStateBase
    {
        public string TaskTitle { get; set; }
        public int UserId { get; set; }

        public override string ToString()
        {
            // The locals share the properties' names, so the properties must be reached through
            // this. If this. were dropped from the conditions below, Count() would run on the
            // local JSON string and count its characters instead.
            String Projects = JsonSerializer.Serialize(this.Projects);
            String Modules = JsonSerializer.Serialize(this.Modules);
            String Sites = JsonSerializer.Serialize(this.Sites);
            String TargetVersions = JsonSerializer.Serialize(this.TargetVersions);
            String Versions = JsonSerializer.Serialize(this.Versions);
            String States = JsonSerializer.Serialize(this.States);
            String Subsystems = JsonSerializer.Serialize(this.Subsystems);
            String Departments = JsonSerializer.Serialize(this.Departments);
            String Submitters = JsonSerializer.Serialize(this.Submitters);
            String Fixers = JsonSerializer.Serialize(this.Fixers);
            String Testers = JsonSerializer.Serialize(this.Testers);
            String Organizations = JsonSerializer.Serialize(this.Organizations);
            String Sprints = JsonSerializer.Serialize(this.Sprints);
            String CustomerDepartments = JsonSerializer.Serialize(this.CustomerDepartments);
            String Types = JsonSerializer.Serialize(this.Types);
            String Resolutions = JsonSerializer.Serialize(this.Resolutions);
            String Priorities = JsonSerializer.Serialize(this.Priorities);
            // ShowInVerContent has no count check below, so it is always written as its serialized
            // list.
            String ShowInVerContent = JsonSerializer.Serialize(this.ShowInVerContent);
            // Equal counts are taken to mean all are selected, without checking members: 3 of 3
            // projects gives "ALL", and so do two empty lists.
            if (this.Projects.Count() == this.AllProjects.Count())
                Projects = "\"ALL\"";
            if (this.Modules.Count() == this.AllModules.Count())
                Modules = "\"ALL\"";
            if (this.Sites.Count() == this.AllSites.Count())
                Sites = "\"ALL\"";
            // TargetVersions and Versions are both measured against AllVersions, and Submitters
            // below is measured against AllUsers.
            if (this.TargetVersions.Count() == this.AllVersions.Count())
                TargetVersions = "\"ALL\"";
            if (this.Versions.Count() == this.AllVersions.Count())
                Versions = "\"ALL\"";
            if (this.States.Count() == this.AllStates.Count())
                States = "\"ALL\"";
            if (this.Subsystems.Count() == this.AllSubsystems.Count())
                Subsystems = "\"ALL\"";
            if (this.Departments.Count() == this.AllDepartments.Count())
                Departments = "\"ALL\"";
            if (this.Submitters.Count() == this.AllUsers.Count())
                Submitters = "\"ALL\"";
            if (this.Fixers.Count() == this.AllFixers.Count())
                Fixers = "\"ALL\"";
            if (this.Testers.Count() == this.AllTesters.Count())
                Testers = "\"ALL\"";
            if (this.Organizations.Count() == this.AllOrganizations.Count())
                Organizations = "\"ALL\"";
            if (this.Sprints.Count() == this.AllSprints.Count())
                Sprints = "\"ALL\"";
            if (this.CustomerDepartments.Count() == this.AllCustomerDepartments.Count())
                CustomerDepartments = "\"ALL\"";
            if (this.Types.Count() == this.AllTypes.Count())
                Types = "\"ALL\"";
            if (this.Resolutions.Count() == this.AllResolutions.Count())
                Resolutions = "\"ALL\"";
            if (this.Priorities.Count() == this.AllPriorities.Count())
                Priorities = "\"ALL\"";
            return $"{{ \"Projects\": {Projects}, \"Modules\": {Modules}, \"Sites\": {Sites}," +
                $" \"TargetVersions\": {TargetVersions},\"Versions\": {Versions},\"States\": {States}," +
                $"\"Subsystems\": {Subsystems},\"Departments\": {Departments},\"Submitters\": {Submitters}," +
                $"\"Fixers\": {Fixers},\"Testers\": {Testers},\"Organizations\": {Organizations},\"Sprints\": {Sprints}," +
                $"\"TaskTitle\": {(this.TaskTitle != null ? JsonSerializer.Serialize(this.TaskTitle) : "\"\"")}, " +
                $"\"UserId\": {UserId}, \"PageName\": {(this.PageName != null ? "\"" + this.PageName + "\"" : "\"\"")}" +
                $",\"CustomerDepartments\": {CustomerDepartments},\"Resolutions\": {Resolutions}, \"Priorities\": {Priorities}" +
                $", \"ShowInVerContent\": {ShowInVerContent}, \"Types\": {Types}" +
                $",\"StateDate\": {this.StateDate} }}";
        }
    }
}
