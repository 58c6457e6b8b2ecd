/*
 * Holds one search rule for a corporate or sub agency and a service type, with its rule type,
 * limits and a message.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class CustomerwiseSearch
    {
        public string AppliedTo_Type { get; set; }
        /// <summary>
        /// BookingLimit and Limit are separate nullable decimals, so null means no value was
        /// stored, not zero.
        /// </summary>
        public decimal? BookingLimit { get; set; }
        public int? CorporateId { get; set; }
        public int CustomerwiseSearchId { get; set; }
        public decimal? Limit { get; set; }
        public string Message { get; set; }
        public string SearchRuleType { get; set; }
        public string ServiceType { get; set; }
        public int? SubAgencyId { get; set; }
    }
}
