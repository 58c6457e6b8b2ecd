/*
 * Names and describes one room, linked to its hotel by HotelId.
 */
namespace TalviNex.AdminModel
{
    public class HotelRoomMaster
    {


        public int HotelRoomId { get; set; }


        public int HotelId { get; set; }
        public string RoomName { get; set; }
        public string RoomDescription { get; set; }




    }
}
