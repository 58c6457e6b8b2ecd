/*
 * Holds only the name of a service fee discount type.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class ServiceFeeDiscountTypes
    {
        public string ServiceFeeDiscount_Name { get; set; }
    }
}
