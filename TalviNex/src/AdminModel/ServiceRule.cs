/*
 * Plain data holder for one service rule. It says where the rule applies (countries, cities,
 * zones, airlines, fare classes, journey type) and who it applies to. It also holds the amount or
 * percentage per passenger type, slab bounds, a booking day window, sale and travel dates, and an
 * execution order. It has no logic of its own, so any matching or pricing is left to the code that
 * reads it.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.AdminModel
{
    public class ServiceRule
    {
        public int ServiceRuleId { get; set; }
        public string CountryCode { get; set; }
        public string CityCodeList { get; set; }
        public string AirlineCodeList { get; set; }
        public string ValidatingAirlineList { get; set; }
        public string FareClassList { get; set; }
        public string FareBasisCode { get; set; }
        public string JourneyType { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDealcode { get; set; }
        public string CouponCode { get; set; }
        /// <summary>
        /// Despite the Is prefix, IsAmountPercentage is a string. The values themselves,
        /// TxtAmountPercentage and the ADT, CHD and INF variants, are text too, so parsing them is
        /// up to the caller.
        /// </summary>
        public string IsAmountPercentage { get; set; }
        public string TxtAmountPercentage { get; set; }
        public string SlabApplyOn { get; set; }
        /// <summary>
        /// FromAmount and ToAmount are non-nullable decimals, so an unset slab reads as 0 to 0.
        /// </summary>
        public decimal FromAmount { get; set; }
        public string Supplier { get; set; }
        public decimal ToAmount { get; set; }
        public int? CustomerGroupID { get; set; }
        public bool IsCustomerIncluded { get; set; }
        public string SourceCountryCode { get; set; }
        public string SourceCityCode { get; set; }
        public string ViaCountryCode { get; set; }
        public string ViaCityCode { get; set; }
        public string AppliedTo_Type { get; set; }
        public string AppliedTo_List { get; set; }
        public string ApplicableType { get; set; }
        public string ADTAmountPercentage { get; set; }
        public string CHDAmountPercentage { get; set; }
        public string INFAmountPercentage { get; set; }
        /// <summary>
        /// These day counts are nullable, so a rule with no booking window stays distinct from one
        /// with a window of 0.
        /// </summary>
        public int? BookFromDays { get; set; }
        public int? BookToDays { get; set; }
        public string SFType { get; set; }
        public string PCC { get; set; }
        public string TourCode { get; set; }
        public string PricingType { get; set; }
        public string ApplyOn { get; set; }
        public bool IsRetain { get; set; }
        /// <summary>
        /// A plain int; nothing here orders rules by it.
        /// </summary>
        public int ExecutionSequence { get; set; }
        public string ZoneId { get; set; }
        public string Deal_Code { get; set; }
        public string RBD_Code { get; set; }
        /// <summary>
        /// The date windows are strings, so no date format is enforced here.
        /// </summary>
        public string SaleDateFrom { get; set; }
        public string SaleDateTo { get; set; }
        public string TravelDateFrom { get; set; }
        public string TravelDateTo { get; set; }
        public string SourceZone { get; set; }
        public string Remarks { get; set; }
        public int? A2AManualTemplateGroupID { get; set; }
        public int MultiSupplierId { get; set; }
    }
}
