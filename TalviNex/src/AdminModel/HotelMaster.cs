/*
 * Describes one hotel for an admin form: identity, country, city code, address and coordinates,
 * star rating, property type, amenities, contact details and description. It also holds template,
 * room, supplier and package-visibility fields.
 */
namespace TalviNex.AdminModel
{
    public class HotelMaster
    {
        public int HotelId { get; set; }

        public int SubagencyId { get; set; }


        public string HotelName { get; set; }

        public int CountryCode { get; set; }

        public int CityCodeList { get; set; }

        public int StarRating { get; set; }

        public string FullAddress { get; set; }

        public string Location { get; set; }

        public string PropertyType { get; set; }

        /// <summary>
        /// Amenities and SupplierList are arrays, so several selected values can bind to each at
        /// once.
        /// </summary>
        public string[] Amenities { get; set; }

        public double Longitude { get; set; }

        public double Lattitude { get; set; }

        public string Phone { get; set; }

        public string Description { get; set; }

        public string Resell_HotelAttchmentFile { get; set; }

        public string TemplateType { get; set; }
        public string TemplateName { get; set; }
        public string RoomName { get; set; }

        public string FilterHotelName { get; set; }
        public string[] SupplierList { get; set; }

        public string ManualSupplier { get; set; }
        public bool IsVisibleForPackage { get; set; }
    }
}
