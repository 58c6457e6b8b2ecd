/*
 * Describes one captioned attribute as settable properties: caption text and type, mandatory and
 * active flags, a maximum length, an execution order, and optional links to a customer group, a
 * dependent entry and a corporate. AttributeId is the only non-nullable member; every other number
 * or flag is int? or bool? and can be null.
 */
namespace MELTAFEN.Models
{
    public class vw_QC_Attribute
    {
        public int AttributeId { get; set; }
        public string AppliedTo_Type { get; set; }
        /// <summary>
        /// AppliedTo_List is a single string, not a collection.
        /// </summary>
        public string AppliedTo_List { get; set; }
        public string CaptionName { get; set; }
        public string CaptionType { get; set; }
        public string CaptionValue { get; set; }
        public bool? IsMandatory { get; set; }
        public string HelpText { get; set; }
        public string GDSUdid { get; set; }
        /// <summary>
        /// MaxLength is only a stored number; nothing here applies it to CaptionValue.
        /// </summary>
        public int? MaxLength { get; set; }
        public bool? IsActive { get; set; }
        public string Service { get; set; }
        public string BookingType { get; set; }
        public int? ExecutionSequence { get; set; }
        public int? CustomerGroupID { get; set; }
        public string UDIDCode { get; set; }
        public bool? DefaultUDIDSet { get; set; }
        public bool? AllowNewEntry { get; set; }
        public string UmbrellaCode { get; set; }
        public int? DependentUDID { get; set; }
        public string DependentUDIDCaption { get; set; }
        public int? CorporateId { get; set; }
        public string CompanyName { get; set; }
    }
}
