/*
 * Holds one record of passenger, document, contact-email and visa date fields, with only public
 * auto-properties, all value types nullable.
 */
using System;

namespace MELTAFEN.Models
{
    public class USP_GetVisaOverstayReminderResult
    {
        /// <summary>
        /// PaxId and BookingId are nullable ints, so a record can carry a passenger with no booking
        /// number, or the other way round.
        /// </summary>
        public Nullable<int> PaxId { get; set; }
        public Nullable<int> BookingId { get; set; }
        public string PaxName { get; set; }
        public string TicketNo { get; set; }
        public string VisaCurrentFileNo { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentNationality { get; set; }
        public string CustomerName { get; set; }
        public string Visa_GuarantorName { get; set; }
        public string GuarantorEmail { get; set; }
        public string BranchEmail { get; set; }
        public string CustomerEmail { get; set; }
        public string PaxEmail { get; set; }
        public string SystemStatus { get; set; }
        public string SupplierStatus { get; set; }
        /// <summary>
        /// RemainingDays and OverstayDays are stored values and are not computed here from
        /// VisaEnteredDate, VisaExitedDate or VisaExpiryDate, so they can differ from those dates.
        /// </summary>
        public Nullable<int> RemainingDays { get; set; }
        public Nullable<int> OverstayDays { get; set; }
        public string Duration { get; set; }
        public Nullable<System.DateTime> VisaEnteredDate { get; set; }
        public Nullable<System.DateTime> VisaExitedDate { get; set; }
        public Nullable<System.DateTime> VisaExpiryDate { get; set; }
        public Nullable<System.DateTime> BookDate { get; set; }
        public Nullable<System.DateTime> TravelDate { get; set; }
        /// <summary>
        /// Nullable, so null is the only marker for "no follow-up date set".
        /// </summary>
        public Nullable<System.DateTime> VisaOverstayEmailFollowUpDate { get; set; }
    }
}
