/*
 * Pairs a flight number and a departure date with the int? PricieAlertId.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class PricebyDate
    {
        public DateTime? DeptDate { get; set; }
        public string FlightNumber { get; set; }
        public int? PricieAlertId { get; set; }
    }
}
