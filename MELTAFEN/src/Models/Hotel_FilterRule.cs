/*
 * Holds one hotel filter rule: list-type criteria kept as single strings, a rule type, and two
 * non-nullable flags that default to false.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_FilterRule
    {
        public string AirportList { get; set; }
        public string CityList { get; set; }
        public string CountryList { get; set; }
        public int FilterRuleId { get; set; }
        /// <summary>
        /// A short, like Hotel_FilterRuleTypes.FilterRuleTypeId, so values carry across without
        /// conversion.
        /// </summary>
        public short FilterRuleTypeId { get; set; }
        public string HotelChainList { get; set; }
        public bool IsActive { get; set; }
        public bool IsRuleInclude { get; set; }
        public string MandatoryAirportList { get; set; }
        public string MandatoryCityList { get; set; }
    }
}
