/*
 * Booking response envelope. BookVisaResponseRoot carries a success flag, a status code and
 * untyped error and warning lists around a VisaBookResponse. That response nests VisaItineraries,
 * which in turn holds the BookingInformation with its passenger list.
 */
using System.Collections.Generic;

namespace TalviNex.Visa
{
    public class VisaBookResponse
    {
        public VisaItineraries VisaItineraries { get; set; }
    }
    public class BookVisaResponseRoot
    {
        public bool IsSuccess { get; set; }

        public int StatusCode { get; set; }

        public List<object> Errors { get; set; }

        public List<object> Warning { get; set; }

        public VisaBookResponse VisaBookResponse { get; set; }
    }
    public class VisaItineraries
    {
        public string Destination { get; set; }

        public string Visatype { get; set; }
        public string DepartureDate { get; set; }

        public int adultsCount { get; set; }

        public int childrenCount { get; set; }

        public BookingInformation BookingInformation { get; set; }
    }
}
