namespace ZendeFen.Models
{
    /// <summary>
    /// Body of the partner API's BookFlight / HoldBookingFlight: the chosen itinerary, the
    /// passengers and, for corporate bookings, the payment details.
    /// </summary>
    public class BookFlightRequestApiModel
    {
        public BookFlightItineraryApiModel FlightItineraries { get; set; }
        public List<PassengerRequestModel> Passengers { get; set; }
        public PaymentInformationApiModel PaymentInformation { get; set; }
    }
}
