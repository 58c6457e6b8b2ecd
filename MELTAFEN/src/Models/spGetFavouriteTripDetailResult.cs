/*
 * Saved favourite trip with its name and booking type. Trip, travel date, passenger and other
 * details are each held as one text value, with creation and modification times.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class spGetFavouriteTripDetailResult
    {
        public int TripId { get; set; }
        public string TripName { get; set; }
        public string TripDetail { get; set; }
        public string TravelDateDetail { get; set; }
        public string PaxDetail { get; set; }
        public string OtherDetail { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string BookingType { get; set; }
    }
}
