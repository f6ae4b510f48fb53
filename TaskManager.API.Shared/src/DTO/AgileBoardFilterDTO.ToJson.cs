/*
 * Builds a hand-assembled JSON text of the agile board filter and returns it from ToString, so any
 * string conversion of the filter yields this text. Each selection list is serialized with
 * System.Text.Json, then swapped for the string "ALL" when its count equals the count of its full
 * list. The pieces are concatenated with the scalar fields into one object literal.
 */
namespace TaskManager.API.Shared.DTO
{
    using System.Linq;
    using System.Text.Json;
    using TaskManager.API.Shared.Entities;
    using TaskManager.API.Shared.Infrastructure;

    public partial class AgileBoardFilterDTO : PageStateBase
    {
        public int ProjectId { get; set; }
        public int SprintId { get; set; }
        public int UserId { get; set; }
        public string TaskTitle { get; set;}

        public override string ToString()
        {
            string projects = JsonSerializer.Serialize(Projects);
            string modules = JsonSerializer.Serialize(Modules);
            // Subsystems has no count check below, so it is always written as its serialized list.
            string subsystems = JsonSerializer.Serialize(Subsystems);
            string dept = JsonSerializer.Serialize(Departments);
            string fixer = JsonSerializer.Serialize(Fixers);
            string tester = JsonSerializer.Serialize(Testers);
            string customertouch = JsonSerializer.Serialize(ShowToCustomers);
            string customers = JsonSerializer.Serialize(Customers);
            string customerdepts = JsonSerializer.Serialize(CustomerDepartments);
            string priorities = JsonSerializer.Serialize(Priorities);
            string resolutions = JsonSerializer.Serialize(Resolutions);

            // A selection counts as everything when its size equals the full list's size, without
            // comparing members. With 5 of 5 modules chosen, Modules is written as "ALL" rather
            // than as the array, and two empty lists also match and give "ALL".
            if (Projects.Count() == AllProjects.Count()) projects = "\"ALL\"";
            if (Modules.Count() == AllModules.Count()) modules = "\"ALL\"";
            if (Departments.Count() == AllDepartments.Count()) dept = "\"ALL\"";
            if (Fixers.Count() == AllFixers.Count()) fixer = "\"ALL\"";
            if (Testers.Count() == AllTesters.Count()) tester = "\"ALL\"";
            if (ShowToCustomers.Count() == AllCustomers.Count()) customertouch = "\"ALL\"";
            if (Customers.Count() == AllCustomers.Count()) customers = "\"ALL\"";
            if (CustomerDepartments.Count() == AllCustomerDepartments.Count()) customerdepts = "\"ALL\"";
            if (Priorities.Count() == AllPriorities.Count()) priorities = "\"ALL\"";
            if (Resolutions.Count() == AllResolutions.Count()) resolutions = "\"ALL\"";
            
        // The doubled braces in the interpolated pieces emit a literal { and }.
        var filter = $"{{ \"ProjectId\": {ProjectId}, " +
                    $"\"SprintId\": {SprintId}, " +
                    $"\"UserId\": {this.UserId}, " +
                    "\"TaskTitle\": " + (TaskTitle == null ? "\"\"" : JsonSerializer.Serialize(TaskTitle)) + ", " +
                     "\"Projects\": " + projects + ", " +
                     "\"Modules\": " + modules + ", " +
                     "\"Subsystems\": " + subsystems + ", " +
                     "\"Departments\": " + dept + ", " +
                     "\"Fixers\": " + fixer + ", " +
                     "\"Testers\": " + tester + "," +
                     "\"ShowToCustomers\": " + customertouch + "," +
                     "\"Customers\": " + customers + "," +
                     "\"CustomerDepartments\": " + customerdepts + "," +
                     "\"Priorities\": " + priorities + ", " +
                     "\"Resolutions\": " + resolutions + ", " +
                     "\"PageName\": " + (PageName == null ? "\"\"" : "\"" + PageName + "\"") + "," +
                     $"\"StateDate\": {this.StateDate} }}";

        return filter;
        }
    }

}
