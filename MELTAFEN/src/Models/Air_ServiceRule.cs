/*
 * Describes one service rule: where it applies (airlines, cities, countries, zones, flights, fare
 * classes), when it applies (sale, travel and booking-day windows), and the charge it carries as
 * flat amounts or percentages, overall and per passenger type. Audit fields record who created and
 * modified it and from which IP address.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_ServiceRule
    {
        public int? A2AManualTemplateGroupID { get; set; }
        /// <summary>
        /// ADT, CHD and INF each have an amount and a percentage field beside the overall Amount
        /// and Percentage. All of them are nullable decimals, so an unset value is null rather than
        /// zero.
        /// </summary>
        public decimal? ADTAmount { get; set; }
        public decimal? ADTPercentage { get; set; }
        public string AirlineCodeList { get; set; }
        public decimal? Amount { get; set; }
        public string ApplicableType { get; set; }
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public string ApplyOn { get; set; }
        /// <summary>
        /// BookFromDays and BookToDays are optional integers, and nothing here checks their order.
        /// </summary>
        public int? BookFromDays { get; set; }
        public int? BookToDays { get; set; }
        public decimal? CHDAmount { get; set; }
        public decimal? CHDPercentage { get; set; }
        public string CityCodeList { get; set; }
        public string CountryCode { get; set; }
        public string CouponCode { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string CurrencyCode { get; set; }
        public decimal? CurrencyRate { get; set; }
        public int? CustomerGroupID { get; set; }
        public string Deal_Code { get; set; }
        public int? ExecutionSequence { get; set; }
        public string FareBasisCode { get; set; }
        public string FareClassList { get; set; }
        public string FlightNo { get; set; }
        /// <summary>
        /// FromAmount and ToAmount form an optional pair kept apart from Amount, alongside
        /// SlabApplyOn.
        /// </summary>
        public decimal? FromAmount { get; set; }
        public decimal? INFAmount { get; set; }
        public decimal? INFPercentage { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDealcode { get; set; }
        public bool? IsRetain { get; set; }
        public string JourneyType { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int? MultiSupplierId { get; set; }
        public string PCC { get; set; }
        public decimal? Percentage { get; set; }
        public string PricingType { get; set; }
        public string RBD_Code { get; set; }
        public string Remarks { get; set; }
        public string SFType { get; set; }
        public DateTime? SaleDateFrom { get; set; }
        public DateTime? SaleDateTo { get; set; }
        /// <summary>
        /// The only non-nullable field here, so a fresh instance has ServiceRuleId 0.
        /// </summary>
        public int ServiceRuleId { get; set; }
        /// <summary>
        /// An Air_ServiceRuleTypes object held beside the ServiceRuleTypeId number. Nothing in this
        /// class keeps the two in step, so code that sets one should also set the other.
        /// </summary>
        public Air_ServiceRuleTypes ServiceRuleType { get; set; }
        public int? ServiceRuleTypeId { get; set; }
        public string SlabApplyOn { get; set; }
        public string SourceCityCode { get; set; }
        public string SourceCountryCode { get; set; }
        /// <summary>
        /// SourceZone and ZoneId are shorts, not ints like the other IDs.
        /// </summary>
        public short? SourceZone { get; set; }
        public string Supplier { get; set; }
        public decimal? ToAmount { get; set; }
        public string TourCode { get; set; }
        public DateTime? TravelDateFrom { get; set; }
        public DateTime? TravelDateTo { get; set; }
        public string TripTypeRuleId_List { get; set; }
        public string ValidatingAirlineList { get; set; }
        public string ViaCityCode { get; set; }
        public string ViaCountryCode { get; set; }
        public short? ZoneId { get; set; }
    }
}
