/*
 * Defines the form model for a tour package. PackageMetadata carries the package's own fields and
 * validates the core ones. It also holds lists of child rows for services, variants and operation
 * days. Cms_PackageServiceDetailModel and Cms_PackageOperationDaysModel describe two of those row
 * kinds, and each row carries its parent package id. Most prices, durations and counts are kept as
 * strings. Dates and the base price are nullable, so an empty field binds as null.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Web;
using System.ComponentModel.DataAnnotations;
namespace TalviNex
{
   public  class PackageMetadata
    {
       
        /// <summary>
        /// PackageId has no attribute, so it defaults to 0 when not posted and is never flagged as
        /// missing.
        /// </summary>
        public int PackageId { get; set; }
        /// <summary>
        /// TypeId is nullable so Required can catch an unselected type, since a plain int would
        /// bind 0 and pass.
        /// </summary>
        [Required]
        public Nullable<int> TypeId { get; set; }
        [Required]
        public string PackageFor { get; set; }
        [Required]
        public Nullable<int> DepartureLocationID { get; set; }
        /// <summary>
        /// Unlike DepartureLocationID, DestinationId has no Required attribute and may stay null.
        /// </summary>
        public Nullable<int> DestinationId { get; set; }
        [Required]
        public string Title { get; set; }
        [Required]
        public string ShortDescription { get; set; }
        /// <summary>
        /// MetaTitle, MetaDescription and MetaTag use CustomRequired rather than the standard
        /// Required attribute.
        /// </summary>
        [CustomRequired]
        public string MetaTitle { get; set; }
        [CustomRequired]
        public string MetaDescription { get; set; }
        [CustomRequired]
        public string MetaTag { get; set; }
        [Required]
        public string KeyName { get; set; }
        /// <summary>
        /// The base-currency price is a nullable decimal, while the display Price and StrikePrice
        /// below are strings.
        /// </summary>
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        /// <summary>
        /// Travel dates and booking dates are separate nullable pairs, and no attribute here checks
        /// that a start comes before its end.
        /// </summary>
        public Nullable<DateTime> StartDate { get; set; }
        public Nullable<DateTime> EndDate { get; set; }
        public Nullable<DateTime> BookStartDate { get; set; }
        public Nullable<DateTime> BookEndDate { get; set; }
        
        /// <summary>
        /// Selected category and amenity ids; with no attribute, these lists may be null or empty,
        /// and duplicate ids are not rejected here.
        /// </summary>
        public List<int> lstCategoryid { get; set; }

        public List<int> lstPackageAmenitiesid { get; set; }
        public string FieldDescription { get; set; }
        public string Price { get; set; }
        public string StrikePrice { get; set; }
        public string Duration { get; set; }
        /// <summary>
        /// There are four fixed tabs, each made of a name, a description and a visibility flag, so
        /// another tab needs three more properties.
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
        public bool Visible { get; set; }
        public bool SpecialPkg { get; set; }
        public bool Featured { get; set; }
        public Nullable<DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Nullable<DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public bool ShowOnDestination { get; set; }
        public int LanguageId { get; set; }
        public string PackageStructure { get; set; }
        /// <summary>
        /// Visa fields hold the destination, residence and nationality as strings, plus a nullable
        /// visa type id.
        /// </summary>
        public string Visa_Destination { get; set; }
        public string Visa_ResidenceCountry { get; set; }
        public string Visa_CountryOfNationality { get; set; }
        public Nullable<int> Visa_Visatypeid { get; set; }
        public string StrikePercentage { get; set; }
        public string GuideLanguage { get; set; }
        /// <summary>
        /// These counts and amounts are strings, so this class does not check that they are
        /// numbers.
        /// </summary>
        public string NoOfPeople { get; set; }
        public string NoOfDays { get; set; }
        public string NoOfNight { get; set; }
        public string DepartureDays { get; set; }
        public Nullable<decimal> PackageProfit { get; set; }
        public string AdultAgeLimit { get; set; }
        public string ChildPrice { get; set; }
        public string ChildAgeLimit { get; set; }
        public string DepositAmount { get; set; }
        public bool PickupLocationEnable { get; set; }
        public Nullable<int> StarRating { get; set; }

        public List<String> lstSelectionDay { get; set; }

        /// <summary>
        /// Child collections; each row type carries its own parent id field.
        /// </summary>
        public List<Cms_PackageServiceDetailModel> lstCms_PackageServiceDetailModel { get; set; }
        public List<Cms_PackageVariantModel> lstCms_PackageVariantModel { get; set; }
        public List<Cms_PackageOperationDaysModel> lstCms_PackageOperationDaysModel { get; set; }
    }
    /// <summary>
    /// One service line of a package. Required on the int ServiceDays and TemplateId never sees
    /// null, so a value of 0 passes the attribute.
    /// </summary>
    public class Cms_PackageServiceDetailModel
    {
        public int PackageServiceId { get; set; }
        public int DummyPackageServiceId { get; set; }
        public int PackageId { get; set; }
        [Required]
        public string ServiceType { get; set; }
        [Required]
        public int ServiceDays { get; set; }
        [Required]
        public int TemplateId { get; set; }
         
        /// <summary>
        /// These optional ids record a chosen template, hotel or service, separate from the
        /// required TemplateId.
        /// </summary>
        public int? SelectedTemplateId { get; set; }

        public int? SelectedHotelId { get; set; }

        public int? SelectedServiceId { get; set; }

        public string TemplateName { get; set; }

        /// <summary>
        /// TotalCost is a non-nullable decimal and is 0 unless set.
        /// </summary>
        public decimal TotalCost { get; set; }
        
        public bool IsIncluded { get; set; }
        public int Nights { get; set; }
    }

    /// <summary>
    /// A date range in which the package operates. Days holds the days as one string and PODDays as
    /// an array, and nothing here keeps the two in step.
    /// </summary>
    public class Cms_PackageOperationDaysModel
    {
        public int PackageOperationDaysId { get; set; }
        public int DummyPackageOperationDaysId { get; set; }
        /// <summary>
        /// FromDate and ToDate are not nullable, so an unset value is DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string Days { get; set; }
        public string[] PODDays { get; set; }
        public int PackageID { get; set; }
        public bool OperationDaysIsActive { get; set; }
    }
}
