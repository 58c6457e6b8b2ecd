/*
 * Builds the EF Core model for RENLERIXContext by deciding, per entity type, whether it has a
 * primary key and which member forms it, and, for the vw_ and Vw_ types, which database view
 * supplies its rows. Keyed types can be tracked, found by key and written through SaveChanges;
 * keyless types come back from queries as untracked objects that SaveChanges never writes. After
 * every entity block, the same ModelBuilder goes to OnModelCreatingGeneratedProcedures and then to
 * OnModelCreatingPartial, so both see, and can change, what is set here. EF Core normally builds
 * this model once per context type and caches it, so this code runs on first use, not per
 * instance.
 */
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data;

public partial class RENLERIXContext : DbContext
{
    /// <summary>
    /// Gives each table its key and marks views and tables with no key column keyless, then
    /// registers the stored procedure result shapes.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Entity<T> adds T to the model even when no DbSet property exposes it, and runs the
        // lambda at once on that type's builder, so deleting a block removes the type from the
        // model unless a DbSet or navigation still reaches it. A2ASearchID is a single-member key:
        // EF's naming rule would look for Id or A2ASearchDetailsId, find neither, and without this
        // call model building would fail with a missing-key error the first time the context is
        // used.
        modelBuilder.Entity<A2ASearchDetails>(entity =>
        {
            entity.HasKey(e => e.A2ASearchID);
        });

        modelBuilder.Entity<AccountLatestTransaction>(entity =>
        {
            // HasNoKey makes AccountLatestTransaction a keyless type. A query returns fresh,
            // untracked objects, so two identical rows give two separate instances and edits to
            // them are never saved. Add, Update, Remove and Find cannot be used with it through
            // the context. A member that EF would otherwise pick up as a key by its name is
            // ignored for that purpose.
            entity.HasNoKey();
        });

        modelBuilder.Entity<AccountReceivableCustomerReceipt>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AccountReceivableReceiptNumber>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AccountReceivableSetOff>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AccountReceivableUnAllocatedAmount>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AccountsPayableCreditAdvice>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AccountsPayableCreditNote>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AccountsPayableCreditNoteNumber>(entity =>
        {
            entity.HasNoKey();
        });

        // Keyless types such as ActivityTrails can never be the principal end of a relationship,
        // and a keyed type cannot hold a navigation to them. The only link EF allows is a
        // reference navigation from the keyless type to a keyed one, so a type below must be given
        // a key here before other types can navigate to it.
        modelBuilder.Entity<ActivityTrails>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AddDueDateForSupplier>(entity =>
        {
            entity.HasNoKey();
        });

        // Every type ending in _H in this method is keyless, and so is AddDueDateForSupplier
        // above. Neither side of the pair can be written through SaveChanges, so copying rows from
        // one to the other can only be done outside change tracking, for example with raw SQL.
        modelBuilder.Entity<AddDueDateForSupplier_H>(entity =>
        {
            entity.HasNoKey();
        });

        // Air_Aircraft, Air_Airlines, Air_DealCode and the Air_ filter and service rule types each
        // get one key member, so they can be loaded, changed and saved as tracked entities.
        // Air_Airport and Air_FareRules, configured between them, are keyless and read-only to EF.
        modelBuilder.Entity<Air_Aircraft>(entity =>
        {
            entity.HasKey(e => e.AircraftId);
        });

        modelBuilder.Entity<Air_Airlines>(entity =>
        {
            entity.HasKey(e => e.AirlineId);
        });

        modelBuilder.Entity<Air_Airport>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Air_DealCode>(entity =>
        {
            entity.HasKey(e => e.DealCodeId);
        });

        modelBuilder.Entity<Air_FareRules>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Air_FilterRule>(entity =>
        {
            entity.HasKey(e => e.FilterRuleId);
        });

        modelBuilder.Entity<Air_FilterRuleTypes>(entity =>
        {
            entity.HasKey(e => e.FilterRuleTypeId);
        });

        modelBuilder.Entity<Air_ServiceRule>(entity =>
        {
            entity.HasKey(e => e.ServiceRuleId);
        });

        modelBuilder.Entity<Air_ServiceRuleTypes>(entity =>
        {
            entity.HasKey(e => e.ServiceRuleTypeId);
        });

        // Airportmaster and Airportmaster_H are keyless, while Master_Airports further down is
        // keyed on Code. Of these airport types, only Master_Airports supports Find and
        // SaveChanges.
        modelBuilder.Entity<Airportmaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Airportmaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AirSupplierInvoiceDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AirTrip>(entity =>
        {
            entity.HasNoKey();
        });

        // The key lambda names a real member, so its spelling must match the class exactly: this
        // type uses AmendmentID, while AmendmentTypeMaster below uses AmendmentId. A lambda that
        // names a member that does not exist fails to compile instead of failing at runtime. The
        // column name still follows the member name unless it is mapped otherwise.
        modelBuilder.Entity<AmendmentStatusMaster>(entity =>
        {
            entity.HasKey(e => e.AmendmentID);
        });

        modelBuilder.Entity<AmendmentTypeMaster>(entity =>
        {
            entity.HasKey(e => e.AmendmentId);
        });

        modelBuilder.Entity<Announcement>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AnnualSalesBonus>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AnnualSalesBonusAttachment>(entity =>
        {
            entity.HasNoKey();
        });

        // ApprovalLevel is keyed on LevelId, but ApprovalLevelDetail, Approvals and ApprovalSetup
        // after it are keyless. No navigation on ApprovalLevel can therefore list its detail rows;
        // any link has to be a reference navigation from the keyless side, and related rows must
        // be queried separately.
        modelBuilder.Entity<ApprovalLevel>(entity =>
        {
            entity.HasKey(e => e.LevelId);
        });

        modelBuilder.Entity<ApprovalLevelDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Approvals>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ApprovalSetup>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ApprovalSetup_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<aspnet_Membership>(entity =>
        {
            entity.HasKey(e => e.UserId);
        });

        // AspNetRoleClaims through AspNetUserTokens are all mapped keyless, so through this
        // context their rows can only be read. EF will not insert, update or delete them via
        // SaveChanges, and keyed types such as aspnet_Membership cannot navigate to them.
        modelBuilder.Entity<AspNetRoleClaims>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AspNetRoles>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AspNetUserClaims>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AspNetUserLogins>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AspNetUserTokens>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AuditLog>(entity =>
        {
            entity.HasKey(e => e.AuditID);
        });

