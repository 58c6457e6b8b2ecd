/*
 * Exposes the application's database tables to Entity Framework Core as DbSet properties on one
 * context type. Each DbSet<T> property makes its entity type part of the model that EF Core builds
 * when the context is first used. Callers read or change rows by querying the matching set and
 * then calling SaveChanges on the same context instance. The properties hold no logic, and the
 * base DbContext constructor fills them in, so every set shares that instance's change tracker and
 * connection. Declaration order has no effect on the model or on queries.
 */
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data;

public partial class RENLERIXContext : DbContext
{
    /// <summary>
    /// By EF Core convention, an entity reached through a DbSet maps to a table named after the
    /// property, here BrandMaster, unless mapping configuration sets another name. Renaming the
    /// property therefore changes the table EF Core expects.
    /// </summary>
    public virtual DbSet<BrandMaster> BrandMaster { get; set; }

    /// <summary>
    /// Because each set is virtual, a subclass of the context can override it and return a
    /// substitute set instead of the one EF Core creates, for example in tests.
    /// </summary>
    public virtual DbSet<CRRequestApprovalDetails> CRRequestApprovalDetails { get; set; }

    /// <summary>
    /// The base DbContext constructor assigns properties with a public setter like this one. If one
    /// is later set to null, calls made through it fail because the property no longer holds a set.
    /// </summary>
    public virtual DbSet<CallDetail> CallDetail { get; set; }

    public virtual DbSet<Car_Companies> Car_Companies { get; set; }

    /// <summary>
    /// EF Core translates a LINQ query on a set such as Car_Request to SQL only when the query is
    /// enumerated, for example by ToList or FirstOrDefault. Building the expression alone does not
    /// touch the database.
    /// </summary>
    public virtual DbSet<Car_Request> Car_Request { get; set; }

    public virtual DbSet<CardMaster> CardMaster { get; set; }

    public virtual DbSet<City> City { get; set; }

    /// <summary>
    /// By default this context tracks the rows a query on a set returns, so edits to those objects
    /// are written back by the next SaveChanges call. AsNoTracking skips that tracking for
    /// read-only listings.
    /// </summary>
    public virtual DbSet<Cms_Banner> Cms_Banner { get; set; }

    public virtual DbSet<Cms_Blog> Cms_Blog { get; set; }

    public virtual DbSet<Cms_Blog_Category> Cms_Blog_Category { get; set; }

    public virtual DbSet<Cms_BranchLocation> Cms_BranchLocation { get; set; }

    public virtual DbSet<Cms_Category> Cms_Category { get; set; }

    public virtual DbSet<Cms_Constant> Cms_Constant { get; set; }

    public virtual DbSet<Cms_Destination> Cms_Destination { get; set; }

    public virtual DbSet<Cms_ExternalLinks> Cms_ExternalLinks { get; set; }

    public virtual DbSet<Cms_Feedback> Cms_Feedback { get; set; }

    public virtual DbSet<Cms_Gallery> Cms_Gallery { get; set; }

    public virtual DbSet<Cms_Menu> Cms_Menu { get; set; }

    public virtual DbSet<Cms_NewsLetter> Cms_NewsLetter { get; set; }

    /// <summary>
    /// Add or Remove on a set only records the change in the change tracker. Nothing reaches the
    /// database until SaveChanges runs, and that one call writes the pending changes for every set
    /// of this context together.
    /// </summary>
    public virtual DbSet<Cms_Package> Cms_Package { get; set; }

    public virtual DbSet<Cms_PackageAmenities> Cms_PackageAmenities { get; set; }

    public virtual DbSet<Cms_PackageCategory> Cms_PackageCategory { get; set; }

    public virtual DbSet<Cms_PackageGroup> Cms_PackageGroup { get; set; }

    public virtual DbSet<Cms_PackageOperationDays> Cms_PackageOperationDays { get; set; }

    public virtual DbSet<Cms_PackageServiceDetail> Cms_PackageServiceDetail { get; set; }

    public virtual DbSet<Cms_PackageVariant> Cms_PackageVariant { get; set; }

    /// <summary>
    /// Cms_Package_Amenities_Master and Cms_PackageAmenities are distinct entity types. By
    /// convention each maps to its own table, named after its property.
    /// </summary>
    public virtual DbSet<Cms_Package_Amenities_Master> Cms_Package_Amenities_Master { get; set; }

