/*
 * Holds one saved trip: its name, booking type and hotel name, timestamps and an optional
 * SearchId, with TripId as the non-nullable key.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class FavouriteTrip
    {
        public string BookingType { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string HotelName { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public int? SearchId { get; set; }
        public int TripId { get; set; }
        public string TripName { get; set; }
    }
}
