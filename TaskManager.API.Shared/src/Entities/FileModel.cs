/*
 * Record of a named file at a stored path, tied to a task with its submit time.
 */
using System;

namespace TaskManager.API.Shared.Entities
{
    public class FileModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public int TaskId { get; set; }
        public DateTime SubmitTime { get; set; }

    }
}
