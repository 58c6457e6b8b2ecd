/*
 * Holds one hotel service rule: its name and type, and the category, countries, cities, zone and
 * supplier it applies to. It also carries an amount or percentage with slab bounds, a booking-day
 * window, sequencing and retain flags, a coupon and a customer group.
 */
using System.ComponentModel.DataAnnotations;
using static System.Net.WebRequestMethods;


namespace TalviNex.AdminModel
{
    public class HotelServiceRule
    {


        public int ServiceRuleId { get; set; }


        public string ServiceRuleName { get; set; }


        [Required]
        public short ServiceRuleTypeId { get; set; }


        public string Category { get; set; }


        public string IsAmountPercentage { get; set; }


        public string CountryCode { get; set; }


        public string CountryId { get; set; }


        public string CityCodeList { get; set; }


        public string AppliedTo_Type { get; set; }


        public string AppliedTo_List { get; set; }


        /// <summary>
        /// Accepts digits with at most one dot and no sign: "12", "12.5" and "12." match, while
        /// ".5" and "-3" fail.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]+\.?[0-9]*$")]
        public string TxtAmountPercentage { get; set; }


        public bool IsActive { get; set; }

        public string SFType { get; set; }
        public string ApplyOn { get; set; }
        public int ExecutionSequence { get; set; }
        public bool IsRetain { get; set; }
        public string ZoneId { get; set; }

        public string Supplier { get; set; }
        public decimal FromAmount { get; set; }
        public decimal ToAmount { get; set; }
        public string SlabApplyOn { get; set; }
        public string CouponCode { get; set; }

        /// <summary>
        /// Nullable, so either bound of the booking-day window may be left unset.
        /// </summary>
        public int? BookFromDays { get; set; }
        public int? BookToDays { get; set; }
        public int? CustomerGroupID { get; set; }
        public string Remarks { get; set; }

    }
}
