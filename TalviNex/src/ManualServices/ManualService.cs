/*
 * Carries a search id, a new booking id and the chosen payment type for a manual service booking.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.ManualServices
{
    public class ManualService
    {
        public int SearchId { get; set; }
        public int NewBookingId { get; set; }
        public En_PaymentType PaymentType { get; set; }
    }
}
