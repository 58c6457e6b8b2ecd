/*
 * Describes one hotel filter rule: its type, the countries, cities and airports it covers, which
 * cities and airports are mandatory, whether it includes or excludes, and whether it is active.
 */
using System.ComponentModel.DataAnnotations;

namespace TalviNex.AdminModel
{
    public class HotelFilterRule
    {


        public int FilterRuleId { get; set; }


        [Required]
        public short? FilterRuleTypeId { get; set; }

        [Required]
        public string CountryList { get; set; }

        public string CityList { get; set; }

        public string CountryId { get; set; }

        public string AirportList { get; set; }

        public string MandatoryCityList { get; set; }

        public string MandatoryAirportList { get; set; }

        public bool IsRuleInclude { get; set; }

        public bool IsActive { get; set; }

    }
}
