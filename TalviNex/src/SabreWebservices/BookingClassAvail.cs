/*
 * Holds one booking-class entry as five settable values, with an empty constructor and a copy
 * constructor that builds a separate object carrying the same values.
 */
using System;
using TalviNex;

namespace TalviNex.SabreWebservices
{
    [Serializable]
    public class BookingClassAvail
    {
        public string RPH { get; set; }
        public string ResBookDesigCode { get; set; }
        public string Availability { get; set; }
        public bool AggregatedContent { get; set; }
        public string fareRPH { get; set; }

        public BookingClassAvail()
        {
            
        }

        /// <summary>
        /// Assigns each of the five values from the source in turn; a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public BookingClassAvail(BookingClassAvail objBookingClassAvail)
        {
            RPH = objBookingClassAvail.RPH;
            ResBookDesigCode = objBookingClassAvail.ResBookDesigCode;
            Availability = objBookingClassAvail.Availability;
            AggregatedContent = objBookingClassAvail.AggregatedContent;
            fareRPH = objBookingClassAvail.fareRPH;
        }

    }
}
