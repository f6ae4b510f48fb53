/*
 * A comment on a task that keeps the writer's name as text beside an optional user id;
 * IsSystemMessage is nullable, so it has three states.
 */
using System;

namespace TaskManager.API.Shared.Entities
{
    public class Comment
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public string UserName { get; set; }
        public int TaskId { get; set; }
        public DateTime SubmitTime { get; set; }
        public string Text { get; set; }
        public bool ReplyAwaited { get; set; }
        public bool? IsSystemMessage { get; set; }
        public string Recipients { get; set; }
    }
}
