/*
 * Document link attached to a module through ModuleId; Id is the key and the submitter is kept as
 * a name string.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.Entities
{
    public class ModuleDocumentModel
    {
        [Key]
        public int Id { get; set; }
        public int ModuleId { get; set; }
        public string Name { get; set; }
        public string Link { get; set; }
        public string Submitter { get; set; }
        public DateTime SubmitDate { get; set; }
    }
}
