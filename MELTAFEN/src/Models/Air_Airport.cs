/*
 * Holds one airport with its city and country, each name repeated in AE and CN variants beside the
 * base name. No field here is a non-nullable key, and even LanguageId is optional.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Air_Airport
    {
        public string AirportCode { get; set; }
        public string AirportName { get; set; }
        public string AirportNameAE { get; set; }
        public string AirportNameCN { get; set; }
        public string CityCode { get; set; }
        public string CityName { get; set; }
        public string CityNameAE { get; set; }
        public string CityNameCN { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string CountryNameAE { get; set; }
        public string CountryNameCN { get; set; }
        public int? LanguageId { get; set; }
    }
}
