/*
 * Enum naming two attribute kinds, where Class is 0 and Style is 1.
 */
namespace TaskManager.API.Client.Components
{
    public enum AttributeType
    {
        Class,
        Style
    }
}
