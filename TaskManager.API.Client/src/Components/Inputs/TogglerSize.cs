/*
 * Four toggler sizes, numbered in order from Xlarge as 0 to Small as 3.
 */
namespace TaskManager.API.Client.Components.Inputs
{
    public enum TogglerSize
    {
        Xlarge,
        Large,
        Default,
        Small
    }
}
