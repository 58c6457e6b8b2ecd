/*
 * Adds visa count and amount columns to the summary report row, plus a separate pair for CC
 * bookings.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_Summary_ReportResult
    {
        public int? Visa_Booking_Count { get; set; }
        public decimal? Visa_Booking_Amount { get; set; }
        public int? Visa_CC_Booking_Count { get; set; }
        public decimal? Visa_CC_Booking_Amount { get; set; }
    }
}
