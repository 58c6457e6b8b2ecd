/*
 * Holds one air service rule row: where it applies, sale and travel date windows, an amount or
 * percentage, an amount slab, and audit fields. Nearly every value field is non-nullable, so unset
 * numbers read 0, flags read false and dates read DateTime.MinValue.
 */
using System;

namespace MELTAFEN.Models
{
    public class spGetAirserviceRuleDataGridResult
    {

        public short ServiceRuleId { get; set; }
        public string ServiceRuleApplyTo { get; set; }
        public string AppliedTo_Type { get; set; }
        /// <summary>
        /// AppliedTo_List, FareClassList, CityCodeList, AirlineCodeList and TripTypeRuleId_List
        /// each pack a list into one string, which the class neither splits nor checks.
        /// </summary>
        public string AppliedTo_List { get; set; }
        public string FareClassList { get; set; }
        public string CountryCode { get; set; }
        public string RBD_Code { get; set; }
        public string Deal_Code { get; set; }
        /// <summary>
        /// The sale and travel windows are four plain dates, and nothing ensures that From comes
        /// before To.
        /// </summary>
        public System.DateTime SaleDateFrom { get; set; }
        public System.DateTime SaleDateTo { get; set; }
        public System.DateTime TravelDateFrom { get; set; }
        public System.DateTime TravelDateTo { get; set; }
        public string CityCodeList { get; set; }
        public string AirlineCodeList { get; set; }
        public string FlightNo { get; set; }
        public string SFType { get; set; }
        public decimal Amount { get; set; }
        public decimal Percentage { get; set; }
        public bool IsActive { get; set; }
        public bool IsDealcode { get; set; }
        public string TripTypeRuleId_List { get; set; }
        public string ApplyOn { get; set; }
        public bool IsRetain { get; set; }
        public int ExecutionSequence { get; set; }
        public int ZoneId { get; set; }
        public string FareBasisCode { get; set; }
        public string JourneyType { get; set; }
        /// <summary>
        /// FromAmount and ToAmount both default to 0, so an unset slab looks the same as one set to
        /// 0 to 0.
        /// </summary>
        public decimal FromAmount { get; set; }
        public decimal ToAmount { get; set; }
        public string SlabApplyOn { get; set; }
        public string Supplier { get; set; }
        public string CouponCode { get; set; }
        public string SourceCountryCode { get; set; }
        public string SourceCityCode { get; set; }
        public int SourceZone { get; set; }
        public string PCC { get; set; }
        public string CreatedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedOn { get; set; }
        public string CreatedIPAddress { get; set; }
        public string ModifiedIPAddress { get; set; }
        public string Remarks { get; set; }
        public string CurrencyCode { get; set; }
        public decimal CurrencyRate { get; set; }
        public int CustomerGroupID { get; set; }
    }
}
