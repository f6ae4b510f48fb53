/*
 * Carries the input for creating a named module under a project with a pricing method.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.DTO
{
    public class AddModuleDTO
    {
        
        /// <summary>
        /// Model validation rejects a request whose NewModuleName is missing.
        /// </summary>
        [Required]
        public string NewModuleName { get; set; }

        public int ProjectId { get; set; }

        public int PricingMethodId { get; set; }
    }
}
