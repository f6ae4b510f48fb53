/*
 * Pairs an uploaded form file with a project id and a task id.
 */
using Microsoft.AspNetCore.Http;

namespace TaskManager.API.Shared.DTO
{
    public class MobileUploadFileDTO
    {
        public int ProjectId { get; set; }
        public int TaskId { get; set; }
        public IFormFile File { get; set; }
    }
}
