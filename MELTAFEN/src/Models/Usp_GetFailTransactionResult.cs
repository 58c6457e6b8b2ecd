/*
 * Compact record of a failed search with its key, PNR, supplier, type, passenger text, amount,
 * payment type, date and email flag. Amount and SearchDate are non-nullable here, unlike in
 * Usp_GetBrokenTransactionResult, so copying from that type needs a null fallback.
 */
using System;
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class Usp_GetFailTransactionResult
    {
        public int SearchId { get; set; }

        public string PNRNo { get; set; }

        public string Supplier { get; set; }

        public string BookingType { get; set; }

        public string PaxDetail { get; set; }

        public decimal Amount { get; set; }

        public string PaymentType { get; set; }

        public DateTime SearchDate { get; set; }

        public bool IsEmailSend { get; set; }

        public string PG_PaxEmailAddress { get; set; }
    }
}
