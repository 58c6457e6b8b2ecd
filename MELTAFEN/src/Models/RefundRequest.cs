/*
 * Holds one refund request against a booking or passenger, with its action, remarks, payment
 * method, attachment link and created/modified audit fields.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class RefundRequest
    {
        public string Action { get; set; }
        public string AttachmentURL { get; set; }
        public int? BookPaxId { get; set; }
        public int? BookingId { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string PaymentMethod { get; set; }
        /// <summary>
        /// Nullable here, so a request that has not been stored yet can carry no id at all.
        /// </summary>
        public int? RefundRequestId { get; set; }
        public string Remarks { get; set; }
    }
}
