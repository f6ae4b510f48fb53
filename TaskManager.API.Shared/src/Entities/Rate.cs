/*
 * Rate value for a customer, module and user named as strings; the column type stores two decimal
 * places.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace TaskManager.API.Shared.Entities
{
    public class Rate
    {
        public int Id { get; set; }
        public string Customer { get; set; }
        public string Module { get; set; }
        public string User { get; set; }
        [Column(TypeName = "decimal(18,2)")]
        public decimal Value { get; set; }
    }
}
