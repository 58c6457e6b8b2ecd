/*
 * Nine hotel attribute names valued 0 to 8; the second line continues the numbering at
 * HotelStarRating 4.
 */
namespace TalviNex
{
    public enum En_HotelAttributes
    {
        HotelRoomInclusion, ProjectLocationLatitude, ProjectLocationLongitude, NearByInKm
        , HotelStarRating, HotelMaximumNight, HotelName, HotelCode, HotelChain
    }  
}
