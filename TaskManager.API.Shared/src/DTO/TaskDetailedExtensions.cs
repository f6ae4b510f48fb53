/*
 * Converts a TaskDetailed into a TaskDetailedViewModel by copying every field by name, one to one.
 * The only change is to the two approval flags, where null becomes false because the view model
 * holds them as plain bools. Fields that exist only on the view model keep their defaults.
 */
using TaskManager.API.Shared.DTO;

namespace TaskManager.API.Shared.DTO
{
    public static class TaskDetailedExtensions
    {
        /// <summary>
        /// Initializer values replace the view model's defaults: a null PriorityId stays null
        /// rather than 4, and SpentTime and SubmitTime come from the task. No validation runs here.
        /// A null task throws NullReferenceException at the first property read.
        /// </summary>
        public static TaskDetailedViewModel ToTaskDetailedViewModel(this TaskDetailed task)
        {
            return new TaskDetailedViewModel
            {
                Description = task.Description,
                FixerId = task.FixerId,
                FoundInSiteId = task.FoundInSiteId,
                FoundInVersionId = task.FoundInVersionId,
                ModuleId = task.ModuleId,
                SubmitterId = task.SubmitterId,
                PriorityId = task.PriorityId,
                ProjectId = task.ProjectId,
                RequestedByCustomerId = task.RequestedByCustomerId,
                SprintId = task.SprintId,
                StateId = task.StateId,
                TargetVersionId = task.TargetVersionId,
                TesterId = task.TesterId,
                Title = task.Title,
                TypeId = task.TypeId,
                ShowInVerContent = task.ShowInVerContent,
                SubmitTime = task.SubmitTime,
                IdInProject = task.IdInProject,
                ResolutionId = task.ResolutionId,
                DepartmentId = task.DepartmentId,
                TargetDate = task.TargetDate,
                VersionId = task.VersionId,
                IsApprovalNeeded = task.IsApprovalNeeded ?? false,
                Approved = task.Approved ?? false,
                PricingMethodId = task.PricingMethodId,
                InvoiceIssued = task.InvoiceIssued,
                HourlyRate = task.HourlyRate,
                HourlyReportCompleted = task.HourlyReportCompleted,
                SpentTime = task.SpentTime,
                Id = task.Id
            };
        }
    }
}
