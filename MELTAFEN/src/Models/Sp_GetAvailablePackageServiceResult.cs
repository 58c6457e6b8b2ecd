/*
 * Carries one service listing: identifiers, descriptive and SEO text, pricing, flags and five tab
 * slots, with no logic. ServiceId is the only non-nullable value field, so an unset id reads 0
 * while every other number, flag and price reads null. The schema attributes fix database column
 * types for the rating and the three prices.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MELTAFEN.Models
{
    public class Sp_GetAvailablePackageServiceResult
    {
        public int ServiceId { get; set; }
        public int? ServiceTypeId { get; set; }
        public string ProviderId { get; set; }
        public string ProviderDestinationId { get; set; }
        public string ProviderCountryId { get; set; }
        public string Name { get; set; }
        public string ShortDescription { get; set; }
        public string SeoFriendlyName { get; set; }
        public int? ReviewCount { get; set; }
        /// <summary>
        /// decimal(5,2) allows five digits with two after the point, so the column spans -999.99 to
        /// 999.99; a rating of 4.35 fits as is, while 4.355 must be rounded to two places.
        /// </summary>
        [Column(TypeName = "decimal(5,2)")]
        public decimal? StarRating { get; set; }
        public string Duration { get; set; }
        public string ImagePath { get; set; }
        public string ImageTitle { get; set; }
        public string ProviderCityTourType { get; set; }
        public string CancellationPolicyRemark { get; set; }
        public bool? IsSlot { get; set; }
        public bool? OnlyChild { get; set; }
        public int? ContractId { get; set; }
        public bool? IsRecommended { get; set; }
        public bool? IsPrivate { get; set; }
        /// <summary>
        /// Price, AdultPrice and ChildPrice share decimal(18,0), so their columns carry no
        /// fractional part; CurrencyCode is a separate text field that no code here ties to them.
        /// </summary>
        [Column(TypeName = "decimal(18,0)")]
        public decimal? Price { get; set; }
        [Column(TypeName = "decimal(18,0)")]
        public decimal? AdultPrice { get; set; }
        [Column(TypeName = "decimal(18,0)")]
        public decimal? ChildPrice { get; set; }
        public string CurrencyCode { get; set; }
        public int? LanguageId { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string Pricetext { get; set; }
        public string ServiceType { get; set; }
        public bool? IsActive { get; set; }
        public string EntryType { get; set; }
        public string Supplier { get; set; }
        public string LongDescription { get; set; }
        /// <summary>
        /// Tabs 1 to 5 repeat the same name, description and visibility trio, so adding a sixth tab
        /// means adding three more properties here.
        /// </summary>
        public string Tab1Name { get; set; }
        public string Tab1Description { get; set; }
        public bool? Tab1IsVisible { get; set; }
        public string Tab2Name { get; set; }
        public string Tab2Description { get; set; }
        public bool? Tab2IsVisible { get; set; }
        public string Tab3Name { get; set; }
        public string Tab3Description { get; set; }
        public bool? Tab3IsVisible { get; set; }
        public string Tab4Name { get; set; }
        public string Tab4Description { get; set; }
        public bool? Tab4IsVisible { get; set; }
        public string Tab5Name { get; set; }
        public string Tab5Description { get; set; }
        public bool? Tab5IsVisible { get; set; }
        public bool? IsFullyBooked { get; set; }
    }
}