        modelBuilder.Entity<AuditTrails>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<AutoLogout>(entity =>
        {
            entity.HasNoKey();
        });

        // Backup_PriceDetails here and Ins_Product_PriceDetails further down both key on a member
        // named ProductPriceId. Identity is kept per entity type, so the same value, say 42, can
        // be tracked once in each type at the same time without a conflict.
        modelBuilder.Entity<Backup_PriceDetails>(entity =>
        {
            entity.HasKey(e => e.ProductPriceId);
        });

        modelBuilder.Entity<Backup_Product_BenifitDetails>(entity =>
        {
            entity.HasKey(e => e.InsBenifitId);
        });

        modelBuilder.Entity<BalanceLienAmount>(entity =>
        {
            entity.HasKey(e => e.LienAmountID);
        });

        // BankMaster and BankMaster_H are keyless. A bank row changed in memory after a query is
        // not written back, because there is no tracked entry to compare its values against.
        modelBuilder.Entity<BankMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<BankMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<BillingmasterDweTheme>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<BillingmasterTheme>(entity =>
        {
            entity.HasNoKey();
        });

        // Each Book* type gets its own key (BookingId, PaxId, BookDocumentId, BookingQcId,
        // BookTROtherPaxId), so a booking header and its passenger, document, QC and
        // other-passenger rows can each be tracked and saved on their own. This method sets no
        // relationships among them; any that EF finds come from navigation and foreign-key members
        // on the classes.
        modelBuilder.Entity<BookMaster>(entity =>
        {
            entity.HasKey(e => e.BookingId);
        });

        modelBuilder.Entity<BookPaxDetails>(entity =>
        {
            entity.HasKey(e => e.PaxId);
        });

        modelBuilder.Entity<BookPaxDocumentDetails>(entity =>
        {
            entity.HasKey(e => e.BookDocumentId);
        });

        modelBuilder.Entity<BookPaxQC>(entity =>
        {
            entity.HasKey(e => e.BookingQcId);
        });

        modelBuilder.Entity<BookTROtherPaxDetails>(entity =>
        {
            entity.HasKey(e => e.BookTROtherPaxId);
        });

        // If BranchId is an integer or Guid, EF treats this single-member key as generated on add
        // by convention. An instance added with BranchId still at its default gets its value
        // assigned during SaveChanges, while a non-default value such as 15 is sent as given. The
        // same convention covers every other single-member numeric or Guid key in this method;
        // composite keys get no such generation.
        modelBuilder.Entity<BranchMaster>(entity =>
        {
            entity.HasKey(e => e.BranchId);
        });

        modelBuilder.Entity<BrandMaster>(entity =>
        {
            entity.HasKey(e => e.BrandId);
        });

        modelBuilder.Entity<CalculationCode>(entity =>
        {
            entity.HasNoKey();
        });

        // Calendar, its access and event types, and TempCalendarAccess later are keyless. Each
        // query builds new objects, so comparing two results by reference never finds a match,
        // even for the same row.
        modelBuilder.Entity<Calendar>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CalendarAccess>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CalendarAccessMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Calendarevent>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CallCenterTemplateFormat>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CallCenterTemplateFormat_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CallDetail>(entity =>
        {
            entity.HasKey(e => e.CallId);
        });

        // The anonymous type sets the key parts and their order: CarCompanyid, then LanguageId.
        // Only the pair must be unique, so company 5 can have one row in language 1 and another in
        // language 2. EF generates neither part, so both must be set before Add, and neither part
        // may change on a tracked instance; moving a row to another language means removing it and
        // adding a new one.
        modelBuilder.Entity<Car_Companies>(entity =>
        {
            entity.HasKey(e => new { e.CarCompanyid, e.LanguageId });
        });

        modelBuilder.Entity<Car_Request>(entity =>
        {
            entity.HasKey(e => e.CarRequestId);
        });

        modelBuilder.Entity<CardMaster>(entity =>
        {
            entity.HasKey(e => e.CardId);
        });

        // Cardmaster and CardMaster above are different CLR types whose names differ only in
        // letter case. Each is configured on its own, that one keyed on CardId and this one
        // keyless, so a change meant for one must be made in its own block.
        modelBuilder.Entity<Cardmaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Cardmaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CardTransaction>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CashPayment>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CashPayment_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CashTransaction>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ChartOfAccount>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ChartofAccount_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CheckPayment>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CheckTransaction>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<City>(entity =>
        {
            // For a composite key, Find takes values in the order listed here: Find<City>(10, 2)
            // looks for CityId 10 in LanguageId 2, while Find<City>(2, 10) looks for CityId 2 in
            // language 10. Car_Companies, CommonLists, Corporate_Lang and SubAgency_Lang follow
            // the same id-then-LanguageId order.
            entity.HasKey(e => new { e.CityId, e.LanguageId });
        });

        modelBuilder.Entity<CityData_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CityDatum>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Citymaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Citymaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        // Every Cms_ type from here through Cms_UserBooking has a single key member, except
        // Cms_ServiceOptionContract and Cms_TourCity, which are keyless. Banners, blogs, pages,
        // packages and the other keyed content types can therefore be edited through SaveChanges,
        // while those two can only be read.
        modelBuilder.Entity<Cms_Banner>(entity =>
        {
            entity.HasKey(e => e.BannerId);
        });

        modelBuilder.Entity<Cms_Blog>(entity =>
        {
            entity.HasKey(e => e.BlogId);
        });

        modelBuilder.Entity<Cms_Blog_Category>(entity =>
        {
            entity.HasKey(e => e.BlogCategoryId);
        });

        modelBuilder.Entity<Cms_Category>(entity =>
        {
            entity.HasKey(e => e.CategoryId);
        });

        modelBuilder.Entity<Cms_Destination>(entity =>
        {
            entity.HasKey(e => e.DestinationId);
        });

        modelBuilder.Entity<Cms_ExternalLinks>(entity =>
        {
            entity.HasKey(e => e.LinkId);
        });

