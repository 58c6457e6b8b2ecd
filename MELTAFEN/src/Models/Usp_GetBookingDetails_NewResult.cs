/*
 * A wider version of Usp_GetBookingDetailsResult that adds booking detail text and corporate,
 * sub-agency, search, supplier, provider and receipt fields. All members are public get/set
 * properties with no logic.
 */
using System;
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class Usp_GetBookingDetails_NewResult
    {
        public int BookingId { get; set; }

        public string BookingDetail { get; set; }

        public int? Userid { get; set; }

        public int? CorporateId { get; set; }

        public int? SubAgencyId { get; set; }

        public int? SearchId { get; set; }

        public string Supplier { get; set; }

        public string Provider { get; set; }

        public string PG_ReceiptNo { get; set; }

        public string DisplayName { get; set; }

        public DateTime BookDate { get; set; }

        public string BookingType { get; set; }

        public short PaxCount { get; set; }

        public string EmailAddress { get; set; }

        public string MainPersonName { get; set; }

        public string PaymentType { get; set; }

        public decimal TotalAmount { get; set; }

        public decimal ServiceFee { get; set; }

        /// <summary>
        /// Nullable here, unlike NetAmount in Usp_GetBookingDetailsResult, so copying this value
        /// into that type needs a fallback such as NetAmount ?? 0.
        /// </summary>
        public decimal? NetAmount { get; set; }

        public decimal Paid { get; set; }

        public decimal Remaining { get; set; }

        /// <summary>
        /// Also nullable, so a fee that was never set (null) stays distinct from a fee of 0.
        /// </summary>
        public decimal? SubAgentFee { get; set; }
    }
}
