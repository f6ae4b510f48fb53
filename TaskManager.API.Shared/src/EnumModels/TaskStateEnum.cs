namespace TaskManager.API.Shared.EnumModels
{
    /// <summary>
    /// Ids of the task states that rules name (TaskDetailedViewModel: 4 is Fixed, 5 is Closed).
    /// </summary>
    public class TaskStateEnum
    {
        public enum State
        {
            Fixed = 4,
            Closed = 5,
            FinalTesting = 6
        }
    }
}
