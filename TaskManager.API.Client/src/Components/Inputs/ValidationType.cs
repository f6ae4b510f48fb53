/*
 * Two validation kinds, and Other is 0, so it is the default value.
 */
namespace TaskManager.API.Client.Components.Inputs
{
    public enum ValidationType
    {
        Other,
        Reguired,
    }
}
