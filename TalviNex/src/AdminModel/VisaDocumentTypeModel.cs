/*
 * Plain rule tying a document category to a destination country, visa group, nationality group and
 * age range. Its flags cover adult or child only, mandatory by age or passenger type, B2B and B2C
 * display, and active.
 */
using System;

namespace TalviNex.AdminModel
{
    public class VisaDocumentTypeModel
    {
        public string DestinationCountryCode { get; set; }
        /// <summary>
        /// FromAge and ToAge are nullable, and nothing here checks that FromAge does not exceed
        /// ToAge.
        /// </summary>
        public int? FromAge { get; set; }
        public int? ToAge { get; set; }
        public int? DocumentCategoryId { get; set; }
        public int? VisaGroupTypeId { get; set; }
        public int? NationalityGroupId { get; set; }
        public int Id { get; set; }
        public bool? IsMandatoryBasedOnAge { get; set; }
        public bool? IsOnlyForAdult { get; set; }
        public bool? IsOnlyForChild { get; set; }
        public bool? IsMandatoryForAdult { get; set; }
        public bool? IsMandatoryForChild { get; set; }
        public bool? IsDisplayedForB2B { get; set; }
        public bool? IsDisplayedForB2C { get; set; }
        public bool? IsActive { get; set; }
    }
}
