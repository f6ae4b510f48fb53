namespace TaskManager.API.Shared.Infrastructure
{
    /// <summary>
    /// What happened to the tasks that a live update names.
    /// </summary>
    public enum NotificationState
    {
        None,
        Added,
        Updated,
        Deleted,
        Removed
    }
}
