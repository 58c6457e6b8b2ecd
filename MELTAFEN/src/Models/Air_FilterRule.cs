/*
 * Describes a filter rule listing airlines, airports, cities and countries, plus mandatory airport
 * and city lists, for a supplier and customer group.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_FilterRule
    {
        public string AirlineList { get; set; }
        public string AirportList { get; set; }
        public string AppliedTo_Type { get; set; }
        public string CityList { get; set; }
        public string CountryList { get; set; }
        public int? CustomerGroupID { get; set; }
        public int FilterRuleId { get; set; }
        /// <summary>
        /// Non-nullable, like FilterRuleTypeId in Air_FilterRuleTypes, so an unset value reads as 0
        /// rather than null.
        /// </summary>
        public int FilterRuleTypeId { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsRuleInclude { get; set; }
        public string MandatoryAirportList { get; set; }
        public string MandatoryCityList { get; set; }
        public string MandatoryFromCityList { get; set; }
        public string Remark { get; set; }
        public string Supplier { get; set; }
    }
}
