/*
 * Carries a rate value for a customer, optionally narrowed by module, task type or user.
 */
using System.ComponentModel.DataAnnotations;

namespace TaskManager.API.Shared.DTO
{
    public class AddRateDTO
    {
        public int Id { get; set; }

        /// <summary>
        /// The range starts at 1, so an unset CustomerId of 0 fails validation.
        /// </summary>
        [Required]
        [Range(1, int.MaxValue)]
        public int CustomerId { get; set; }

        public int ProjectId { get; set; }

        /// <summary>
        /// The nullable ids may be left null, unlike CustomerId and Value.
        /// </summary>
        public int? ModuleId { get; set; }

        public int? TaskTypeId { get; set; }

        public int? UserId { get; set; }
	
	    /// <summary>
	    /// Any Value below 1 fails validation.
	    /// </summary>
	    [Required]
        [Range(1, double.MaxValue)]
        public decimal Value { get; set; }
    }
}
