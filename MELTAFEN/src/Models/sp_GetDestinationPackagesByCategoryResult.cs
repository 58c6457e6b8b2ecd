/*
 * Holds one destination package listing with text, pricing, dates, four tab slots, meta and audit
 * fields, and no logic. ID, CategoryId, PackageId, LanguageId and the bool flags are non-nullable,
 * while DestinationId, TypeId, the dates and PriceBaseCurrency can be null.
 */
namespace MELTAFEN.Models
{
    public class sp_GetDestinationPackagesByCategoryResult
    {
        public int ID { get; set; }
        public int CategoryId { get; set; }
        public int PackageId { get; set; }
        public int? DestinationId { get; set; }
        public string Title { get; set; }
        public string ShortDescription { get; set; }
        public string FieldDescription { get; set; }
        /// <summary>
        /// Price and StrikePrice are strings, so comparing or adding them needs parsing, and
        /// PriceBaseCurrency is the only numeric price.
        /// </summary>
        public string Price { get; set; }
        public string StrikePrice { get; set; }
        public string Duration { get; set; }
        /// <summary>
        /// StartDate and EndDate are nullable and unchecked, so nothing here keeps StartDate before
        /// EndDate.
        /// </summary>
        public System.DateTime? StartDate { get; set; }
        public System.DateTime? EndDate { get; set; }
        /// <summary>
        /// Only four tab trios exist here, against five in the package service result.
        /// </summary>
        public string Tab1Name { get; set; }
        public string Tab1Description { get; set; }
        public bool Tab1IsVisible { get; set; }
        public string Tab2Name { get; set; }
        public string Tab2Description { get; set; }
        public bool Tab2IsVisible { get; set; }
        public string Tab3Name { get; set; }
        public string Tab3Description { get; set; }
        public bool Tab3IsVisible { get; set; }
        public string Tab4Name { get; set; }
        public string Tab4Description { get; set; }
        public bool Tab4IsVisible { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
        public bool Visible { get; set; }
        public bool SpecialPkg { get; set; }
        public bool Featured { get; set; }
        public System.DateTime? CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public System.DateTime? ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string Image { get; set; }
        public string Destination { get; set; }
        public string KeyName { get; set; }
        public int? TypeId { get; set; }
        public int LanguageId { get; set; }
        public decimal? PriceBaseCurrency { get; set; }
    }
}
