/*
 * Holds the SAPTravelRequest ids and trip type; the compiler merges this with the part that
 * declares SAPTokenID.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class SAPTravelRequest
    {
        public int? SAPTravelRequestID { get; set; }
        public string SAPTripID { get; set; }
        public string TripType { get; set; }
    }
}