        modelBuilder.Entity<Cms_Feedback>(entity =>
        {
            entity.HasKey(e => e.FeedbackId);
        });

        modelBuilder.Entity<Cms_Gallery>(entity =>
        {
            entity.HasKey(e => e.ImageId);
        });

        modelBuilder.Entity<Cms_NewsLetter>(entity =>
        {
            entity.HasKey(e => e.SubscriberId);
        });

        modelBuilder.Entity<Cms_Package>(entity =>
        {
            entity.HasKey(e => e.PackageId);
        });

        modelBuilder.Entity<Cms_Package_Amenities_Master>(entity =>
        {
            entity.HasKey(e => e.PAMId);
        });

        modelBuilder.Entity<Cms_Package_Service>(entity =>
        {
            entity.HasKey(e => e.ServiceId);
        });

        modelBuilder.Entity<Cms_Package_Service_Option>(entity =>
        {
            entity.HasKey(e => e.OptionId);
        });

        modelBuilder.Entity<Cms_PackageGroup>(entity =>
        {
            entity.HasKey(e => e.GroupId);
        });

        modelBuilder.Entity<Cms_PackageOperationDays>(entity =>
        {
            entity.HasKey(e => e.PackageOperationDaysId);
        });

        modelBuilder.Entity<Cms_PackageServiceDetail>(entity =>
        {
            entity.HasKey(e => e.PackageServiceId);
        });

        modelBuilder.Entity<Cms_PackageVariant>(entity =>
        {
            entity.HasKey(e => e.PackageVariantId);
        });

        modelBuilder.Entity<Cms_Pages>(entity =>
        {
            entity.HasKey(e => e.PageId);
        });

        modelBuilder.Entity<Cms_ServiceOptionContract>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Cms_Slider>(entity =>
        {
            entity.HasKey(e => e.SliderId);
        });

        modelBuilder.Entity<Cms_Template>(entity =>
        {
            entity.HasKey(e => e.TemplateId);
        });

        modelBuilder.Entity<Cms_TourCity>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Cms_TourCountry>(entity =>
        {
            entity.HasKey(e => e.CountryId);
        });

        modelBuilder.Entity<Cms_UserBooking>(entity =>
        {
            entity.HasKey(e => e.Uid);
        });

        modelBuilder.Entity<Codemaster>(entity =>
        {
            entity.HasNoKey();
        });

        // DropdownId plus LanguageId form the key, so a dropdown entry can have one row per
        // language: (3, 1) and (3, 2) are separate tracked instances, but adding a second (3, 1)
        // to a context that already tracks one throws.
        modelBuilder.Entity<CommonLists>(entity =>
        {
            entity.HasKey(e => new { e.DropdownId, e.LanguageId });
        });

        modelBuilder.Entity<Config>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Corporate_Lang>(entity =>
        {
            entity.HasKey(e => new { e.CorporateId, e.LanguageId });
        });

        // Only CorporateId forms the key, so within one context CorporateId 8 names exactly one
        // tracked Corporate_User_Link. Corporate_Lang above, by contrast, allows one row per
        // CorporateId per LanguageId.
        modelBuilder.Entity<Corporate_User_Link>(entity =>
        {
            entity.HasKey(e => e.CorporateId);
        });

        modelBuilder.Entity<CorporateAgencyGroup>(entity =>
        {
            entity.HasKey(e => e.GroupID);
        });

        modelBuilder.Entity<CorporateCommission>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CorporateOffice>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Countrymaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Countrypld>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CouponCodeMaster>(entity =>
        {
            entity.HasKey(e => e.CouponCodeId);
        });

        modelBuilder.Entity<Credit_Request>(entity =>
        {
            entity.HasKey(e => e.RequestId);
        });

        modelBuilder.Entity<CreditDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CreditDetail_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CRRequestApprovalDetails>(entity =>
        {
            entity.HasKey(e => e.CRRequestId);
        });

        modelBuilder.Entity<CurrencyMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        // Every Customer type from here through CustomerReceivable_H is keyless, including the
        // invoice, detail and Hi variants. CustomerWiseQueue below is the only keyed one, on
        // QueueId, and CustomerWiseWebServiceCall after it is keyless again.
        modelBuilder.Entity<CustomerApprovalSetup>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerInvoice>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerInvoiceDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerInvoiceDetailHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerInvoiceHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerLimitExceeded>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerPayable>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerPayable_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerReceivable>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerReceivable_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CustomerWiseQueue>(entity =>
        {
            entity.HasKey(e => e.QueueId);
        });

        modelBuilder.Entity<CustomerWiseWebServiceCall>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<CweDatum>(entity =>
        {
            entity.HasNoKey();
        });

        // The six Damaintanence types are keyless, so their query results are untracked even
        // without AsNoTracking. Edits made to the returned objects are dropped when the context is
        // disposed, not saved.
        modelBuilder.Entity<Damaintanence>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DamaintanenceDaily>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DamaintanenceHistory>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DamaintanenceHourly>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DamaintanenceQuestion>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DamaintanenceWeekly>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Datatrail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DealPackage>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DealPackage_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Default>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DemoCorporateCommission>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Demotable>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DestinationPackageDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DestinationPackageHeader>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DeviceTokens>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DocumentType>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<DocumentTypeMappingResult>(entity =>
        {
            entity.HasNoKey();
        });

        // DynamicUDIDMaster and FlightFieldValidationRule both key on a member named RuleId, but
        // on separate types, so RuleId 3 can be tracked once in each. UDIDMaster, further down, is
        // keyless and cannot be found by key.
        modelBuilder.Entity<DynamicUDIDMaster>(entity =>
        {
            entity.HasKey(e => e.RuleId);
        });

        modelBuilder.Entity<EmailLog>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<EmailTemplates>(entity =>
        {
            entity.HasKey(e => e.EmailTemplateId);
        });

        // Employee, EmployeeLogin, EmployeeMaster and EmployeeMaster_H are all keyless, so rows
        // read through them cannot be updated by SaveChanges. Any change has to be written by a
        // route outside change tracking.
        modelBuilder.Entity<Employee>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<EmployeeLogin>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<EmployeeMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<EmployeeMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Error_Log>(entity =>
        {
            entity.HasKey(e => e.ErrorLogId);
        });

