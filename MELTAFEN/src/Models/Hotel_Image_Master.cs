/*
 * Records one hotel image with its path, description, type, top-display flag and audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_Image_Master
    {
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable, unlike Hotel_Master.HotelId, so an image row may reference no hotel.
        /// </summary>
        public int? HotelId { get; set; }
        public int HotelImageId { get; set; }
        public string ImagePath { get; set; }
        public bool? IsDisplayTopImage { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Type { get; set; }
    }
}
