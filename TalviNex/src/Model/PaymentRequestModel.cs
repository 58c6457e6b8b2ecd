/*
 * Carries the email, passenger name and phone for a payment request, keyed by a GUID held as a
 * string.
 */
using System;
using System.Collections.Generic;

namespace TalviNex.Model
{
    public class PaymentRequestModel
    {
        public string Email { get; set; }
        public string PaxName { get; set; }
        public string Phone { get; set; }
        public string RequestGUID { get; set; }
    }
}
