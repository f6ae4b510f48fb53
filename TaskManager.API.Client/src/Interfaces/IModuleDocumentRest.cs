/*
 * Refit contract for module documents: listing a module's documents, reading and setting
 * per-document permissions, and adding, updating and deleting documents under /api/ModuleDocument.
 * Ids go in the query string and document data goes in the body.
 */
using Microsoft.AspNetCore.Mvc;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskManager.API.Shared.DTO;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Interfaces
{
    public interface IModuleDocumentRest
    {
        [Get("/api/ModuleDocument/GetDocuments")]
        Task<List<ModuleDocumentModel>> GetModuleDocumentsAsync([Query] int moduleId);

        [Get("/api/ModuleDocument/GetTaskModuleDocuments")]
        Task<List<ModuleDocumentModel>> GetTaskModuleDocumentsAsync([Query] int moduleId);

        [Get("/api/ModuleDocument/GetDocumentPermissions")]
        Task<List<IdNameDTO>> GetModuleDocumentPermissionsAsync([Query] int documentId);

        /// <summary>
        /// Update uses PUT and Add uses POST; both return the document model the server sends back.
        /// </summary>
        [Put("/api/ModuleDocument/UpdateDocument")]
        Task<ModuleDocumentModel> UpdateModuleDocumentAsync([Body] UpdateModuleDocumentDTO moduleDocumentDTO);

        [Post("/api/ModuleDocument/AddDocument")]
        Task<ModuleDocumentModel> AddModuleDocumentAsync([Body] AddModuleDocumentDTO moduleDocumentDTO);

        /// <summary>
        /// Returns a plain Task, so completion is the only result.
        /// </summary>
        [Put("/api/ModuleDocument/UpdateDocumentPermission")]
        Task UpdateModuleDocumentPermissionAsync([Query]int documentId, [Query]int roleId);

        [Delete("/api/ModuleDocument/DeleteDocument")]
        Task DeleteModuleDocumentAsync([FromQuery] int documentId);
    }
}
