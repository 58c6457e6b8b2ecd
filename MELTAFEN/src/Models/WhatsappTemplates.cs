/*
 * WhatsApp message template with a name, type, content type, message text and message type id. It
 * also holds the provider template id, a preferred tag and audit columns.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class WhatsappTemplates
    {
        public string ContentType { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedIPAddress { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string Message { get; set; }
        public string MessageTypeID { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedIPAddress { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Name { get; set; }
        public string PreferredTag { get; set; }
        public string ProviderTemplateID { get; set; }
        /// <summary>
        /// TemplateId is the only non-nullable key, and ProviderTemplateID is a separate text
        /// value.
        /// </summary>
        public int TemplateId { get; set; }
        public string TemplateName { get; set; }
        public string TemplateType { get; set; }
        public string Type { get; set; }
    }
}