    public virtual DbSet<Cms_Package_InOutMaster> Cms_Package_InOutMaster { get; set; }

    public virtual DbSet<Cms_Package_Service> Cms_Package_Service { get; set; }

    public virtual DbSet<Cms_Package_Service_Option> Cms_Package_Service_Option { get; set; }

    public virtual DbSet<Cms_Pages> Cms_Pages { get; set; }

    public virtual DbSet<Cms_ServiceOptionContract> Cms_ServiceOptionContract { get; set; }

    public virtual DbSet<CorporateOffice> CorporateOffice { get; set; }

    public virtual DbSet<Cms_Slider> Cms_Slider { get; set; }

    public virtual DbSet<Cms_Template> Cms_Template { get; set; }

    public virtual DbSet<Cms_TourCity> Cms_TourCity { get; set; }

    public virtual DbSet<Cms_TourCountry> Cms_TourCountry { get; set; }

    public virtual DbSet<Cms_UserBooking> Cms_UserBooking { get; set; }

    /// <summary>
    /// Find on a set looks up an entity by primary key. It returns the tracked instance if the
    /// context already holds one, queries the database only otherwise, and returns null when no row
    /// matches.
    /// </summary>
    public virtual DbSet<CommonLists> CommonLists { get; set; }

    public virtual DbSet<Config> Config { get; set; }

    public virtual DbSet<ContentParagraph> ContentParagraph { get; set; }

    public virtual DbSet<Corporate> Corporate { get; set; }

    public virtual DbSet<CorporateAgencyGroup> CorporateAgencyGroup { get; set; }

    public virtual DbSet<Corporate_Lang> Corporate_Lang { get; set; }

    public virtual DbSet<Corporate_User_Link> Corporate_User_Link { get; set; }

    public virtual DbSet<CostMaster> CostMaster { get; set; }
    /// <summary>
    /// Country and CountryPortalMapping are separate sets. Placing them next to each other creates
    /// no relationship between them; only entity classes or mapping configuration can define one.
    /// </summary>
    public virtual DbSet<Country> Country { get; set; }

    public virtual DbSet<CountryPortalMapping> CountryPortalMapping { get; set; }

    public virtual DbSet<Countrypld> Countrypld { get; set; }

    public virtual DbSet<CouponCodeMaster> CouponCodeMaster { get; set; }

    public virtual DbSet<CredentialsRuleMaster> CredentialsRuleMaster { get; set; }

    public virtual DbSet<Credit_Request> Credit_Request { get; set; }

    public virtual DbSet<CrossSale> CrossSale { get; set; }

    public virtual DbSet<CurrencyMaster> CurrencyMaster { get; set; }

    public virtual DbSet<CustomerLimitExceeded> CustomerLimitExceeded { get; set; }

    public virtual DbSet<CustomerWiseQueue> CustomerWiseQueue { get; set; }

    public virtual DbSet<CustomerWiseWebServiceCall> CustomerWiseWebServiceCall { get; set; }

    public virtual DbSet<CustomerwiseSearch> CustomerwiseSearch { get; set; }

    public virtual DbSet<DefaultSetting> DefaultSetting { get; set; }

    public virtual DbSet<Department> Department { get; set; }

    public virtual DbSet<DeviceTokens> DeviceTokens { get; set; }

    public virtual DbSet<DocumentMaster> DocumentMaster { get; set; }

    public virtual DbSet<DocumentType> DocumentType { get; set; }

    public virtual DbSet<DocumentTypeReportLog> DocumentTypeReportLog { get; set; }

    public virtual DbSet<DynamicUDIDMaster> DynamicUDIDMaster { get; set; }


    /// <summary>
    /// Every entity type reached through a set needs a primary key, either found by convention or
    /// configured, unless it is configured as keyless. Otherwise EF Core rejects the model on first
    /// use, and every set on the context becomes unusable, not just this one.
    /// </summary>
    public virtual DbSet<DocumentTypeMappingResult> DocumentTypeMappingResult { get; set; }

    public virtual DbSet<EmailTemplates> EmailTemplates { get; set; }

    public virtual DbSet<Employee> Employee { get; set; }

    /// <summary>
    /// After a failed SaveChanges, the failed entries stay pending in the tracker. Saving a row
    /// here through the same context instance would therefore resend those changes as well.
    /// </summary>
    public virtual DbSet<Error_Log> Error_Log { get; set; }

