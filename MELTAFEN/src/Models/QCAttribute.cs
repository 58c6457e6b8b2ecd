/*
 * Defines one QC attribute. It holds the caption name, type and value, help text, length and
 * mandatory settings, the UDID and umbrella codes, the service, and to whom it applies.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class QCAttribute
    {
        public bool? AllowNewEntry { get; set; }
        public string AppliedTo_List { get; set; }
        public string AppliedTo_Type { get; set; }
        public int AttributeId { get; set; }
        public string BookingType { get; set; }
        public string CaptionName { get; set; }
        public string CaptionType { get; set; }
        public string CaptionValue { get; set; }
        public int? CorporateId { get; set; }
        public int? CustomerGroupID { get; set; }
        public bool? DefaultUDIDSet { get; set; }
        public int? DependentUDID { get; set; }
        public int? ExecutionSequence { get; set; }
        public string GDSUdid { get; set; }
        public string HelpText { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsMandatory { get; set; }
        /// <summary>
        /// MaxLength is int?, so null means no length is stored, and the class does not enforce it
        /// on CaptionValue.
        /// </summary>
        public int? MaxLength { get; set; }
        public string Service { get; set; }
        public string UDIDCode { get; set; }
        public string UmbrellaCode { get; set; }
    }
}
