/*
 * Flat view model for one document type requirement. It combines category, group and nationality
 * links, destination, ordering and age range with flags for adult or child use, mandatory rules,
 * B2B and B2C display, activity and PDF-only uploads.
 */
namespace TalviNex.Visa
{
    public class VisaDocumentTypeVM
    {
        public int DocumentTypeMasterID { get; set; }
        public int DocumentCategoryId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentType { get; set; }
        public string SystemFieldName { get; set; }
        public int? VisaGroupTypeId { get; set; }
        public string VisaGroupTypeName { get; set; }
        public int? NationalityGroupId { get; set; }
        public string Nationalities { get; set; }
        public string DestinationCountryCode { get; set; }
        public int? DocumentSequence { get; set; }
        public int? GenericDocumentId { get; set; }
        /// <summary>
        /// FromAge and ToAge are both nullable, and nothing here checks that FromAge is not above
        /// ToAge.
        /// </summary>
        public int? FromAge { get; set; }
        public int? ToAge { get; set; }
        public bool IsMandatoryBasedOnAge { get; set; }
        public bool IsOnlyForAdult { get; set; }
        public bool IsOnlyForChild { get; set; }
        public bool IsMandatoryForAdult { get; set; }
        public bool IsMandatoryForChild { get; set; }
        public bool IsDisplayedForB2B { get; set; }
        public bool IsDisplayedForB2C { get; set; }
        public bool IsActive { get; set; }
        public bool IsOnlyAllowPDF { get; set; }
        public string SampleAttachment { get; set; }
    }
}
