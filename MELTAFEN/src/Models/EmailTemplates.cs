/*
 * Holds one email template: subject, body, email type, recipient address and predefined tags;
 * IsHtml is nullable, so null must be handled apart from false.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class EmailTemplates
    {
        public string Body { get; set; }
        public int EmailTemplateId { get; set; }
        public string EmailType { get; set; }
        public bool? IsHtml { get; set; }
        public string PredefinedTags { get; set; }
        public string ReceipientMail { get; set; }
        public string Subject { get; set; }
    }
}
