/*
 * Ties a room id to a hotel through the nullable HotelId and records who created and modified it.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Hotel_Room_Master
    {
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? HotelId { get; set; }
        public int HotelRoomId { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
