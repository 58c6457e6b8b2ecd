/*
 * Holds a city name with its CityCountry text, both as plain strings.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class HotelCityMapping
    {
        public string CityCountry { get; set; }
        public string CityName { get; set; }
    }
}
