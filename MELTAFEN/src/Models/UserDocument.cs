/*
 * Holds one travel document record for a user: its number, type, issuing country, expiry date and
 * attachment path, plus reminder and email-sent fields. DocumentID is the only non-nullable
 * column.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class UserDocument
    {
        public string AttachmentPath { get; set; }
        public string CountryOfIssue { get; set; }
        public DateTime? DocumentExpDate { get; set; }
        public int DocumentID { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentType { get; set; }
        public DateTime? Emailsentdatetime { get; set; }
        public string ReminderDay { get; set; }
        public string SAPTripID { get; set; }
        public int? UserId { get; set; }
    }
}
