namespace ZendeFen.Models
{
    /// <summary>
    /// Reply of the partner API's BookFlight / HoldBookingFlight: status, errors and the booking details.
    /// </summary>
    public class BookFlightResponseApiModel
    {
        public bool IsSuccess { get; set; }
        public int StatusCode { get; set; }
        public List<object> Errors { get; set; }
        public Dictionary<string, object> Response { get; set; }
    }
}
