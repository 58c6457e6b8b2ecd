/*
 * Holds hotel order request inputs; Night and TotalRoom are independent ints, so nothing here ties
 * Night to the gap between CheckInDate and CheckOutDate.
 */
using System;

namespace TalviNex.Hotel
{
    public class HotelOrderRQ
    {
        public string Destination { get; set; }
        public DateTime CheckInDate { get; set; }
        public DateTime CheckOutDate { get; set; }
        public int Night { get; set; }
        public int TotalRoom { get; set; }
        public string Nationality { get; set; }
        public string ResidenceCountry { get; set; }
    }
}
