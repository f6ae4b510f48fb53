/*
 * An id-name pair extended with an active flag, an optional pricing method id and an optional
 * hourly rate.
 */
namespace TaskManager.API.Shared.DTO
{
    public class IdNameExtended
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public int? PricingMethodId { get; set; }
        public decimal? HourlyRate { get; set; }
    }
}
