/*
 * Refit contract for file endpoints, where each method posts to the route in its attribute and
 * Refit builds the request from the parameters.
 */
using Refit;

using System.Net.Http;
using System.Threading.Tasks;

using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.Interfaces
{
    public interface IFileRest
    {
        [Post("/api/auth/AddRemoveFile")]
        Task<FileModel> AddRemoveFile(string fileName, string filePath,
            int taskId, int projectId, byte[] file = null, int fileId = 0);

        [Post("/api/auth/UploadFile")]
        Task<FileModel> UploadFile(byte[] file, int taskId, int projectId, string extension);

        /// <summary>
        /// This method shares the AddRemoveFile name with the first one but posts to its own route,
        /// and Refit tells the two apart by their parameter types.
        /// </summary>
        [Post("/api/auth/RemoveFile")]
        Task AddRemoveFile(FileModel fileModel);

    }
}
