namespace TalviNex
{
    /// <summary>
    /// A passenger's refund request as the refund screen lists and posts it.
    /// </summary>
    public class RefundRequestVM
    {
        public int? RefundRequestId { get; set; }
        public int? BookingId { get; set; }
        public int? BookPaxId { get; set; }
        public string Action { get; set; }
        public string PaymentMethod { get; set; }
        public string Remarks { get; set; }
        public string AttachmentURL { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOnDateTime { get; set; }
    }
}