    public virtual DbSet<ExtraServicesDetails> ExtraServicesDetails { get; set; }

    public virtual DbSet<ExpenseCategories> ExpenseCategories { get; set; }

    public virtual DbSet<ExpensePolicies> ExpensePolicies { get; set; }

    public virtual DbSet<ExpensePolicyRules> ExpensePolicyRules { get; set; }

    public virtual DbSet<Expenses> Expenses { get; set; }

    public virtual DbSet<FavouriteTrip> FavouriteTrip { get; set; }

    public virtual DbSet<FlightFieldMaster> FlightFieldMaster { get; set; }

    public virtual DbSet<FlightFieldValidationRule> FlightFieldValidationRule { get; set; }

    public virtual DbSet<FlightFieldValidationRuleAirline> FlightFieldValidationRuleAirline { get; set; }

    public virtual DbSet<FlightFieldValidationRuleField> FlightFieldValidationRuleField { get; set; }

    public virtual DbSet<HelpDeskDetail> HelpDeskDetail { get; set; }

    public virtual DbSet<HelpURL> HelpURL { get; set; }

    public virtual DbSet<Hotel_Meal> Hotel_Meal { get; set; }

    public virtual DbSet<HotelChain> HotelChain { get; set; }

    public virtual DbSet<HotelChainOrigin> HotelChainOrigin { get; set; }

    public virtual DbSet<HotelCityMapping> HotelCityMapping { get; set; }



    public virtual DbSet<Hotel_Amenities> Hotel_Amenities { get; set; }

    /// <summary>
    /// HotelChain and Hotel_Chains are different CLR types, each with its own set, so by convention
    /// they map to two different tables.
    /// </summary>
    public virtual DbSet<Hotel_Chains> Hotel_Chains { get; set; }

    public virtual DbSet<Hotel_DOTW_InternalCode> Hotel_DOTW_InternalCode { get; set; }

    public virtual DbSet<Hotel_FilterRule> Hotel_FilterRule { get; set; }

    public virtual DbSet<Hotel_FilterRuleTypes> Hotel_FilterRuleTypes { get; set; }

    public virtual DbSet<Hotel_Image_Master> Hotel_Image_Master { get; set; }

    /// <summary>
    /// Related rows from other sets are loaded only through Include or a separate query, unless
    /// lazy loading is enabled. Marking these DbSet properties virtual does not enable lazy loading
    /// by itself.
    /// </summary>
    public virtual DbSet<Hotel_Master> Hotel_Master { get; set; }

    public virtual DbSet<Hotel_RoomContract> Hotel_RoomContract { get; set; }

    public virtual DbSet<Hotel_RoomDayWisePrice> Hotel_RoomDayWisePrice { get; set; }

    public virtual DbSet<Hotel_RoomPricing> Hotel_RoomPricing { get; set; }

    public virtual DbSet<Hotel_Room_Master> Hotel_Room_Master { get; set; }

    public virtual DbSet<Hotel_ServiceRule> Hotel_ServiceRule { get; set; }



    public virtual DbSet<Hotel_ServiceRuleTypes> Hotel_ServiceRuleTypes { get; set; }

    public virtual DbSet<INS_MNG_ServiceRule> INS_MNG_ServiceRule { get; set; }

    public virtual DbSet<IPAddressRule> IPAddressRule { get; set; }

    public virtual DbSet<IPAddressRule_User_Link> IPAddressRule_User_Link { get; set; }

    public virtual DbSet<ImageSizeMaster> ImageSizeMaster { get; set; }

    public virtual DbSet<Ins_AIGPlans> Ins_AIGPlans { get; set; }

    public virtual DbSet<Ins_Product_BenifitDetails> Ins_Product_BenifitDetails { get; set; }

    public virtual DbSet<Ins_Product_PriceDetails> Ins_Product_PriceDetails { get; set; }

    public virtual DbSet<Itinerary> Itinerary { get; set; }

    public virtual DbSet<Journal> Journal { get; set; }

    public virtual DbSet<LCSK_Chats> LCSK_Chats { get; set; }

    public virtual DbSet<LCSK_Messages> LCSK_Messages { get; set; }

    public virtual DbSet<LCSK_Operators> LCSK_Operators { get; set; }

    public virtual DbSet<LCSK_RealTimeVisits> LCSK_RealTimeVisits { get; set; }