        modelBuilder.Entity<ErrorReporting>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ExceptionDatatrail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ExceptionMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ExpenseCategories>(entity =>
        {
            entity.HasKey(e => e.ExpenseCategoryID);
        });

        modelBuilder.Entity<ExpensePolicies>(entity =>
        {
            entity.HasKey(e => e.PolicyID);
        });

        // ExpensePolicyRules is also keyed on PolicyID as its whole key, so a context can track
        // only one ExpensePolicyRules instance per PolicyID. Adding a second with the same value
        // throws, and a tracking query that returns several rows with one PolicyID maps them all
        // onto the first instance. ExpensePolicies is a separate type, so the same PolicyID can be
        // tracked once in each.
        modelBuilder.Entity<ExpensePolicyRules>(entity =>
        {
            entity.HasKey(e => e.PolicyID);
        });

        modelBuilder.Entity<Expenses>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<FareCodeMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<FareCodeMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<FareTypeAttribute>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<FareTypeMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<FareTypeMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<FavouriteTrip>(entity =>
        {
            entity.HasKey(e => e.TripId);
        });

        modelBuilder.Entity<FlightFieldMaster>(entity =>
        {
            entity.HasKey(e => e.FieldId);
        });

        modelBuilder.Entity<FlightFieldValidationRule>(entity =>
        {
            entity.HasKey(e => e.RuleId);
        });

        modelBuilder.Entity<FlightFieldValidationRuleAirline>(entity =>
        {
            // A link row is identified by the pair (RuleId, Airline), so one rule can be tied to
            // many airlines and one airline to many rules, but each pair exists once. Tracking a
            // second instance with a pair already tracked, say rule 3 with an airline already
            // linked to it, throws. Both values must be set before Add, because EF generates
            // neither part of a composite key.
            entity.HasKey(e => new { e.RuleId, e.Airline });
        });

        modelBuilder.Entity<FlightFieldValidationRuleField>(entity =>
        {
            // Field links follow the same pattern with (RuleId, FieldId): rule 3 with field 12 and
            // rule 3 with field 13 are two rows. FlightFieldMaster above is keyed on FieldId
            // alone.
            entity.HasKey(e => new { e.RuleId, e.FieldId });
        });

        modelBuilder.Entity<Groupconfiguration>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<GroupMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<HelpDeskDetail>(entity =>
        {
            entity.HasKey(e => e.HelpDeskId);
        });

        // Hotel, Hotel_H, Hotel_Chains and Hotel_DOTW_InternalCode are keyless. Hotel_Master and
        // the amenity, image, meal, room, contract, pricing, filter and service rule types are
        // keyed, and only the keyed ones can be written through SaveChanges.
        modelBuilder.Entity<Hotel>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Hotel_Amenities>(entity =>
        {
            entity.HasKey(e => e.AmenitiesID);
        });

        modelBuilder.Entity<Hotel_Chains>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Hotel_DOTW_InternalCode>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Hotel_FilterRule>(entity =>
        {
            entity.HasKey(e => e.FilterRuleId);
        });

        modelBuilder.Entity<Hotel_FilterRuleTypes>(entity =>
        {
            entity.HasKey(e => e.FilterRuleTypeId);
        });

        modelBuilder.Entity<Hotel_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Hotel_Image_Master>(entity =>
        {
            entity.HasKey(e => e.HotelImageId);
        });

        modelBuilder.Entity<Hotel_Master>(entity =>
        {
            entity.HasKey(e => e.HotelId);
        });

        modelBuilder.Entity<Hotel_Meal>(entity =>
        {
            entity.HasKey(e => e.MealID);
        });

        modelBuilder.Entity<Hotel_Room_Master>(entity =>
        {
            entity.HasKey(e => e.HotelRoomId);
        });

        modelBuilder.Entity<Hotel_RoomContract>(entity =>
        {
            entity.HasKey(e => e.RoomContractId);
        });

        modelBuilder.Entity<Hotel_RoomDayWisePrice>(entity =>
        {
            entity.HasKey(e => e.DayWisePriceId);
        });

        modelBuilder.Entity<Hotel_RoomPricing>(entity =>
        {
            entity.HasKey(e => e.RoomPricingId);
        });

        modelBuilder.Entity<Hotel_ServiceRule>(entity =>
        {
            entity.HasKey(e => e.ServiceRuleId);
        });

        modelBuilder.Entity<Hotel_ServiceRuleTypes>(entity =>
        {
            entity.HasKey(e => e.ServiceRuleTypeId);
        });

        // HotelChain is keyed on ChainId, whereas Hotel_Chains above is keyless, so Find and
        // SaveChanges work only for HotelChain. HotelChainOrigin and HotelCityMapping just below
        // are keyless as well.
        modelBuilder.Entity<HotelChain>(entity =>
        {
            entity.HasKey(e => e.ChainId);
        });

        modelBuilder.Entity<HotelChainOrigin>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<HotelCityMapping>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<IatasecuirtyAmendmentuploadDum>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ImageSizeMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Imap>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Ins_AIGPlans>(entity =>
        {
            entity.HasNoKey();
        });

        // The key of INS_MNG_ServiceRule is a member named FilterRuleId, the same name used by the
        // Air_ and Hotel_ filter rule types. The key is whatever member the lambda names; the
        // Air_, Hotel_ and Package_ service rule types use ServiceRuleId instead.
        modelBuilder.Entity<INS_MNG_ServiceRule>(entity =>
        {
            entity.HasKey(e => e.FilterRuleId);
        });

        // Ins_Product_BenifitDetails is keyless, while Backup_Product_BenifitDetails earlier is
        // keyed on InsBenifitId. Rows of this type can be read, but not added, changed or removed
        // through SaveChanges.
        modelBuilder.Entity<Ins_Product_BenifitDetails>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Ins_Product_PriceDetails>(entity =>
        {
            entity.HasKey(e => e.ProductPriceId);
        });

        modelBuilder.Entity<IPAddressRule_User_Link>(entity =>
        {
            entity.HasKey(e => e.IPAddressRuleId);
        });

        modelBuilder.Entity<Itinerary>(entity =>
        {
            entity.HasNoKey();
        });

