/*
 * Four alert kinds, and Error is 0, so it is the default value.
 */
namespace TaskManager.API.Client.Features
{
    public enum AlertType
    {
        Error,
        Warning,
        Information,
        Success
    }
}
