/*
 * Defines one price alert for a route with airports, flight number, suppliers, a direct-flight
 * flag, a day range and a specific date.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class PriceAlertMaster
    {
        /// <summary>
        /// DayFrom and DayTo are separate int? values, so either may be null on its own.
        /// </summary>
        public int? DayFrom { get; set; }
        public int? DayTo { get; set; }
        public string FlightNumber { get; set; }
        public string FromAirport { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDirectFlight { get; set; }
        public DateTime? LastModifyTime { get; set; }
        public int PricingAlertID { get; set; }
        public string RouteDescription { get; set; }
        public string RouteType { get; set; }
        public DateTime? SpecificDate { get; set; }
        public string Suppliers { get; set; }
        public string ToAirport { get; set; }
    }
}
