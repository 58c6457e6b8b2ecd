/*
 * Log row for one overstay notification email about a passenger. It records the booking and
 * passenger ids, the overstay days, the passport and ticket numbers, and the guarantor. It also
 * keeps the full addressing, subject and body sent, the template used, and the send status with
 * any error message.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaOverstayEmailNotificationHistory
    {
        public string BCCEmail { get; set; }
        public int? BookPaxId { get; set; }
        public int? BookingId { get; set; }
        public string CCEmail { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string EmailBody { get; set; }
        public string EmailStatus { get; set; }
        public int? EmailTemplateId { get; set; }
        public string EmailTemplateName { get; set; }
        public string ErrorMessage { get; set; }
        public string FromEmail { get; set; }
        public string GuarantorName { get; set; }
        /// <summary>
        /// Id is nullable here, unlike the int keys of the other visa tables.
        /// </summary>
        public int? Id { get; set; }
        public int? OverstayDays { get; set; }
        public string PassportNo { get; set; }
        public string PaxName { get; set; }
        public DateTime? SentOn { get; set; }
        public string Subject { get; set; }
        public string TicketNo { get; set; }
        public string ToEmail { get; set; }
        public string VisaCurrentFileNo { get; set; }
    }
}
