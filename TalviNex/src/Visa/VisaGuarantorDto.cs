/*
 * Guarantor details for a visa application: contact data, home and company addresses, passport and
 * visa dates, relationship, an extra reference and four attachment strings. Validation attributes
 * check the phone and email formats.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TalviNex.Visa
{
    public class VisaGuarantorDto
    {
        public string GuarantorName { get; set; }
        /// <summary>
        /// RegularExpressionAttribute requires the match to span the whole value, so this accepts
        /// zero to 15 digits only. A 16-digit value or one containing '+' fails, while null or
        /// empty passes.
        /// </summary>
        [RegularExpression(@"\d{0,15}")]
        public string GuarantorContactNumber { get; set; }
        [RegularExpression(@"^[A-Za-z0-9_\+-]+(\.[A-Za-z0-9_\+]+)*@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.([A-Za-z]{2,10})$")]
        public string GuarantorEmailAddress { get; set; }
        public string GuarantorHomeAddress { get; set; }
        public string GuarantorPassportNumber { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an omitted date becomes DateTime.MinValue rather than null.
        /// </summary>
        public DateTime GuarantorPassportDateofIssue { get; set; }
        public DateTime GuarantorPassportDateofExpiry { get; set; }
        public string GuarantorPassportNationality { get; set; }
        public string GuarantorPassportVisaNumber { get; set; }
        public DateTime GuarantorPassportVisaExpiryDate { get; set; }
        public string GuarantorCompanyName { get; set; }
        public string GuarantorCompanyAddress { get; set; }
        public string GuarantorRelationshipwiththeVisitor { get; set; }
        public string AdditionalReferenceName { get; set; }
        [RegularExpression(@"\d{0,15}")]
        public string AdditionalReferenceContactNumber { get; set; }
        public DateTime ExpiryDateofResidenceVisa { get; set; }
        public string GuarantorResidenceVisaAttachment { get; set; }
        public string GuarantorPassportPage1Attachment { get; set; }
        public string GuarantorPassportPage2Attachment { get; set; }
        public string GuarantorEmiratesIDAttachment { get; set; }
        public string GuarantorType { get; set; }
    }
}
