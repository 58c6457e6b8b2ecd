/*
 * Shares most property names and types with QCAttribute but is a separate type with no inheritance
 * between them. It adds BookingTravelerRef and has no IsActive, AppliedTo members,
 * CustomerGroupID, DependentUDID, UDIDCode or UmbrellaCode.
 */
#nullable disable

namespace MELTAFEN.Models
{
    /// <summary>The QC attributes (UDID captions) of the booking pages, per traveller reference.</summary>
    public partial class QCAttributes
    {
        public int AttributeId { get; set; }
        public string BookingTravelerRef { get; set; }
        public string CaptionType { get; set; }
        public string CaptionName { get; set; }
        public string CaptionValue { get; set; }
        public bool? DefaultUDIDSet { get; set; }
        /// <summary>
        /// This is bool?, so test IsMandatory == true, which treats null as not mandatory.
        /// </summary>
        public bool? IsMandatory { get; set; }
        public string HelpText { get; set; }
        public string GDSUdid { get; set; }
        public int? MaxLength { get; set; }
        public string BookingType { get; set; }
        public string Service { get; set; }
        public int? CorporateId { get; set; }
        public bool? AllowNewEntry { get; set; }
        public int? ExecutionSequence { get; set; }
    }
}
