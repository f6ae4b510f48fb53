/*
 * An immutable record that links a named document to a module by its id.
 */
namespace TaskManager.API.Shared.DTO
{
    
    public record AddModuleDocumentDTO( int ModuleId, string ModuleDocumentName, string ModuleDocumentLink);
}
