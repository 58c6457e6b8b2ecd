/*
 * Plain record for a dynamic visa form field. It holds name, validation type, destination and
 * residence countries, B2B and B2C defaults and display flags, a sample attachment and caption,
 * the applied-to target, adult or child flags and a sequence.
 */
using System;

namespace TalviNex.AdminModel
{
    public class VisaDynamicFieldModel
    {
        public string SampleAttachment { get; set; }
        public string FieldName { get; set; }
        public string ValidationType { get; set; }
        public string DestinationCountry { get; set; }
        public string CountryofResidence { get; set; }
        public string B2BDefaultValue { get; set; }
        public string B2CDefaultValue { get; set; }
        public int VisaFieldId { get; set; }
        /// <summary>
        /// The display and adult or child flags are nullable bools, so unset values stay distinct
        /// from false.
        /// </summary>
        public bool? B2CDisplay { get; set; }
        public bool? B2BDisplay { get; set; }
        public string AttachmentCaption { get; set; }
        public bool? IsActive { get; set; }
        public string AppliedTo { get; set; }
        public bool? IsOnlyForChild { get; set; }
        public bool? IsOnlyForAdult { get; set; }
        public bool? IsMandatoryForChild { get; set; }
        public bool? IsMandatoryForAdult { get; set; }
        /// <summary>
        /// SequenceNo is a string, so sorting it as text puts "10" before "9".
        /// </summary>
        public string SequenceNo { get; set; }
    }
}
