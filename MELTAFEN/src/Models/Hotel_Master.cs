/*
 * Holds one hotel's master record: names, address, location, contact, star rating, supplier and
 * template text, and mapping fields. Multi-valued data such as Amenities, CityCodeList and
 * SupplierList is held as single strings, and the class does no splitting or validation. HotelId
 * is the only non-nullable key, and it is the value that Hotel_Image_Master, Hotel_Room_Master and
 * Hotel_RoomDayWisePrice hold in their nullable HotelId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_Master
    {
        public string Amenities { get; set; }
        public string CityCodeList { get; set; }
        public string CountryCode { get; set; }
        public string Description { get; set; }
        public string FilterHotelName { get; set; }
        public string FullAddress { get; set; }
        public int HotelId { get; set; }
        public string HotelName { get; set; }
        public string Hotel_MapHotelCode { get; set; }
        public string Hotel_MapHotelName { get; set; }
        public string Hotel_MapSupplier { get; set; }
        public bool? IsVisibleForPackage { get; set; }
        /// <summary>
        /// Lattitude and Longitude are double?, so null means no position is stored.
        /// </summary>
        public double? Lattitude { get; set; }
        public string Location { get; set; }
        public double? Longitude { get; set; }
        public string ManualSupplier { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Phone { get; set; }
        public string PropertyType { get; set; }
        public string Resell_HotelAttchment { get; set; }
        public string RoomName { get; set; }
        public int? StarRating { get; set; }
        public int? SubagencyId { get; set; }
        public string SupplierList { get; set; }
        public string TemplateName { get; set; }
        public string TemplateType { get; set; }
    }
}