        // Journal is keyed on TransId, so journal rows can be tracked and saved. JournalEntry,
        // TempJournalEntry and the vw_Journal view are keyless and come back as untracked,
        // read-only objects.
        modelBuilder.Entity<Journal>(entity =>
        {
            entity.HasKey(e => e.TransId);
        });

        modelBuilder.Entity<JournalEntry>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LCSK_Chats>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LCSK_Messages>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LCSK_RealTimeVisits>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Login_Activity>(entity =>
        {
            entity.HasKey(e => e.LoginActivityId);
        });

        // Every LORRADEX type from here through LORRADEXSupplierlnkpurch is keyless, so none of
        // them can be saved through the context. Making one writable means replacing its HasNoKey
        // with a HasKey that names a member whose values are unique.
        modelBuilder.Entity<LORRADEXCustomerGrplrbylpomailid>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXCustomerGrplrbyquote>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXCustomerGrplrbytkt>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXCustomerlnkpursuppmail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXCustomerlnkquotemail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXCustomerlnksupplpomail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXCustomerlnktkttmeail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXEmailtypemaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXMailIDSetup>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXMailidsetupha>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXMasterTypes>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXModuleMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXModuleMasterHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXNotificationMailSetup>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXNotificationMailSetupHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXNotificationTicketMailSetup>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXNotificationTicketMailSetupHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXRalveRoDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXSupplierGrplrbyPOmailid>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXSupplierGrplrbyPurchmailid>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXSupplierlnkpo>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<LORRADEXSupplierlnkpurch>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ManualSearchDetails>(entity =>
        {
            entity.HasKey(e => e.ManualSearchId);
        });

        modelBuilder.Entity<ManualServiceType>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Master>(entity =>
        {
            entity.HasNoKey();
        });

        // Master_Airports uses Code as its key. By convention EF generates key values on add only
        // for single numeric or Guid keys, so if Code is a string the caller must set it before
        // Add.
        modelBuilder.Entity<Master_Airports>(entity =>
        {
            entity.HasKey(e => e.Code);
        });

        modelBuilder.Entity<Master_Lang>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Master_QueueCode>(entity =>
        {
            entity.HasKey(e => e.QueueCodeID);
        });

        modelBuilder.Entity<MasterMarkup>(entity =>
        {
            entity.HasKey(e => e.MarkupID);
        });

        modelBuilder.Entity<MasterSuppliers>(entity =>
        {
            entity.HasKey(e => e.SupplierID);
        });

        modelBuilder.Entity<MealData>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ModeMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ModuleFeatures>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<MprhdrDatum>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<MprhdrFormat>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<MsaviationEntity>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<MultipleSTBESupplier>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<MultiSupplierCredentialMaster>(entity =>
        {
            entity.HasKey(e => e.MultiSupplierId);
        });

        // NationalityGroup and CorporateAgencyGroup both key on GroupID. As separate entity types
        // they keep separate identity maps, so GroupID 4 in one says nothing about GroupID 4 in
        // the other.
        modelBuilder.Entity<NationalityGroup>(entity =>
        {
            entity.HasKey(e => e.GroupID);
        });

        modelBuilder.Entity<NewMenu>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Newuser>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Newuser_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<NeXmlalter>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<NoofLoginAttempt>(entity =>
        {
            entity.HasNoKey();
        });

        // Operations, OperationsEndResult and OperationsStatement are each keyed on their own id,
        // whereas TP_Op, TP_Result and TP_St further down are keyless. Only the first three can be
        // changed through SaveChanges.
        modelBuilder.Entity<Operations>(entity =>
        {
            entity.HasKey(e => e.OperationId);
        });

        modelBuilder.Entity<OperationsEndResult>(entity =>
        {
            entity.HasKey(e => e.ResultId);
        });

        modelBuilder.Entity<OperationsStatement>(entity =>
        {
            entity.HasKey(e => e.StatementId);
        });

        modelBuilder.Entity<OrderApprove>(entity =>
        {
            entity.HasKey(e => e.ApprovedID);
        });

        // Package_ServiceRule through PackageTypes each have one key member, so these package rows
        // can be edited through SaveChanges. The DealPackage and DestinationPackage types earlier
        // are keyless and cannot.
        modelBuilder.Entity<Package_ServiceRule>(entity =>
        {
            entity.HasKey(e => e.ServiceRuleId);
        });

        modelBuilder.Entity<PackageBackOfficeMaster>(entity =>
        {
            entity.HasKey(e => e.PackageBackofficeID);
        });

        modelBuilder.Entity<PackagePaxUser>(entity =>
        {
            entity.HasKey(e => e.PackagePaxDetailId);
        });

        modelBuilder.Entity<Packages>(entity =>
        {
            entity.HasKey(e => e.PackageId);
        });

        modelBuilder.Entity<PackageServices>(entity =>
        {
            entity.HasKey(e => e.ServiceId);
        });

        modelBuilder.Entity<PackageServiceVourcher>(entity =>
        {
            entity.HasKey(e => e.PackVoucherId);
        });

        modelBuilder.Entity<PackageTypes>(entity =>
        {
            entity.HasKey(e => e.PackageTypeId);
        });

        modelBuilder.Entity<PaymentModeMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<PaymentModeMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<PaysTimeThemeMapping>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<PG_RedirectRecord>(entity =>
        {
            entity.HasKey(e => e.PGRedirectID);
        });

        // PortalSettings is keyed on CompanyId, so a context tracks one settings instance per
        // company. Find<PortalSettings>(companyId) returns an instance that is already tracked
        // without querying, queries the database otherwise, and returns null when no row matches.
        modelBuilder.Entity<PortalSettings>(entity =>
        {
            entity.HasKey(e => e.CompanyId);
        });

        // PortalSettings_Lang has a single key of its own, not the id-plus-LanguageId pair used by
        // Corporate_Lang and SubAgency_Lang. Looking up a row by settings and language therefore
        // takes a query, not Find.
        modelBuilder.Entity<PortalSettings_Lang>(entity =>
        {
            entity.HasKey(e => e.PortalSettingsLangId);
        });

        modelBuilder.Entity<PriceAlertMaster>(entity =>
        {
            entity.HasKey(e => e.PricingAlertID);
        });

        modelBuilder.Entity<PricebyDate>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<QCAttribute>(entity =>
        {
            entity.HasKey(e => e.AttributeId);
        });

