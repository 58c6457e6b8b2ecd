/*
 * Describes one amenity with an icon path and SupplierText; IsActive is bool?, so null is a third
 * state beside true and false.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_Amenities
    {
        public int AmenitiesID { get; set; }
        public string AmenitiesName { get; set; }
        public string IconPath { get; set; }
        public bool? IsActive { get; set; }
        public string SupplierText { get; set; }
    }
}
