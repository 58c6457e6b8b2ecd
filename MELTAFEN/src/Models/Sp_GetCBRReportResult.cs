/*
 * Pairs a travel request with its booked flight details in one report row, as plain properties
 * with no logic.
 */
namespace MELTAFEN.Models
{
    public class Sp_GetCBRReportResult
    {
        public string SAPTripID { get; set; }
        public string UserName { get; set; }
        public System.DateTime? BookingDate { get; set; }
        /// <summary>
        /// TravelRequestDate and DeptDate are non-nullable and read DateTime.MinValue when unset,
        /// while BookingDate, ReturnDate and the segment times can be null.
        /// </summary>
        public System.DateTime TravelRequestDate { get; set; }
        public int EmployeeNo { get; set; }
        public string RequestedSegment { get; set; }
        public System.DateTime DeptDate { get; set; }
        public System.DateTime? ReturnDate { get; set; }
        public string TicketNo { get; set; }
        public string PNRNo { get; set; }
        public string Status { get; set; }
        public string Bookedby { get; set; }
        /// <summary>
        /// SuperPnrNo is a long, unlike the string PNRNo beside it.
        /// </summary>
        public long SuperPnrNo { get; set; }
        public string Airline { get; set; }
        public string FlightClass { get; set; }
        public string FlightNo { get; set; }
        public string Segment { get; set; }
        public System.DateTime? DeptDateTime { get; set; }
        public System.DateTime? ArrivalDatetime { get; set; }
        public decimal? Price { get; set; }
    }
}
