/*
 * Holds one flattened grid row for a hotel, showing sub agency, country and city by name rather
 * than by id, along with rating, address, location, property type, coordinates and audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class FetchHotelMasterGridResult
    {
        public int HotelId { get; set; }
        public string HotelName { get; set; }
        public string TemplateType { get; set; }
        public string SubAgencyName { get; set; }
        public string CountryName { get; set; }
        public string CityName { get; set; }
        public int? StarRating { get; set; }
        public string FullAddress { get; set; }
        public string Location { get; set; }
        public string PropertyType { get; set; }
        public double? Longitude { get; set; }
        /// <summary>
        /// This is spelled Lattitude; the coordinates here are doubles, unlike the string Latitude
        /// and Longitude on CorporateOffice.
        /// </summary>
        public double? Lattitude { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
    }
}
