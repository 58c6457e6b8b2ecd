/*
 * Holds a city's name and codes per language, with state and country codes, the country name and a
 * separate DOTW city code, plus a Language reference.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public class City
    {
        public int CityId { get; set; }
        public int LanguageId { get; set; }
        public string CityName { get; set; }
        public string CityCode { get; set; }
        public string StateCode { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string DOTW_CityCode { get; set; }

        public virtual Language Language { get; set; }
    }
}
