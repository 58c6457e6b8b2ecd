/*
 * Carries a city name, country name and supplier for adding a hotel city.
 */
namespace TalviNex.AdminModel
{
    public class AddHotelCity
    {
        public string STBECityName { get; set; }

        public string Supplier { get; set; }
        public string STBECountryName { get; set; }
    
    }
}