        // QCAttribute and QCAttributes are separate types that both key on AttributeId, each with
        // its own identity map. vw_QC_Attribute, further down, reads through a view and is
        // keyless.
        modelBuilder.Entity<QCAttributes>(entity =>
        {
            entity.HasKey(e => e.AttributeId);
        });

        modelBuilder.Entity<QueMaster>(entity =>
        {
            entity.HasKey(e => e.QueID);
        });

        modelBuilder.Entity<QuotationDetails>(entity =>
        {
            entity.HasKey(e => e.QuotationDetailId);
        });

        modelBuilder.Entity<QuotationHistory>(entity =>
        {
            entity.HasKey(e => e.QuotationId);
        });

        modelBuilder.Entity<QuotationMaster>(entity =>
        {
            entity.HasKey(e => e.QutationId);
        });

        modelBuilder.Entity<QuotationPaxDetails>(entity =>
        {
            // QuotationHistory above and QuotationPaxDetails here both use QuotationId as their
            // entire key, so a context tracks at most one instance per QuotationId in each of
            // those types. QuotationMaster and QuotationDetails each have their own key members.
            entity.HasKey(e => e.QuotationId);
        });

        modelBuilder.Entity<ReasonforBooking>(entity =>
        {
            entity.HasKey(e => e.Reasonid);
        });

        modelBuilder.Entity<Rm>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<RobotMaster>(entity =>
        {
            entity.HasKey(e => e.RId);
        });

        modelBuilder.Entity<SampleAddDetail>(entity =>
        {
            entity.HasKey(e => e.SampleAddId);
        });

        modelBuilder.Entity<Schedule>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SearchDetails>(entity =>
        {
            entity.HasKey(e => e.SearchId);
        });

        modelBuilder.Entity<ServiceCategoryMaster>(entity =>
        {
            entity.HasKey(e => e.ServiceCategoryId);
        });

        modelBuilder.Entity<ServiceCharges>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ServiceFeeDiscountTypes>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ServiceMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ServiceMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ServicePriceCriteria>(entity =>
        {
            entity.HasKey(e => e.ServicePriceId);
        });

        // Setting, SettingActivity, SettingApproval, SettingGroup and SettingMenu are all keyless,
        // as is TempSettingMenu later, so their rows are read as untracked snapshots.
        modelBuilder.Entity<Setting>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SettingActivity>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SettingApproval>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SettingGroup>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SettingMenu>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SiteParameter>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SpecialHotelCity>(entity =>
        {
            entity.HasKey(e => e.CityId);
        });

        modelBuilder.Entity<State>(entity =>
        {
            entity.HasNoKey();
        });

        // SubAgency_Lang pairs SubAgencyId with LanguageId, like the other composite _Lang keys,
        // so both parts must be supplied on Add. The vw_SubAgency view further down is keyless and
        // read-only.
        modelBuilder.Entity<SubAgency_Lang>(entity =>
        {
            entity.HasKey(e => new { e.SubAgencyId, e.LanguageId });
        });

        modelBuilder.Entity<SubModuleMenu>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SuperPNRLinkTrackDetail>(entity =>
        {
            entity.HasNoKey();
        });

        // Every Supplier type from SupplierBank through SupplierWiseRemark is keyless, including
        // the invoice header and detail types and their Hi variants, so none of them can be saved
        // through the context. MasterSuppliers, keyed on SupplierID earlier, is the supplier type
        // that can be saved.
        modelBuilder.Entity<SupplierBank>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierCategoryMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierCategoryMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierCurrency>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierDueDatum>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoice>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceHotelDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceHotelDetailsHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceHotelHeader>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceHotelHeaderHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceOtherDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceOtherDetailHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceOtherHeader>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierInvoiceOtherHeaderHi>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierLimitMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierRemark>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierStandardCommission>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierTypeMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierTypeMaster_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierWiseLocationDate>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierWiseLocationDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<SupplierWiseRemark>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TabledValue>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TableNotAllowUpdt>(entity =>
        {
            entity.HasNoKey();
        });

        // The Temp types from here through TempVtigerLead are keyless, with one exception:
        // TemplatePaxDetails, which falls among them alphabetically but is keyed on TemplatePaxId.
        // Keyless sets can still be filled from SQL with FromSql on Set<T>(), and the returned
        // objects stay untracked.
        modelBuilder.Entity<TempAccountReceivableCustomerReceipt>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempAccountReceivableSetOff>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempAccountReceivableUnAllocatedAmount>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempAccountsPayableCreditAdvice>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempAccountsPayableCreditNote>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempAddDueDateForSupplier>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempAirSupplierInvoiceDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempApprovals>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempBillingmasterTheme>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCalendarAccess>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCardTransaction>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCashTransaction>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCheckTransaction>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCreditDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCustomerInvoice>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCustomerInvoiceDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCustomerPayable>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempCustomerReceivable>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempDealPackage>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempDestinationPackageDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempEmailLog>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempHotel>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempJournalEntry>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Templatedetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TemplatePaxDetails>(entity =>
        {
            entity.HasKey(e => e.TemplatePaxId);
        });

        modelBuilder.Entity<TempPaysTimeThemeMapping>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSettingMenu>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierBank>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierCurrency>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierInvoice>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierInvoiceHotelDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierInvoiceHotelHeader>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierInvoiceOtherDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierInvoiceOtherHeader>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierLimitMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierRemark>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempSupplierStandardCommission>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TempVtigerLead>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TestxIs>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ThemeCode>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ThemeRate>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TicketAccessMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TimeTheme>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TktDatum>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TktGrpDatum>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TktGrpFormat>(entity =>
        {
            entity.HasNoKey();
        });

        // TopDestinations is keyed on SrNo and can be edited through SaveChanges, while
        // vw_TopDestinations near the end reads through a view and is keyless.
        modelBuilder.Entity<TopDestinations>(entity =>
        {
            entity.HasKey(e => e.SrNo);
        });

        modelBuilder.Entity<TP_Op>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TP_Result>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TP_St>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<TP_Version>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<Trips>(entity =>
        {
            entity.HasKey(e => e.TripID);
        });

