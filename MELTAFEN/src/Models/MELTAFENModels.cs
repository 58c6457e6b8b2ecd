/*
 * Declares plain record classes with no methods: destinations, packages and their link rows,
 * services and options, feedback, gallery, menu, newsletter, pages, sliders, templates, tour
 * countries, config entries and content paragraphs. Most of them repeat the same audit fields
 * (CreatedOn, CreatedBy, ModifiedOn, ModifiedBy), and nothing here fills those fields in.
 * Behaviour is limited to two things: three constructors start their collections as empty
 * HashSets, and Cms_NewsLetter carries DataAnnotations attributes that a validator reads.
 * Cms_PackageAmenities and Cms_PackageCategory each pair two integer ids with matching references,
 * linking a Cms_Package to an amenity master or a Cms_Category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MELTAFEN.Models
{
    /// <summary>
    /// Holds one destination record together with its optional four-tab content and its SEO meta
    /// fields.
    /// </summary>
    public  class Cms_Destination
    {
        /// <summary>
        /// The constructor starts Cms_Package as an empty HashSet, so code can add to or loop over
        /// a new instance without a null check. Because the set is a HashSet, adding the same
        /// package object twice keeps only one entry.
        /// </summary>
        public Cms_Destination()
        {
            this.Cms_Package = new HashSet<Cms_Package>();
        }

        /// <summary>
        /// A non-nullable int, so a freshly built instance has 0 here until a value is assigned.
        /// </summary>
        public  int DestinationId { get; set; }
        public  string Title { get; set; }
        public  string ShortDescription { get; set; }
        public  string FieldDescription { get; set; }
        /// <summary>
        /// Visible and Featured are plain bools, so a new destination starts hidden and not
        /// featured (false) unless they are set.
        /// </summary>
        public  bool Visible { get; set; }
        public  bool Featured { get; set; }
        /// <summary>
        /// Each tab is a triple of name, description and visibility flag. A tab's text is kept even
        /// while its flag is false.
        /// </summary>
        public  string Tab1Name { get; set; }
        public  string Tab1Description { get; set; }
        public  bool Tab1IsVisible { get; set; }
        public  string Tab2Name { get; set; }
        public  string Tab2Description { get; set; }
        public  bool Tab2IsVisible { get; set; }
        public  string Tab3Name { get; set; }
        public  string Tab3Description { get; set; }
        public  bool Tab3IsVisible { get; set; }
        public  string Tab4Name { get; set; }
        public  string Tab4Description { get; set; }
        public  bool Tab4IsVisible { get; set; }
        public  string MetaTitle { get; set; }
        public  string MetaDescription { get; set; }
        public  string MetaTag { get; set; }
        /// <summary>
        /// The creation and modification dates are nullable, so a record that has never been
        /// stamped holds null rather than DateTime.MinValue.
        /// </summary>
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// LanguageId is a non-nullable int and defaults to 0. The Language reference below is a
        /// separate property, and nothing here keeps the two in step.
        /// </summary>
        public  int LanguageId { get; set; }
        public  string Image { get; set; }
        /// <summary>
        /// Price is free text, while PriceBaseCurrency is a nullable decimal. Neither value is
        /// computed from the other in this code.
        /// </summary>
        public string Price { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        /// <summary>
        /// DisplayOrder is nullable, so an unset order (null) is different from an explicit 0.
        /// </summary>
        public Nullable<int> DisplayOrder { get; set; }
        public  string KeyName { get; set; }
        public  string ExternalUrl { get; set; }
       
        /// <summary>
        /// The reference properties are virtual, so a derived type can override them.
        /// </summary>
        public  virtual Language Language { get; set; }
        /// <summary>
        /// This collection can be reassigned through its setter, including to null, after the
        /// constructor has run.
        /// </summary>
        public  virtual ICollection<Cms_Package> Cms_Package { get; set; }
    }
    /// <summary>
    /// Holds a submitted feedback entry. Unlike Cms_NewsLetter it has no validation attributes, so
    /// Email is not checked in any way.
    /// </summary>
    public  class Cms_Feedback
    {
        public  int FeedbackId { get; set; }
        public  string Name { get; set; }
        public  string Email { get; set; }
        public  string Experience { get; set; }
        public  string Suggestion { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public  int LanguageId { get; set; }
    }
    /// <summary>
    /// ImageTypeId and ImageType are separate fields, and nothing here derives one from the other.
    /// </summary>
    public  class Cms_Gallery
    {
        public  int ImageId { get; set; }
        public  Nullable<int> ImageTypeId { get; set; }
        public string ImageType { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
        public  bool Visible { get; set; }
        public  Nullable<int> DisplayOrder { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
    }
    /// <summary>
    /// A menu entry that stores its LanguageId with no Language reference. UserGroups and
    /// SSOAccessKey are plain strings with no format enforced here.
    /// </summary>
    public  class Cms_Menu
    {
        public  int Id { get; set; }
        public  int LanguageId { get; set; }
        public string MenuType { get; set; }
        public string MenuName { get; set; }
        public string URL { get; set; }
        public  Nullable<int> DisplayOrder { get; set; }
        public  Nullable<int> ReferenceId { get; set; }
        /// <summary>
        /// IsMobile, IsSystem and IsActive default to false on a new instance.
        /// </summary>
        public  bool IsMobile { get; set; }
        public  bool IsSystem { get; set; }
        public  bool IsActive { get; set; }
        public string NavigationType { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public string UserGroups { get; set; }
        public string SSOAccessKey { get; set; }
    }
  /// <summary>
  /// This is the only class in the file whose properties carry validation attributes. A
  /// DataAnnotations validator checks five fields: FirstName, LastName, SubscriberEmail, Counrty
  /// and PhoneNo.
  /// </summary>
  public class Cms_NewsLetter
    {
        public int SubscriberId { get; set; }

        /// <summary>
        /// Required rejects null, and by default it also rejects empty and whitespace-only strings.
        /// For example, a FirstName of "  " fails with the message "This field is required".
        /// </summary>
        [Required(ErrorMessage = "This field is required")]
        public string FirstName { get; set; }

        [Required(ErrorMessage = "This field is required")]
        public string LastName { get; set; }

        [Required(ErrorMessage = "This field is required")]
        [RegularExpression("^[A-Za-z0-9_\\+-]+(\\.[A-Za-z0-9_\\+]+)*@[A-Za-z0-9-]+(\\.[A-Za-z0-9-]+)*\\.([A-Za-z]{2,10})$")]
        public string SubscriberEmail { get; set; }

        /// <summary>
        /// The property name is used as it stands, so callers and bindings must spell it Counrty.
        /// </summary>
        [Required(ErrorMessage = "This field is required")]
        public string Counrty { get; set; }

        /// <summary>
        /// PhoneNo is only required to be non-blank. Its format is not checked.
        /// </summary>
        [Required(ErrorMessage = "This field is required")]
        public string PhoneNo { get; set; }
        /// <summary>
        /// IsApproved is a string, not a bool, and carries no validation, so any text or null is
        /// accepted.
        /// </summary>
        public string IsApproved { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public  int LanguageId { get; set; }
    }
    /// <summary>
    /// Holds one package record: pricing text, dates, tabs, visa fields, pickup and departure
    /// details, plus three collections of related rows.
    /// </summary>
    public  class Cms_Package
    {
        /// <summary>
        /// All three collections start empty, so a new package has no amenities, categories or
        /// bookings until rows are added.
        /// </summary>
        public Cms_Package()
        {
            this.Cms_PackageAmenities = new HashSet<Cms_PackageAmenities>();
            this.Cms_PackageCategory = new HashSet<Cms_PackageCategory>();
            this.Cms_UserBooking = new HashSet<Cms_UserBooking>();
        }

        public  int PackageId { get; set; }
        public  Nullable<int> TypeId { get; set; }
        /// <summary>
        /// DestinationId is nullable, so a package can exist with no destination. The Destination
        /// reference below is a separate property that is not synchronised with this id here.
        /// </summary>
        public  Nullable<int> DestinationId { get; set; }
        public  string Title { get; set; }
        public  string ShortDescription { get; set; }
        public  string FieldDescription { get; set; }
        /// <summary>
        /// Price, StrikePrice and StrikePercentage are all strings, and nothing here computes one
        /// from another or checks that they are numbers.
        /// </summary>
        public  string Price { get; set; }
        public  string StrikePrice { get; set; }
        public  string Duration { get; set; }
        /// <summary>
        /// StartDate and EndDate are nullable. Nothing here checks that EndDate falls on or after
        /// StartDate.
        /// </summary>
        public  Nullable<System.DateTime> StartDate { get; set; }
        public  Nullable<System.DateTime> EndDate { get; set; }
        public  string Tab1Name { get; set; }
        public  string Tab1Description { get; set; }
        public  bool Tab1IsVisible { get; set; }
        public  string Tab2Name { get; set; }
        public  string Tab2Description { get; set; }
        public  bool Tab2IsVisible { get; set; }
        public  string Tab3Name { get; set; }
        public  string Tab3Description { get; set; }
        public  bool Tab3IsVisible { get; set; }
        public  string Tab4Name { get; set; }
        public  string Tab4Description { get; set; }
        public  bool Tab4IsVisible { get; set; }
        public  string MetaTitle { get; set; }
        public  string MetaDescription { get; set; }
        public  string MetaTag { get; set; }
        public  bool Visible { get; set; }
        public  bool SpecialPkg { get; set; }
        public  bool Featured { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public  bool ShowOnDestination { get; set; }
        public  int LanguageId { get; set; }
        public  string KeyName { get; set; }
        public Nullable<decimal> PriceBaseCurrency { get; set; }
        public  string PackageStructure { get; set; }
        /// <summary>
        /// BookStartDate and BookEndDate are a second, independent pair of nullable dates, with no
        /// ordering rule between them.
        /// </summary>
        public  Nullable<System.DateTime> BookStartDate { get; set; }
        public  Nullable<System.DateTime> BookEndDate { get; set; }
        public  string Visa_Destination { get; set; }
        public  string Visa_ResidenceCountry { get; set; }
        public  string Visa_CountryOfNationality { get; set; }
        /// <summary>
        /// The visa fields are stored on the package itself. Only Visa_Visatypeid is numeric, and
        /// it is nullable.
        /// </summary>
        public  Nullable<int> Visa_Visatypeid { get; set; }
        public string StrikePercentage { get; set; }
        public string GuideLanguage { get; set; }
        public string NoOfPeople { get; set; }
        public string PickupLocation { get; set; }
        public string AdultAgeLimit { get; set; }
        public string ChildPrice { get; set; }
        public string ChildAgeLimit { get; set; }
        public string DepositAmount { get; set; }
        /// <summary>
        /// PickupLocationEnable is a plain bool that defaults to false, and it is stored separately
        /// from the PickupLocation text.
        /// </summary>
        public  bool PickupLocationEnable { get; set; }
        public  string SelectionDay { get; set; }
        /// <summary>
        /// StarRating here is a nullable int, whereas Cms_Package_Service stores its StarRating as
        /// a nullable decimal.
        /// </summary>
        public  Nullable<int> StarRating { get; set; }
        public  string PackageFor { get; set; }
        public  Nullable<int> DepartureLocationID { get; set; }
        public  string NoOfDays { get; set; }
        public  string NoOfNight { get; set; }
        public  string DepartureDays { get; set; }
        /// <summary>
        /// PackageProfit is a nullable decimal. No code here derives it from the price fields.
        /// </summary>
        public Nullable<decimal> PackageProfit { get; set; }
        public  virtual Cms_Destination Destination { get; set; }
        public  virtual Language Language { get; set; }
        /// <summary>
        /// These collections can be replaced through their setters, including with null, after
        /// construction.
        /// </summary>
        public  virtual ICollection<Cms_PackageAmenities> Cms_PackageAmenities { get; set; }
        public  virtual ICollection<Cms_PackageCategory> Cms_PackageCategory { get; set; }
        public  virtual ICollection<Cms_UserBooking> Cms_UserBooking { get; set; }
    }
    /// <summary>
    /// A link row joining one Cms_Package to one Cms_Package_Amenities_Master. It holds both ids
    /// plus both references, and nothing here keeps each id equal to the id of its referenced
    /// object.
    /// </summary>
    public  class Cms_PackageAmenities
    {
        public  int Id { get; set; }
        public  int PAMId { get; set; }
        public  int PackageId { get; set; }
        public  virtual Cms_Package_Amenities_Master PAM { get; set; }
        public  virtual Cms_Package Package { get; set; }
    }
    /// <summary>
    /// A link row joining one Cms_Package to one Cms_Category, built the same way as
    /// Cms_PackageAmenities with two ids and two references.
    /// </summary>
    public  class Cms_PackageCategory
    {
        public  int ID { get; set; }
        public  int CategoryId { get; set; }
        public  int PackageId { get; set; }
        public  virtual Cms_Category Category { get; set; }
        public  virtual Cms_Package Package { get; set; }
    }
    /// <summary>
    /// PackageId is a string here, unlike the int ids used by the other package classes, so it can
    /// hold any text.
    /// </summary>
    public  class Cms_PackageGroup
    {
        public  int GroupId { get; set; }
        public string GroupName { get; set; }
        public string PackageType { get; set; }
        public string PackageId { get; set; }
        public  bool IsActive { get; set; }
    }
    /// <summary>
    /// Detail row for one service on a package. PackageId and Nights are non-nullable and default
    /// to 0, while ServiceDays, TemplateId and TotalCost may be null.
    /// </summary>
    public  class Cms_PackageServiceDetail
    {
        public  int PackageServiceId { get; set; }
        public string ServiceType { get; set; }
        public  Nullable<int> ServiceDays { get; set; }
        public  Nullable<int> TemplateId { get; set; }
        public string TemplateName { get; set; }
        public  Nullable<decimal> TotalCost { get; set; }
        public  Nullable<bool> IsIncluded { get; set; }
        public  int PackageId { get; set; }
        public  int Nights { get; set; }
    }
    /// <summary>
    /// AdultCount, ChildCount, InfantCount and TotalPrice are independently nullable. Nothing here
    /// computes TotalPrice from the counts.
    /// </summary>
    public  class Cms_PackageVariant
    {
        public  int PackageVariantId { get; set; }
        public string PackageVariantName { get; set; }
        public  Nullable<int> AdultCount { get; set; }
        public  Nullable<int> ChildCount { get; set; }
        public  Nullable<int> InfantCount { get; set; }
        public  Nullable<decimal> TotalPrice { get; set; }
        public  Nullable<int> PackageId { get; set; }
    }
     /// <summary>
     /// The constructor starts the set of link rows empty, mirroring Cms_Package's own amenity
     /// collection.
     /// </summary>
     public  class Cms_Package_Amenities_Master
    {
        public Cms_Package_Amenities_Master()
        {
            this.Cms_PackageAmenities = new HashSet<Cms_PackageAmenities>();
        }

        public  int PAMId { get; set; }
        public string SmallIcon { get; set; }
        public string LargeIcon { get; set; }
        public  int LanguageId { get; set; }
        public string Title { get; set; }
        public  virtual ICollection<Cms_PackageAmenities> Cms_PackageAmenities { get; set; }
    }
    /// <summary>
    /// Every filter field except ApplyOn, Type and PackageType is nullable: PackageGroupId,
    /// PackageId, FromDate, ToDate and Quantity. IsActive defaults to false.
    /// </summary>
    public  class Cms_Package_InOutMaster
    {
        public  int Id { get; set; }
        public string ApplyOn { get; set; }
        public string Type { get; set; }
        public  Nullable<int> PackageGroupId { get; set; }
        public string PackageType { get; set; }
        public  Nullable<int> PackageId { get; set; }
        public  Nullable<System.DateTime> FromDate { get; set; }
        public  Nullable<System.DateTime> ToDate { get; set; }
        public  Nullable<int> Quantity { get; set; }
        public  bool IsActive { get; set; }
    }
    /// <summary>
    /// Holds a service record. Nearly every value type is nullable, so a flag such as IsActive can
    /// be true, false or unset.
    /// </summary>
    public  class Cms_Package_Service
    {
        public  int ServiceId { get; set; }
        public  Nullable<int> ServiceTypeId { get; set; }
        public  string ProviderId { get; set; }
        public  string ProviderDestinationId { get; set; }
        public  string ProviderCountryId { get; set; }
        public  string Name { get; set; }
        public  string ShortDescription { get; set; }
        public  string SeoFriendlyName { get; set; }
        /// <summary>
        /// ReviewCount is a nullable int and StarRating a nullable decimal, so a missing rating
        /// (null) stays distinct from a rating of 0.
        /// </summary>
        public  Nullable<int> ReviewCount { get; set; }
        public  Nullable<decimal> StarRating { get; set; }
        public  string Duration { get; set; }
        public  string ImagePath { get; set; }
        public  string ImageTitle { get; set; }
        public  string ProviderCityTourType { get; set; }
        public  string CancellationPolicyRemark { get; set; }
        public  Nullable<bool> IsSlot { get; set; }
        public  Nullable<bool> OnlyChild { get; set; }
        public  Nullable<int> ContractId { get; set; }
        public  Nullable<bool> IsRecommended { get; set; }
        public  Nullable<bool> IsPrivate { get; set; }
        /// <summary>
        /// Price, AdultPrice and ChildPrice are nullable decimals, and CurrencyCode is a separate
        /// string. Nothing here links a price to its currency or checks the code.
        /// </summary>
        public  Nullable<decimal> Price { get; set; }
        public  Nullable<decimal> AdultPrice { get; set; }
        public  Nullable<decimal> ChildPrice { get; set; }
        public  string CurrencyCode { get; set; }
        public  Nullable<int> LanguageId { get; set; }
        public  string MetaKeywords { get; set; }
        public  string MetaTitle { get; set; }
        public  string MetaDescription { get; set; }
        public  string Pricetext { get; set; }
        public  string ServiceType { get; set; }
        public  Nullable<bool> IsActive { get; set; }
        public  string EntryType { get; set; }
        public  string Supplier { get; set; }
        public  string LongDescription { get; set; }
        public  string Tab1Name { get; set; }
        public  string Tab1Description { get; set; }
        /// <summary>
        /// Unlike the plain bools on Cms_Package and Cms_Destination, these tab flags are nullable,
        /// and this class has a fifth tab.
        /// </summary>
        public  Nullable<bool> Tab1IsVisible { get; set; }
        public  string Tab2Name { get; set; }
        public  string Tab2Description { get; set; }
        public  Nullable<bool> Tab2IsVisible { get; set; }
        public  string Tab3Name { get; set; }
        public  string Tab3Description { get; set; }
        public  Nullable<bool> Tab3IsVisible { get; set; }
        public  string Tab4Name { get; set; }
        public  string Tab4Description { get; set; }
        public  Nullable<bool> Tab4IsVisible { get; set; }
        public  string Tab5Name { get; set; }
        public  string Tab5Description { get; set; }
        public  Nullable<bool> Tab5IsVisible { get; set; }
    }
    /// <summary>
    /// One option under a service, tied to it by a non-nullable ServiceId that defaults to 0.
    /// </summary>
    public  class Cms_Package_Service_Option
    {
        public  int OptionId { get; set; }
        public  int ServiceId { get; set; }
        public  Nullable<int> ProviderOptionId { get; set; }
        public  string ProviderOptionName { get; set; }
        public  string ChildAge { get; set; }
        public  string InfantAge { get; set; }
        public  string OptionDescription { get; set; }
        public  string CancellationPolicy { get; set; }
        public  string CancellationPolicyDescription { get; set; }
        public  string ChildPolicyDescription { get; set; }
        public  string Duration { get; set; }
        public  string TimeZone { get; set; }
        public  Nullable<bool> IsWithoutAdult { get; set; }
        /// <summary>
        /// IsTourGuide is a nullable int, while the neighbouring Is-named fields are nullable
        /// bools.
        /// </summary>
        public  Nullable<int> IsTourGuide { get; set; }
        public  Nullable<bool> CompulsoryOptions { get; set; }
        public  Nullable<bool> IsHideRateBreakup { get; set; }
        public  Nullable<bool> IsHourly { get; set; }
        /// <summary>
        /// ADTPrice, CHDPrice and INFPrice are independent nullable decimals with no relation to
        /// FixedPrice enforced here.
        /// </summary>
        public  Nullable<decimal> ADTPrice { get; set; }
        public  Nullable<decimal> CHDPrice { get; set; }
        public  Nullable<decimal> INFPrice { get; set; }
        public  Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// PriceType is free text stored beside FixedPrice, and nothing here selects between
        /// FixedPrice and the per-type prices.
        /// </summary>
        public  string PriceType { get; set; }
        public  Nullable<decimal> FixedPrice { get; set; }
        /// <summary>
        /// MinPax and MaxPax are nullable, and nothing here checks that MinPax is no greater than
        /// MaxPax.
        /// </summary>
        public  Nullable<int> MinPax { get; set; }
        public  Nullable<int> MaxPax { get; set; }
        /// <summary>
        /// ExecutionSequence is nullable, so options with no sequence hold null rather than 0.
        /// </summary>
        public  Nullable<int> ExecutionSequence { get; set; }
        public  Nullable<bool> DisableServiceFee { get; set; }
    }
    /// <summary>
    /// Holds a content page with SEO meta fields. It stores both a LanguageId and a Language
    /// reference.
    /// </summary>
    public  class Cms_Pages
    {
        public  int PageId { get; set; }
        public  string PageTitle { get; set; }
        public  string KeyName { get; set; }
        public  string ShortDescription { get; set; }
        public  string FieldDescription { get; set; }
        public  string MetaTitle { get; set; }
        public  string MetaDescription { get; set; }
        public  string MetaTag { get; set; }
        public  string GroupName { get; set; }
        public  bool IsActive { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public  int LanguageId { get; set; }
        public string PageName { get; set; }
        public  virtual Language Language { get; set; }
    }
    /// <summary>
    /// SliderNumber and DisplayOrder are nullable ints. Visible defaults to false.
    /// </summary>
    public  class Cms_Slider
    {
        public  int SliderId { get; set; }
        public  Nullable<int> SliderNumber { get; set; }
        public  string Title { get; set; }
        public  string Description { get; set; }
        public  string ImageFile { get; set; }
        public  bool Visible { get; set; }
        public  string Link { get; set; }
        public  Nullable<int> DisplayOrder { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public  int LanguageId { get; set; }
    }
    /// <summary>
    /// Holds a template record carrying header and body content, meta fields and a set of route and
    /// fare fields.
    /// </summary>
    public  class Cms_Template
    {
        public  int TemplateId { get; set; }
        public string ServiceType { get; set; }
        public string TemplateTitle { get; set; }
        public string KeyName { get; set; }
        public string ShortDescription { get; set; }
        public string HeaderContent { get; set; }
        public string BodyContent { get; set; }
        public string MetaTitle { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTag { get; set; }
        public  bool IsActive { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public  int LanguageId { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string FlightType { get; set; }
        /// <summary>
        /// Each trip has two pieces of date information: fixed dates (DeptDate, ReturnDate) and day
        /// offsets (AddDeptDays, AddReturnDays). All four are nullable, and nothing here combines
        /// them.
        /// </summary>
        public  Nullable<System.DateTime> DeptDate { get; set; }
        public  Nullable<System.DateTime> ReturnDate { get; set; }
        public  Nullable<int> AddDeptDays { get; set; }
        public  Nullable<int> AddReturnDays { get; set; }
        public string FareClass { get; set; }
        /// <summary>
        /// AirlineCodeList is a single string, and nothing here sets its format.
        /// </summary>
        public string AirlineCodeList { get; set; }
        public string AirlineLogo { get; set; }
        public string HeaderImage { get; set; }
        public  virtual Language Language { get; set; }
     }
    /// <summary>
    /// RalvivioTourCountryId is a non-nullable int, so an unset value is stored as 0.
    /// </summary>
    public  class Cms_TourCountry
    {
        public  int CountryId { get; set; }
        public  string CountryName { get; set; }
        public  int RalvivioTourCountryId { get; set; }
    }
    /// <summary>
    /// Holds a configuration entry keyed by the KeyName string. The class has no numeric id.
    /// </summary>
    public  class Config
    {
        public  string KeyName { get; set; }
        public  string Val { get; set; }
        public  string description { get; set; }
        /// <summary>
        /// Is_Encrypt is a nullable flag stored beside Val, and Val is always a string whatever the
        /// flag holds.
        /// </summary>
        public  Nullable<bool> Is_Encrypt { get; set; }
        public  string ipaddress { get; set; }
        public  Nullable<int> userid { get; set; }
        public  Nullable<bool> DisplayForOther { get; set; }
        public  string CreatedBy { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public  string ModifiedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        /// <summary>
        /// DoNotOverWrite is a nullable bool, so unset (null) is distinct from false.
        /// </summary>
        public  Nullable<bool> DoNotOverWrite { get; set; }
    }
    /// <summary>
    /// Holds a titled content block looked up by Group and Key strings, with an optional Link.
    /// </summary>
    public  class ContentParagraph
    {
        public  int Id { get; set; }
        public  string Title { get; set; }
        public  string Content { get; set; }
        public  string Group { get; set; }
        public  string Key { get; set; }
        /// <summary>
        /// LanguageId is nullable here, unlike the non-nullable LanguageId on most other classes in
        /// this file.
        /// </summary>
        public  Nullable<int> LanguageId { get; set; }
        public  Nullable<System.DateTime> CreatedOn { get; set; }
        public  string CreatedBy { get; set; }
        public  Nullable<System.DateTime> ModifiedOn { get; set; }
        public  string ModifiedBy { get; set; }
        public  string Link { get; set; }
    }
}
