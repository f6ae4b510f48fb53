/*
 * Time entry of a user, optionally on a task, running from Start to an optional Stop.
 */
using System;
using System.Linq;

namespace TaskManager.API.Shared.Entities
{
    public class SpentTime
    {
        public int Id { get; set; }
        public int? TaskId { get; set; }
        public int UserId { get; set; }
        public DateTime Start { get; set; }
        public DateTime? Stop { get; set; }
        public bool Billable { get; set; }
        public string Comment { get; set; }

        public string Username { get; set; }

        public int Editable { get; set; }

        /// <summary>
        /// Keeps the first 120 characters of Comment and appends a space and three dots only when
        /// it was longer: 130 characters give 124, exactly 120 stay as is, and null or empty give
        /// empty.
        /// </summary>
        public string ParsedComment
        {
            get
            {
                if (string.IsNullOrEmpty(Comment))
                {
                    return string.Empty;
                }
                string parsed = new string(Comment.Take(120).ToArray());
                if (Comment.Length > 120)
                {
                    parsed += " ...";
                }
                return parsed;
            }
        }
    }
}
