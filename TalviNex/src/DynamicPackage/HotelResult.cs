using TalviNex.Hotel;

namespace TalviNex.DynamicPackage
{
    /// <summary>
    /// The hotel of a package service: the search and the chosen hotel with its rooms.
    /// </summary>
    public class HotelResult
    {
        public Hotel_Search_RQ Hotel_Search_RQ { get; set; }
        public Hotel_RoomDetail_Result Hotel_RoomDetail_Result { get; set; }
    }
}
