/*
 * Favourite search result row with a hotel name and a trip id.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetFavouriteSearchResultResult
    {
        public string HotelName { get; set; }
        public int? TripId { get; set; }
    }
}
