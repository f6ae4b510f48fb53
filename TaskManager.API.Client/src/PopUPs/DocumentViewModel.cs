/*
 * Holds one module document, its role list and two popup flags: edit mode and whether the add-role
 * dropdown is shown.
 */
using System.Collections.Generic;
using TaskManager.API.Shared.Entities;

namespace TaskManager.API.Client.PopUPs
{
    public class DocumentViewModel
    {
        public ModuleDocumentModel ModuleDocument { get; set; }

        public List<IdNameDTO> Roles { get;set;} 
        public bool IsInEditMode { get; set; }
        public bool IsAddRoleDropdawnDisplayed { get; set; }

        public DocumentViewModel(ModuleDocumentModel moduleDocument, List<IdNameDTO> roles)
        {
            ModuleDocument = moduleDocument;
            Roles = roles;
        }

        /// <summary>
        /// Leaves ModuleDocument and Roles null and both flags false.
        /// </summary>
        public DocumentViewModel()
        {

        }
    }
}
