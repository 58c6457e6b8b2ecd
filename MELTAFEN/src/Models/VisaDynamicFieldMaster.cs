/*
 * Defines a dynamic visa form field for a destination country and a country of residence. It holds
 * the field's name, validation type and display sequence. B2B and B2C visibility and default
 * values are kept separately, along with adult and child applicability flags and a sample
 * attachment with its caption.
 */
#nullable disable

namespace MELTAFEN.Models
{
    public partial class VisaDynamicFieldMaster
    {
        public string AppliedTo { get; set; }
        public string AttachmentCaption { get; set; }
        public string B2BDefaultValue { get; set; }
        public bool? B2BDisplay { get; set; }
        public string B2CDefaultValue { get; set; }
        public bool? B2CDisplay { get; set; }
        public string CountryofResidence { get; set; }
        public string CreateIP { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public string DestinationCountry { get; set; }
        public string FieldName { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsMandatoryForAdult { get; set; }
        public bool? IsMandatoryForChild { get; set; }
        public bool? IsOnlyForAdult { get; set; }
        public bool? IsOnlyForChild { get; set; }
        public string ModifyBy { get; set; }
        public string ModifyIP { get; set; }
        public DateTime? ModifyOn { get; set; }
        public string SampleAttachment { get; set; }
        /// <summary>
        /// SequenceNo is text, so ordering by it compares characters, not numbers.
        /// </summary>
        public string SequenceNo { get; set; }
        public string ValidationType { get; set; }
        public int VisaFieldId { get; set; }
    }
}
