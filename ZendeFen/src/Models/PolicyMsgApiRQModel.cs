/*
 * Carries a flight model, a hotel search request and an integer searchType in one request.
 */
namespace ZendeFen.Models
{
    public class PolicyMsgApiRQModel
    {
        public TravelApiFlightModel travelApiFlightModel { get; set; }
        public HotelApiModel.HotelSearchReqModel hotelSearchReqModel { get; set; }
        public int searchType { get; set; }
    }
}