        modelBuilder.Entity<TripType_ServiceRule>(entity =>
        {
            entity.HasKey(e => e.TripTypeRuleId);
        });

        modelBuilder.Entity<UDIDMaster>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<UploadMeta>(entity =>
        {
            entity.HasNoKey();
        });

        // User_Config keys on ConfigID, but Config earlier is keyless and vw_Config later maps a
        // view. Of the three, only User_Config rows can be written through SaveChanges.
        modelBuilder.Entity<User_Config>(entity =>
        {
            entity.HasKey(e => e.ConfigID);
        });

        modelBuilder.Entity<UserAccess>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<UserAppLogin>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<UserDocument>(entity =>
        {
            entity.HasKey(e => e.DocumentID);
        });

        modelBuilder.Entity<UserPasswordHistory>(entity =>
        {
            entity.HasKey(e => e.UserPasswordId);
        });

        modelBuilder.Entity<UserPreference>(entity =>
        {
            entity.HasKey(e => e.PreferenceId);
        });

        modelBuilder.Entity<Userprownotificationsetup>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<UserTypes>(entity =>
        {
            entity.HasKey(e => e.UserTypeId);
        });

        modelBuilder.Entity<VCCCustomerSetupMaster>(entity =>
        {
            entity.HasKey(e => e.VCCCustomerId);
        });

        modelBuilder.Entity<VCCRequestApprovalDetails>(entity =>
        {
            entity.HasKey(e => e.ApprovalId);
        });

        modelBuilder.Entity<VCCRequestDocuments>(entity =>
        {
            // VCCRequestDocuments is keyed on VCCRequestId, the same member name VCCRequestMaster
            // uses below, so a context can track at most one VCCRequestDocuments instance per
            // request id. VCCRequestApprovalDetails keys on its own ApprovalId instead.
            entity.HasKey(e => e.VCCRequestId);
        });

        modelBuilder.Entity<VCCRequestMaster>(entity =>
        {
            entity.HasKey(e => e.VCCRequestId);
        });

        // All six VendorSettlement types, with and without _H, are keyless, so rows read through
        // them are never tracked or saved by the context.
        modelBuilder.Entity<VendorSettlement>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<VendorSettlement_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<VendorSettlementDetail>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<VendorSettlementDetail_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<VendorSettlementPayment>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<VendorSettlementPayment_H>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<VisaDynamicCountry>(entity =>
        {
            entity.HasNoKey();
        });

        // The Visa field, service fee, status and type types are keyed, each on its own member, so
        // they can be edited through SaveChanges. VisaDynamicCountry just above and vw_VisaDetails
        // further down are keyless.
        modelBuilder.Entity<VisaDynamicFieldMaster>(entity =>
        {
            entity.HasKey(e => e.VisaFieldId);
        });

        modelBuilder.Entity<VisaServicefee>(entity =>
        {
            entity.HasKey(e => e.VisaServiceid);
        });

        modelBuilder.Entity<VisaStatusMaster>(entity =>
        {
            entity.HasKey(e => e.VisaStatusId);
        });

        modelBuilder.Entity<VisaTypeMaster>(entity =>
        {
            entity.HasKey(e => e.VisaTypeId);
        });

        modelBuilder.Entity<VtigerLead>(entity =>
        {
            entity.HasNoKey();
        });

        // From here on, each view type is keyless and bound with ToView to the named view in the
        // model's default schema. EF reads the view like a table in queries, but migrations
        // neither create nor change a ToView mapping, so the view must already exist in the
        // database. A missing view only shows up when a query runs.
        modelBuilder.Entity<Vw_ApprovalLevel>(entity =>
        {
            entity.HasNoKey().ToView("Vw_ApprovalLevel");
        });

        modelBuilder.Entity<Vw_Blog>(entity =>
        {
            entity.HasNoKey().ToView("Vw_Blog");
        });

        // Each ToView string copies its type name exactly, including the mix of Vw_ and vw_
        // prefixes. EF puts the string, not the class name, into SQL, so renaming a class leaves
        // its view binding intact, while renaming a view requires changing the string.
        modelBuilder.Entity<vw_BookingDetails>(entity =>
        {
            entity.HasNoKey().ToView("vw_BookingDetails");
        });

        // Vw_BookMasterAllDetails and Vw_BookMasterDetails return untracked rows, so setting a
        // property on one of their objects changes nothing in the database. A booking can only be
        // changed through the keyed BookMaster, found by BookingId.
        modelBuilder.Entity<Vw_BookMasterAllDetails>(entity =>
        {
            entity.HasNoKey().ToView("Vw_BookMasterAllDetails");
        });

        modelBuilder.Entity<Vw_BookMasterDetails>(entity =>
        {
            entity.HasNoKey().ToView("Vw_BookMasterDetails");
        });

        modelBuilder.Entity<vw_CallDetail>(entity =>
        {
            entity.HasNoKey().ToView("vw_CallDetail");
        });

        modelBuilder.Entity<vw_Cms_Category>(entity =>
        {
            entity.HasNoKey().ToView("vw_Cms_Category");
        });

        modelBuilder.Entity<vw_Cms_Destination>(entity =>
        {
            entity.HasNoKey().ToView("vw_Cms_Destination");
        });

        modelBuilder.Entity<vw_Cms_Menu>(entity =>
        {
            entity.HasNoKey().ToView("vw_Cms_Menu");
        });

        modelBuilder.Entity<vw_Cms_Package>(entity =>
        {
            entity.HasNoKey().ToView("vw_Cms_Package");
        });

        modelBuilder.Entity<vw_Cms_Pages>(entity =>
        {
            entity.HasNoKey().ToView("vw_Cms_Pages");
        });

        modelBuilder.Entity<vw_Cms_Template>(entity =>
        {
            entity.HasNoKey().ToView("vw_Cms_Template");
        });

        modelBuilder.Entity<vw_Config>(entity =>
        {
            entity.HasNoKey().ToView("vw_Config");
        });

        modelBuilder.Entity<vw_Corporate>(entity =>
        {
            entity.HasNoKey().ToView("vw_Corporate");
        });

        modelBuilder.Entity<vw_CorporateTraveler>(entity =>
        {
            entity.HasNoKey().ToView("vw_CorporateTraveler");
        });