    public virtual DbSet<Language> Language { get; set; }

    public virtual DbSet<LocaleStringResource> LocaleStringResource { get; set; }

    public virtual DbSet<Login_Activity> Login_Activity { get; set; }

    public virtual DbSet<ManualFlightGroup> ManualFlightGroup { get; set; }

    public virtual DbSet<ManualSearchDetails> ManualSearchDetails { get; set; }

    public virtual DbSet<ManualServiceType> ManualServiceType { get; set; }

    public virtual DbSet<ManualTemplateGroup> ManualTemplateGroup { get; set; }

    /// <summary>
    /// A property with the same name as its type, as with Master here, is legal in C#. Inside the
    /// class, the name resolves to the type where a type is expected and to the property in member
    /// access.
    /// </summary>
    public virtual DbSet<Master> Master { get; set; }

    public virtual DbSet<Master_Lang> Master_Lang { get; set; }

    public virtual DbSet<MealData> MealData { get; set; }

    public virtual DbSet<MessagingDetail> MessagingDetail { get; set; }

    public virtual DbSet<MultiSupplierCredentialMaster> MultiSupplierCredentialMaster { get; set; }

    public virtual DbSet<MultiSupplierMaster> MultiSupplierMaster { get; set; }

    public virtual DbSet<MultipleSTBESupplier> MultipleSTBESupplier { get; set; }

    public virtual DbSet<NationalityGroup> NationalityGroup { get; set; }

    public virtual DbSet<Operations> Operations { get; set; }

    public virtual DbSet<OperationsEndResult> OperationsEndResult { get; set; }

    public virtual DbSet<OperationsStatement> OperationsStatement { get; set; }

    public virtual DbSet<OrderApprove> OrderApprove { get; set; }

    /// <summary>
    /// EF Core does not support concurrent operations on one DbContext instance. Overlapping async
    /// queries on any of these sets through the same context throw an InvalidOperationException.
    /// </summary>
    public virtual DbSet<PG_Receipt> PG_Receipt { get; set; }

    public virtual DbSet<PG_RedirectRecord> PG_RedirectRecord { get; set; }

    public virtual DbSet<PackageBackOfficeMaster> PackageBackOfficeMaster { get; set; }

    public virtual DbSet<PackagePaxUser> PackagePaxUser { get; set; }

    public virtual DbSet<PackageServiceVourcher> PackageServiceVourcher { get; set; }

    public virtual DbSet<PackageServices> PackageServices { get; set; }

    public virtual DbSet<PackageTypes> PackageTypes { get; set; }

    public virtual DbSet<Package_ServiceRule> Package_ServiceRule { get; set; }

    public virtual DbSet<Packages> Packages { get; set; }


    public virtual DbSet<PaymentRequest> PaymentRequest { get; set; }

    public virtual DbSet<PortalSettings> PortalSettings { get; set; }

    public virtual DbSet<PortalSettings_Lang> PortalSettings_Lang { get; set; }

    public virtual DbSet<Prefered> Prefered { get; set; }

    public virtual DbSet<PriceAlertMaster> PriceAlertMaster { get; set; }


    /// <summary>
    /// Adding a set here only adds the entity type to the model. Its table must already exist, or
    /// be created by a migration, before queries against it succeed.
    /// </summary>
    public virtual DbSet<RefundRequest> RefundRequest { get; set; }


    public virtual DbSet<PricebyDate> PricebyDate { get; set; }


    public virtual DbSet<ProxyUserMaster> ProxyUserMaster { get; set; }

    public virtual DbSet<QCAttribute> QCAttribute { get; set; }

    public virtual DbSet<QueMaster> QueMaster { get; set; }

    public virtual DbSet<QuotationDetails> QuotationDetails { get; set; }

    public virtual DbSet<QuotationHistory> QuotationHistory { get; set; }

    public virtual DbSet<QuotationMaster> QuotationMaster { get; set; }

    public virtual DbSet<QuotationPaxDetails> QuotationPaxDetails { get; set; }

    public virtual DbSet<QuotationStatus> QuotationStatus { get; set; }

    public virtual DbSet<ReasonforBooking> ReasonforBooking { get; set; }

    public virtual DbSet<RobotMaster> RobotMaster { get; set; }

    public virtual DbSet<SAPTravelRequest> SAPTravelRequest { get; set; }

