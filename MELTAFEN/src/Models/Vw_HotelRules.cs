/*
 * Include and exclude lists for cities and countries, each held as a single string.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Vw_HotelRules
    {
        public string CityListExclude { get; set; }
        public string CityListInclude { get; set; }
        public string CountryListExclude { get; set; }
        public string CountryListInclude { get; set; }
    }
}
