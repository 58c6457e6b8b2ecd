/*
 * Declares, as one part of the partial RENLERIXContext, the EF Core query sets for visa reference
 * tables, web-service usage, WhatsApp templates, zones, membership data and a long run of database
 * views. EF Core discovers each DbSet property on the context and fills it when the context is
 * created, so callers query these sets directly through LINQ. No mapping rules sit in this part,
 * so keys, column names and table names for each entity come from the rest of the context's model
 * configuration.
 */
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data;

public partial class RENLERIXContext : DbContext
{
    /// <summary>
    /// Marking the sets virtual lets a test double or proxy override them. All sets share the
    /// context's single change tracker, so entities read through different sets are tracked
    /// together until SaveChanges runs.
    /// </summary>
    public virtual DbSet<VisaDocumentCategory> VisaDocumentCategory { get; set; }

    public virtual DbSet<VisaDocumentTypeMaster> VisaDocumentTypeMaster { get; set; }

    public virtual DbSet<VisaDynamicCountry> VisaDynamicCountry { get; set; }

    public virtual DbSet<VisaDynamicFieldMaster> VisaDynamicFieldMaster { get; set; }

    public virtual DbSet<VisaGroupType> VisaGroupType { get; set; }

    public virtual DbSet<VisaHistory> VisaHistory { get; set; }

    public virtual DbSet<VisaRateMaster> VisaRateMaster { get; set; }

    public virtual DbSet<VisaServicefee> VisaServicefee { get; set; }

    public virtual DbSet<VisaStatusMaster> VisaStatusMaster { get; set; }

    public virtual DbSet<VisaTypeMaster> VisaTypeMaster { get; set; }

    /// <summary>
    /// The sets with a Vw_ or vw_ prefix are queried like any other set. Whether EF Core can insert
    /// or update through them depends on how their entity types are mapped, not on anything
    /// declared here.
    /// </summary>
    public virtual DbSet<Vw_ApprovalLevel> Vw_ApprovalLevel { get; set; }

    public virtual DbSet<Vw_Blog> Vw_Blog { get; set; }

    public virtual DbSet<Vw_BookMasterAllDetails> Vw_BookMasterAllDetails { get; set; }

    public virtual DbSet<Vw_BookMasterDetails> Vw_BookMasterDetails { get; set; }

    public virtual DbSet<Vw_CRA_UserList> Vw_CRA_UserList { get; set; }

    public virtual DbSet<Vw_CountryDefaultSetting> Vw_CountryDefaultSetting { get; set; }

    public virtual DbSet<Vw_FetchPackageAmenities> Vw_FetchPackageAmenities { get; set; }

    public virtual DbSet<Vw_HotelRules> Vw_HotelRules { get; set; }

    public virtual DbSet<Vw_Package_Amenities> Vw_Package_Amenities { get; set; }

    public virtual DbSet<WS_Details> WS_Details { get; set; }

    public virtual DbSet<WS_Usage_History> WS_Usage_History { get; set; }

    public virtual DbSet<WhatsappTemplates> WhatsappTemplates { get; set; }

    public virtual DbSet<ZoneMaster> ZoneMaster { get; set; }

    /// <summary>
    /// The property name keeps the database object's name as it stands, underscores and lower case
    /// included. Renaming a property does not rename its table, but it does change the name EF Core
    /// uses by convention when no explicit table mapping exists.
    /// </summary>
    public virtual DbSet<aspnet_Membership> aspnet_Membership { get; set; }

    public virtual DbSet<vw_BookingDetails> vw_BookingDetails { get; set; }

    public virtual DbSet<vw_CallDetail> vw_CallDetail { get; set; }

    public virtual DbSet<vw_Cms_Category> vw_Cms_Category { get; set; }

    public virtual DbSet<vw_Cms_Destination> vw_Cms_Destination { get; set; }

    public virtual DbSet<vw_Cms_Menu> vw_Cms_Menu { get; set; }

    public virtual DbSet<vw_Cms_Package> vw_Cms_Package { get; set; }

    public virtual DbSet<vw_Cms_Pages> vw_Cms_Pages { get; set; }

    public virtual DbSet<vw_Cms_Template> vw_Cms_Template { get; set; }

    public virtual DbSet<vw_Config> vw_Config { get; set; }

    public virtual DbSet<vw_Corporate> vw_Corporate { get; set; }

    public virtual DbSet<vw_CorporateTraveler> vw_CorporateTraveler { get; set; }

    public virtual DbSet<vw_CorporateUserList> vw_CorporateUserList { get; set; }

    public virtual DbSet<vw_Credit_Request> vw_Credit_Request { get; set; }

    public virtual DbSet<vw_GetBookings> vw_GetBookings { get; set; }

    public virtual DbSet<vw_GetTRNos> vw_GetTRNos { get; set; }

    public virtual DbSet<vw_IpAddress> vw_IpAddress { get; set; }

    public virtual DbSet<vw_Journal> vw_Journal { get; set; }

    public virtual DbSet<vw_LPODetailBookings> vw_LPODetailBookings { get; set; }

    public virtual DbSet<vw_LocaleStringResource> vw_LocaleStringResource { get; set; }

    public virtual DbSet<vw_LoginActivity> vw_LoginActivity { get; set; }

    public virtual DbSet<vw_PackageCategoryDestination> vw_PackageCategoryDestination { get; set; }

    public virtual DbSet<vw_Packages> vw_Packages { get; set; }

    public virtual DbSet<vw_Packages_Dash> vw_Packages_Dash { get; set; }

    public virtual DbSet<vw_PortalSettings> vw_PortalSettings { get; set; }

    public virtual DbSet<vw_Profile> vw_Profile { get; set; }

    public virtual DbSet<vw_QC_Attribute> vw_QC_Attribute { get; set; }

    public virtual DbSet<vw_QuotationMaster> vw_QuotationMaster { get; set; }

    public virtual DbSet<vw_SubAgency> vw_SubAgency { get; set; }

    public virtual DbSet<vw_TopDestinations> vw_TopDestinations { get; set; }

    public virtual DbSet<vw_TransectionDetail> vw_TransectionDetail { get; set; }

    public virtual DbSet<vw_TripType> vw_TripType { get; set; }

    public virtual DbSet<vw_UserDetail> vw_UserDetail { get; set; }

    public virtual DbSet<vw_UserDocuments> vw_UserDocuments { get; set; }

    public virtual DbSet<vw_Users> vw_Users { get; set; }

    /// <summary>
    /// Both Vw_ and vw_ casings appear in this list. C# treats them as distinct identifiers, so a
    /// query must use the exact casing of the property.
    /// </summary>
    public virtual DbSet<vw_VisaDetails> vw_VisaDetails { get; set; }
}