    public virtual DbSet<SampleAddDetail> SampleAddDetail { get; set; }

    public virtual DbSet<Schedule> Schedule { get; set; }

    public virtual DbSet<SearchDetails> SearchDetails { get; set; }

    public virtual DbSet<ServiceCategoryMaster> ServiceCategoryMaster { get; set; }

    public virtual DbSet<ServiceFeeDiscountTypes> ServiceFeeDiscountTypes { get; set; }

    public virtual DbSet<ServiceFeeReportLog> ServiceFeeReportLog { get; set; }

    public virtual DbSet<ServiceItem> ServiceItem { get; set; }

    public virtual DbSet<ServicePriceCriteria> ServicePriceCriteria { get; set; }

    public virtual DbSet<SessionPool> SessionPool { get; set; }

    public virtual DbSet<Setting> Setting { get; set; }

    public virtual DbSet<SpecialHotelCity> SpecialHotelCity { get; set; }

    public virtual DbSet<SubAgency> SubAgency { get; set; }

    public virtual DbSet<SubAgency_Lang> SubAgency_Lang { get; set; }

    public virtual DbSet<SuperPNRLinkTrackDetail> SuperPNRLinkTrackDetail { get; set; }

    /// <summary>
    /// Removing a set from this class drops its entity type from the model only if no other mapped
    /// type references it. A type still reachable through a navigation property stays in the model
    /// without a set.
    /// </summary>
    public virtual DbSet<Supplier> Supplier { get; set; }

    public virtual DbSet<SupplierWiseLocationDate> SupplierWiseLocationDate { get; set; }


    public virtual DbSet<Trips> Trips { get; set; }

    public virtual DbSet<UDIDMaster> UDIDMaster { get; set; }
    public virtual DbSet<SupplierWiseLocationDetail> SupplierWiseLocationDetail { get; set; }

    public virtual DbSet<SupplierWiseRemark> SupplierWiseRemark { get; set; }

    /// <summary>
    /// TP_Op, TP_Result, TP_St and TP_Version are four separate sets. By convention each maps to a
    /// table with the same name as its property.
    /// </summary>
    public virtual DbSet<TP_Op> TP_Op { get; set; }

    public virtual DbSet<TP_Result> TP_Result { get; set; }

    public virtual DbSet<TP_St> TP_St { get; set; }

    public virtual DbSet<TP_Version> TP_Version { get; set; }

    public virtual DbSet<TemplatePaxDetails> TemplatePaxDetails { get; set; }

    public virtual DbSet<TermsAndConditions> TermsAndConditions { get; set; }

    public virtual DbSet<Theme> Theme { get; set; }

    public virtual DbSet<TopDestinations> TopDestinations { get; set; }

    public virtual DbSet<TripType_ServiceRule> TripType_ServiceRule { get; set; }

    /// <summary>
    /// Removing a User through this set affects related rows, such as those in UserPasswordHistory
    /// or UserPreference, only as far as the relationship configuration and database constraints
    /// dictate.
    /// </summary>
    public virtual DbSet<User> User { get; set; }

    public virtual DbSet<UserAppLogin> UserAppLogin { get; set; }

    public virtual DbSet<UserDocument> UserDocument { get; set; }

    public virtual DbSet<UserGroup> UserGroup { get; set; }

    public virtual DbSet<UserPasswordHistory> UserPasswordHistory { get; set; }

    public virtual DbSet<UserPreference> UserPreference { get; set; }

    public virtual DbSet<UserTypes> UserTypes { get; set; }

    public virtual DbSet<VCCCustomerSetupMaster> VCCCustomerSetupMaster { get; set; }

    public virtual DbSet<VisaOverstayEmailNotificationHistory> VisaOverstayEmailNotificationHistory { get; set; }

    public virtual DbSet<VCCRequestMaster> VCCRequestMaster { get; set; }

    public virtual DbSet<VCCRequestApprovalDetails> VCCRequestApprovalDetails { get; set; }

    public virtual DbSet<VCCRequestDocuments> VCCRequestDocuments { get; set; }

    /// <summary>
    /// Any set declared after this one joins the model in the same way. By default EF Core builds
    /// the model once per context type and caches it, so changes here take effect only once the
    /// application restarts.
    /// </summary>
    public virtual DbSet<VisaAction> VisaAction { get; set; }
}
