namespace ZendeFen.Models
{
    /// <summary>
    /// Payment details of a partner API booking: the LPO and the reason for booking.
    /// </summary>
    public class PaymentInformationApiModel
    {
        public string LPONumber { get; set; }
        public string Remarks { get; set; }
        public string LPOFileName { get; set; }
        public string ReasonForBooking { get; set; }
        public string ReasonForBookingRemark { get; set; }
    }
}
