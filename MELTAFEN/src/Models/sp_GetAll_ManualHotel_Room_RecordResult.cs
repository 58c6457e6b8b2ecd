/*
 * Carries one room's dated quantities; Total, AddedQty and UsedQty are all nullable, and none is
 * derived from the others.
 */
namespace MELTAFEN.Models
{
    public class sp_GetAll_ManualHotel_Room_RecordResult
    {
        public int? SubagencyId { get; set; }
        public int? HotelRoomId { get; set; }
        public int? HotelId { get; set; }
        public string RoomName { get; set; }
        public string HotelName { get; set; }
        public System.DateTime? Date { get; set; }
        public int? Total { get; set; }
        public int? AddedQty { get; set; }
        public int? UsedQty { get; set; }
    }
}
