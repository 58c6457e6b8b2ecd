/*
 * Pairs one supplier's city name and code, with its country code, against an STBE city name and
 * id.
 */
namespace TalviNex.AdminModel
{
    public class HotelCityUnMapped
    {
        public string STBECityName { get; set; }

        public string SupplierCityName { get; set; }
        public string STBEId { get; set; }
        public string SupplierCityCode { get; set; }
        public string Supplier { get; set; }
        public string SupplierCountryCode { get; set; }
    }
}
