/*
 * Holds one message template record as settable properties: ids, names, type, content type,
 * message body and a preferred tag. MessageTypeID is a string, unlike the int TemplateId.
 */
using System;

namespace TalviNex.AdminModel
{
    public class WhatsappTemplatesMaster
    {
        public int TemplateId { get; set; }
        public string Name { get; set; }
        public string TemplateName { get; set; }
        public string TemplateType { get; set; }
        public string MessageTypeID { get; set; }
        public string ProviderTemplateID { get; set; }
        public string ContentType { get; set; }
        public string Message { get; set; }
        public string Type { get; set; }
        public string PreferredTag { get; set; }
    }
}
