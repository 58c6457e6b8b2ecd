/*
 * Links a ServicePriceId to an optional ServiceId; if the key is never set, it reads 0.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ServicePriceCriteria
    {
        public int ServicePriceId { get; set; }
        public int? ServiceId { get; set; }
    }
}