        modelBuilder.Entity<vw_CorporateUserList>(entity =>
        {
            entity.HasNoKey().ToView("vw_CorporateUserList");
        });

        modelBuilder.Entity<Vw_CountryDefaultSetting>(entity =>
        {
            entity.HasNoKey().ToView("Vw_CountryDefaultSetting");
        });

        modelBuilder.Entity<Vw_CRA_UserList>(entity =>
        {
            entity.HasNoKey().ToView("Vw_CRA_UserList");
        });

        modelBuilder.Entity<vw_Credit_Request>(entity =>
        {
            entity.HasNoKey().ToView("vw_Credit_Request");
        });

        modelBuilder.Entity<Vw_FetchPackageAmenities>(entity =>
        {
            entity.HasNoKey().ToView("Vw_FetchPackageAmenities");
        });

        modelBuilder.Entity<vw_GetBookings>(entity =>
        {
            entity.HasNoKey().ToView("vw_GetBookings");
        });

        modelBuilder.Entity<vw_GetTRNos>(entity =>
        {
            entity.HasNoKey().ToView("vw_GetTRNos");
        });

        modelBuilder.Entity<Vw_HotelRules>(entity =>
        {
            entity.HasNoKey().ToView("Vw_HotelRules");
        });

        modelBuilder.Entity<vw_IpAddress>(entity =>
        {
            entity.HasNoKey().ToView("vw_IpAddress");
        });

        modelBuilder.Entity<vw_Journal>(entity =>
        {
            entity.HasNoKey().ToView("vw_Journal");
        });

        modelBuilder.Entity<vw_LocaleStringResource>(entity =>
        {
            entity.HasNoKey().ToView("vw_LocaleStringResource");
        });

        modelBuilder.Entity<vw_LoginActivity>(entity =>
        {
            entity.HasNoKey().ToView("vw_LoginActivity");
        });

        modelBuilder.Entity<vw_LPODetailBookings>(entity =>
        {
            entity.HasNoKey().ToView("vw_LPODetailBookings");
        });

        modelBuilder.Entity<Vw_Package_Amenities>(entity =>
        {
            entity.HasNoKey().ToView("Vw_Package_Amenities");
        });

        modelBuilder.Entity<vw_PackageCategoryDestination>(entity =>
        {
            entity.HasNoKey().ToView("vw_PackageCategoryDestination");
        });

        modelBuilder.Entity<vw_Packages>(entity =>
        {
            entity.HasNoKey().ToView("vw_Packages");
        });

        modelBuilder.Entity<vw_Packages_Dash>(entity =>
        {
            entity.HasNoKey().ToView("vw_Packages_Dash");
        });

        modelBuilder.Entity<vw_PortalSettings>(entity =>
        {
            entity.HasNoKey().ToView("vw_PortalSettings");
        });

        modelBuilder.Entity<vw_Profile>(entity =>
        {
            entity.HasNoKey().ToView("vw_Profile");
        });

        modelBuilder.Entity<vw_QC_Attribute>(entity =>
        {
            entity.HasNoKey().ToView("vw_QC_Attribute");
        });

        modelBuilder.Entity<vw_QuotationMaster>(entity =>
        {
            entity.HasNoKey().ToView("vw_QuotationMaster");
        });

        modelBuilder.Entity<vw_SubAgency>(entity =>
        {
            entity.HasNoKey().ToView("vw_SubAgency");
        });

        modelBuilder.Entity<vw_TopDestinations>(entity =>
        {
            entity.HasNoKey().ToView("vw_TopDestinations");
        });

        modelBuilder.Entity<vw_TransectionDetail>(entity =>
        {
            entity.HasNoKey().ToView("vw_TransectionDetail");
        });

        modelBuilder.Entity<vw_TripType>(entity =>
        {
            entity.HasNoKey().ToView("vw_TripType");
        });

        modelBuilder.Entity<vw_UserDetail>(entity =>
        {
            entity.HasNoKey().ToView("vw_UserDetail");
        });

        modelBuilder.Entity<vw_UserDocuments>(entity =>
        {
            entity.HasNoKey().ToView("vw_UserDocuments");
        });

        modelBuilder.Entity<vw_Users>(entity =>
        {
            entity.HasNoKey().ToView("vw_Users");
        });

        modelBuilder.Entity<vw_VisaDetails>(entity =>
        {
            entity.HasNoKey().ToView("vw_VisaDetails");
        });

        // WhatsappTemplates and Cms_Template both key on a member named TemplateId, but as
        // separate types they never share tracked instances. EmailTemplates keys on
        // EmailTemplateId instead.
        modelBuilder.Entity<WhatsappTemplates>(entity =>
        {
            entity.HasKey(e => e.TemplateId);
        });

        // Worldwide_Airlines uses AirlineCode as its key, so the code itself identifies the row.
        // Key values cannot change on a tracked instance, so correcting a code means removing the
        // row and adding one with the new code.
        modelBuilder.Entity<Worldwide_Airlines>(entity =>
        {
            entity.HasKey(e => e.AirlineCode);
        });

        // WS_Details and WS_Usage_History are keyless, so rows read through them are never tracked
        // and cannot be added through SaveChanges.
        modelBuilder.Entity<WS_Details>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<WS_Usage_History>(entity =>
        {
            entity.HasNoKey();
        });

        modelBuilder.Entity<ZoneMaster>(entity =>
        {
            entity.HasKey(e => e.ZoneId);
        });

        // OnModelCreatingGeneratedProcedures runs after every entity block. When it configures a
        // type also set here, its settings are applied later and take precedence where the two
        // conflict; moving the call above the blocks would let the settings here win instead.
        OnModelCreatingGeneratedProcedures(modelBuilder);
        // OnModelCreatingPartial comes last, so another part of this partial class can adjust any
        // setting made above, including those from the generated procedures. If no part of the
        // class implements it, the call is removed along with the evaluation of its argument and
        // does nothing.
        OnModelCreatingPartial(modelBuilder);
    }

    /// <summary>
    /// Declared without an access modifier and returning void, so it is implicitly private and
    /// implementing it is optional. Adding a return type or an access modifier would make an
    /// implementation mandatory.
    /// </summary>
    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
