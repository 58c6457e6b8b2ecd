/*
 * Plain holder for one booking's summary and money figures, with public get/set properties and no
 * logic. Userid is the only nullable member, so the decimal amounts default to 0 and BookDate to
 * DateTime.MinValue when never assigned.
 */
using System;
using System.Linq.Expressions;

namespace MELTAFEN.Models
{
    public class Usp_GetBookingDetailsResult
    {
        public int BookingId { get; set; }

        public int? Userid { get; set; }

        public string DisplayName { get; set; }

        public DateTime BookDate { get; set; }

        public string BookingType { get; set; }

        public short PaxCount { get; set; }

        public string EmailAddress { get; set; }

        public string MainPersonName { get; set; }
        
        public string PaymentType { get; set; }

        public decimal TotalAmount { get; set; }

        public decimal ServiceFee { get; set; }

        public decimal NetAmount { get; set; }

        public decimal Paid { get; set; }

        public decimal Remaining { get; set; }
    }
}
