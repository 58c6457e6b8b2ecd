/*
 * Defines the row shape for a summary report. Each CreatedBy, Type and Name carries, per service,
 * a booking count and amount plus a CC count and amount. The services are flight, hotel,
 * insurance, activities, dynamic package and manual service here, with visa in the VisaBookings
 * part. Account totals follow at the end of the row. Every numeric column is nullable, so a
 * service with no activity can arrive as null rather than zero. Code that sums or displays these
 * values must handle null explicitly.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class Usp_Summary_ReportResult
    {
        public string CreatedBy { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public int? Flight_Booking_Count { get; set; }
        public decimal? Flight_Booking_Amount { get; set; }
        public int? Flight_CC_Booking_Count { get; set; }
        public decimal? Flight_CC_Booking_Amount { get; set; }
        public int? Hotel_Booking_Count { get; set; }
        public decimal? Hotel_Booking_Amount { get; set; }
        public int? Hotel_CC_Booking_Count { get; set; }
        public decimal? Hotel_CC_Booking_Amount { get; set; }
        public int? Ins_Booking_Count { get; set; }
        public decimal? Ins_Booking_Amount { get; set; }
        public int? Ins_CC_Booking_Count { get; set; }
        public decimal? Ins_CC_Booking_Amount { get; set; }
        public int? Activities_Booking_Count { get; set; }
        public decimal? Activities_Booking_Amount { get; set; }
        public int? Activities_CC_Booking_Count { get; set; }
        public decimal? Activities_CC_Booking_Amount { get; set; }
        public int? DynamicPackage_Booking_Count { get; set; }
        public decimal? DynamicPackage_Booking_Amount { get; set; }
        public int? DynamicPackage_CC_Booking_Count { get; set; }
        public decimal? DynamicPackage_CC_Booking_Amount { get; set; }
        public int? ManualService_Booking_Count { get; set; }
        public decimal? ManualService_Booking_Amount { get; set; }
        public int? ManualService_CC_Booking_Count { get; set; }
        public decimal? ManualService_CC_Booking_Amount { get; set; }
        /// <summary>
        /// These account-level totals sit apart from the per-service columns. Nothing in this class
        /// computes them or checks them against each other.
        /// </summary>
        public decimal? Amount_Paid { get; set; }
        public decimal? Amount_Received { get; set; }
        public decimal? BalancedCredit { get; set; }
        public decimal? Booking_Amount { get; set; }
        public decimal? CC_Booking_Amount { get; set; }
        public decimal? CreditLimit { get; set; }
    }
}
