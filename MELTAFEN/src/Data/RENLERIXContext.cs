/*
 * Defines the Entity Framework Core context for the application's database. Each DbSet property
 * below registers one entity type in the model and gives LINQ access to its rows. Changes made
 * through any of the sets are tracked together until SaveChanges writes them in one call. The
 * context is built either with no arguments or from typed options, and its members are virtual so
 * a derived context or a test double can override them. Many entity types come in groups by name:
 * a base type plus a _H, Hi or Temp-prefixed counterpart. Each of these is still a separate set,
 * and nothing here copies rows between them.
 */
using Microsoft.EntityFrameworkCore;
using MELTAFEN.Models;

namespace MELTAFEN.Data;

public partial class RENLERIXContext : DbContext
{
    /// <summary>
    /// Creates the context without injected options. Because no provider or connection is passed
    /// in, the first query or save throws unless an OnConfiguring override configures a database
    /// provider.
    /// </summary>
    public RENLERIXContext()
    {
    }

    /// <summary>
    /// Takes options built outside the context, for example by AddDbContext in a service container,
    /// and passes them unchanged to DbContext, where they fix the provider and connection for this
    /// instance's lifetime. The generic argument ties the options to this exact class, so
    /// DbContextOptions built for a derived type such as STPEntities do not convert to this
    /// parameter type.
    /// </summary>
    public RENLERIXContext(DbContextOptions<RENLERIXContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// When the context is constructed, EF Core discovers every public DbSet property that has a
    /// setter and assigns it, which is why each property has a setter. Code that assigns a
    /// different set afterwards changes what later reads of that property return. By convention the
    /// property name, here LORRADEXCustomerGrplrbylpomailids, is also the default table name when
    /// the model configures none, so renaming a property can change which table it maps to.
    /// </summary>
    public virtual DbSet<LORRADEXCustomerGrplrbylpomailid> LORRADEXCustomerGrplrbylpomailids { get; set; }

    public virtual DbSet<LORRADEXCustomerGrplrbyquote> LORRADEXCustomerGrplrbyquotes { get; set; }

    public virtual DbSet<LORRADEXCustomerGrplrbytkt> LORRADEXCustomerGrplrbytkts { get; set; }

    public virtual DbSet<LORRADEXCustomerlnkpursuppmail> LORRADEXCustomerlnkpursuppmails { get; set; }

    public virtual DbSet<LORRADEXCustomerlnkquotemail> LORRADEXCustomerlnkquotemails { get; set; }

    public virtual DbSet<LORRADEXCustomerlnksupplpomail> LORRADEXCustomerlnksupplpomails { get; set; }

    /// <summary>
    /// Property names keep the exact spelling of their entity types, including irregular ones like
    /// this one. Under the table-name convention, correcting a spelling here would point the set at
    /// a differently named table unless the mapping pins the name.
    /// </summary>
    public virtual DbSet<LORRADEXCustomerlnktkttmeail> LORRADEXCustomerlnktkttmeails { get; set; }

    public virtual DbSet<LORRADEXEmailtypemaster> LORRADEXEmailtypemasters { get; set; }

    public virtual DbSet<LORRADEXRalveRoDetail> LORRADEXRalveRoDetails { get; set; }

    public virtual DbSet<LORRADEXMailIDSetup> LORRADEXMailIDSetups { get; set; }

    public virtual DbSet<LORRADEXMailidsetupha> LORRADEXMailidsetuphas { get; set; }

    /// <summary>
    /// This property has the same name as its type, which C# allows. Inside the class the simple
    /// name resolves to the property in expressions and to the type where a type is expected, as in
    /// the generic argument on this line. ActivityTrails, Approvals, AuditTrails, ModuleFeatures,
    /// ServiceCharges, TempApprovals and TestxIs follow the same pattern.
    /// </summary>
    public virtual DbSet<LORRADEXMasterTypes> LORRADEXMasterTypes { get; set; }

    public virtual DbSet<LORRADEXModuleMaster> LORRADEXModuleMasters { get; set; }

    public virtual DbSet<LORRADEXModuleMasterHi> LORRADEXModuleMasterHis { get; set; }

    public virtual DbSet<LORRADEXNotificationMailSetup> LORRADEXNotificationMailSetups { get; set; }

    public virtual DbSet<LORRADEXNotificationMailSetupHi> LORRADEXNotificationMailSetupHis { get; set; }

    public virtual DbSet<LORRADEXNotificationTicketMailSetup> LORRADEXNotificationTicketMailSetups { get; set; }

    public virtual DbSet<LORRADEXNotificationTicketMailSetupHi> LORRADEXNotificationTicketMailSetupHis { get; set; }

    public virtual DbSet<LORRADEXSupplierGrplrbyPOmailid> LORRADEXSupplierGrplrbyPOmailids { get; set; }

    public virtual DbSet<LORRADEXSupplierGrplrbyPurchmailid> LORRADEXSupplierGrplrbyPurchmailids { get; set; }

    public virtual DbSet<LORRADEXSupplierlnkpo> LORRADEXSupplierlnkpos { get; set; }

    public virtual DbSet<LORRADEXSupplierlnkpurch> LORRADEXSupplierlnkpurches { get; set; }

    /// <summary>
    /// A LINQ query over a set such as this one becomes SQL only when it is enumerated. With
    /// default tracking, each returned entity is attached to the context's single change tracker,
    /// which every set here shares. Because of that shared tracker, one context instance must not
    /// serve concurrent operations.
    /// </summary>
    public virtual DbSet<AccountLatestTransaction> AccountLatestTransactions { get; set; }

    public virtual DbSet<AccountReceivableCustomerReceipt> AccountReceivableCustomerReceipts { get; set; }

    public virtual DbSet<AccountReceivableReceiptNumber> AccountReceivableReceiptNumbers { get; set; }

    public virtual DbSet<AccountReceivableSetOff> AccountReceivableSetOffs { get; set; }

    public virtual DbSet<AccountReceivableUnAllocatedAmount> AccountReceivableUnAllocatedAmounts { get; set; }

    public virtual DbSet<AccountsPayableCreditAdvice> AccountsPayableCreditAdvices { get; set; }

    public virtual DbSet<AccountsPayableCreditNote> AccountsPayableCreditNotes { get; set; }

    public virtual DbSet<AccountsPayableCreditNoteNumber> AccountsPayableCreditNoteNumbers { get; set; }

    public virtual DbSet<ActivityTrails> ActivityTrails { get; set; }

    public virtual DbSet<AddDueDateForSupplier> AddDueDateForSuppliers { get; set; }

    /// <summary>
    /// This set pairs by name with AddDueDateForSuppliers, but the two are independent. A row saved
    /// through one does not appear in the other unless code adds it there as well. If both
    /// additions are made on the same context instance, they commit in the same SaveChanges call.
    /// </summary>
    public virtual DbSet<AddDueDateForSupplier_H> AddDueDateForSupplier_H_s { get; set; }

    public virtual DbSet<AirSupplierInvoiceDetail> AirSupplierInvoiceDetails { get; set; }

    public virtual DbSet<AirTrip> AirTrips { get; set; }

    public virtual DbSet<Airportmaster> Airportmasters { get; set; }

    public virtual DbSet<Airportmaster_H> Airportmaster_H_s { get; set; }

    public virtual DbSet<AnnualSalesBonus> AnnualSalesBonuses { get; set; }

    public virtual DbSet<AnnualSalesBonusAttachment> AnnualSalesBonusAttachments { get; set; }

    public virtual DbSet<ApprovalSetup> ApprovalSetups { get; set; }

    public virtual DbSet<ApprovalSetup_H> ApprovalSetup_H_s { get; set; }

    /// <summary>
    /// Approvals and TempApprovals each map their own entity type. Rows move between them only
    /// through code that reads one and adds to the other.
    /// </summary>
    public virtual DbSet<Approvals> Approvals { get; set; }

    public virtual DbSet<AuditTrails> AuditTrails { get; set; }

    public virtual DbSet<AutoLogout> AutoLogouts { get; set; }

    public virtual DbSet<BankMaster> BankMasters { get; set; }

    public virtual DbSet<BankMaster_H> BankMaster_H_s { get; set; }

    public virtual DbSet<BillingmasterDweTheme> BillingmasterDweThemes { get; set; }

    public virtual DbSet<BillingmasterTheme> BillingmasterThemes { get; set; }

    public virtual DbSet<CalculationCode> CalculationCodes { get; set; }

    public virtual DbSet<Calendar> Calendars { get; set; }

    public virtual DbSet<CalendarAccess> CalendarAccesses { get; set; }

    public virtual DbSet<CalendarAccessMaster> CalendarAccessMasters { get; set; }

    public virtual DbSet<Calendarevent> Calendarevents { get; set; }

    public virtual DbSet<CallCenterTemplateFormat> CallCenterTemplateFormats { get; set; }

    public virtual DbSet<CallCenterTemplateFormat_H> CallCenterTemplateFormat_H_s { get; set; }

    public virtual DbSet<CardTransaction> CardTransactions { get; set; }

    public virtual DbSet<Cardmaster> Cardmasters { get; set; }

    public virtual DbSet<Cardmaster_H> Cardmaster_H_s { get; set; }

    public virtual DbSet<CashPayment> CashPayments { get; set; }

    public virtual DbSet<CashPayment_H> CashPayment_H_s { get; set; }

    public virtual DbSet<CashTransaction> CashTransactions { get; set; }

    public virtual DbSet<ChartOfAccount> ChartOfAccounts { get; set; }

    public virtual DbSet<ChartofAccount_H> ChartofAccount_H_s { get; set; }

    public virtual DbSet<CheckPayment> CheckPayments { get; set; }

    public virtual DbSet<CheckTransaction> CheckTransactions { get; set; }

    /// <summary>
    /// Plural forms are not uniform: CityDatum maps to CityData, MprhdrDatum to MprhdrDatas and
    /// IatasecuirtyAmendmentuploadDum to IatasecuirtyAmendmentuploadDumData. Since the property
    /// name is the default table name, normalising any of these spellings would change the table
    /// that set maps to by default.
    /// </summary>
    public virtual DbSet<CityDatum> CityData { get; set; }

    public virtual DbSet<CityData_H> CityData_H_s { get; set; }

    public virtual DbSet<Citymaster> Citymasters { get; set; }

    public virtual DbSet<Citymaster_H> Citymaster_H_s { get; set; }

    public virtual DbSet<Codemaster> Codemasters { get; set; }

    public virtual DbSet<CorporateCommission> CorporateCommissions { get; set; }

    public virtual DbSet<Country> Countries { get; set; }

    public virtual DbSet<Countrymaster> Countrymasters { get; set; }

    public virtual DbSet<CreditDetail> CreditDetails { get; set; }

    public virtual DbSet<CreditDetail_H> CreditDetail_H_s { get; set; }

    public virtual DbSet<CurrencyMaster> CurrencyMasters { get; set; }

    public virtual DbSet<CurrencyMaster_H> CurrencyMaster_H_s { get; set; }

    public virtual DbSet<CustomerApprovalSetup> CustomerApprovalSetups { get; set; }

    /// <summary>
    /// Invoice headers, detail rows and their Hi counterparts are four separate sets. Querying one
    /// does not load rows from the others, so code that needs a header and its details together
    /// must query or include both.
    /// </summary>
    public virtual DbSet<CustomerInvoice> CustomerInvoices { get; set; }

    public virtual DbSet<CustomerInvoiceDetail> CustomerInvoiceDetails { get; set; }

    public virtual DbSet<CustomerInvoiceDetailHi> CustomerInvoiceDetailHis { get; set; }

    public virtual DbSet<CustomerInvoiceHi> CustomerInvoiceHis { get; set; }

    public virtual DbSet<CustomerPayable> CustomerPayables { get; set; }

    public virtual DbSet<CustomerPayable_H> CustomerPayable_H_s { get; set; }

    public virtual DbSet<CustomerReceivable> CustomerReceivables { get; set; }

    public virtual DbSet<CustomerReceivable_H> CustomerReceivable_H_s { get; set; }

    public virtual DbSet<CweDatum> CweData { get; set; }

    public virtual DbSet<Damaintanence> Damaintanences { get; set; }

    public virtual DbSet<DamaintanenceDaily> DamaintanenceDailies { get; set; }

    public virtual DbSet<DamaintanenceHistory> DamaintanenceHistories { get; set; }

    public virtual DbSet<DamaintanenceHourly> DamaintanenceHourlies { get; set; }

    public virtual DbSet<DamaintanenceQuestion> DamaintanenceQuestions { get; set; }

    public virtual DbSet<DamaintanenceWeekly> DamaintanenceWeeklies { get; set; }

    public virtual DbSet<Datatrail> Datatrails { get; set; }

    public virtual DbSet<DealPackage> DealPackages { get; set; }

    public virtual DbSet<DealPackage_H> DealPackage_H_s { get; set; }

    public virtual DbSet<Default> Defaults { get; set; }

    public virtual DbSet<DemoCorporateCommission> DemoCorporateCommissions { get; set; }

    public virtual DbSet<Demotable> Demotables { get; set; }

    public virtual DbSet<DestinationPackageDetail> DestinationPackageDetails { get; set; }

    public virtual DbSet<DestinationPackageHeader> DestinationPackageHeaders { get; set; }

    public virtual DbSet<EmailLog> EmailLogs { get; set; }

    public virtual DbSet<EmployeeLogin> EmployeeLogins { get; set; }

    public virtual DbSet<EmployeeMaster> EmployeeMasters { get; set; }

    public virtual DbSet<EmployeeMaster_H> EmployeeMaster_H_s { get; set; }

    public virtual DbSet<ErrorReporting> ErrorReportings { get; set; }

    public virtual DbSet<ExceptionDatatrail> ExceptionDatatrails { get; set; }

    public virtual DbSet<ExceptionMaster> ExceptionMasters { get; set; }

    public virtual DbSet<FareCodeMaster> FareCodeMasters { get; set; }

    public virtual DbSet<FareCodeMaster_H> FareCodeMaster_H_s { get; set; }

    public virtual DbSet<FareTypeAttribute> FareTypeAttributes { get; set; }

    public virtual DbSet<FareTypeMaster> FareTypeMasters { get; set; }

    public virtual DbSet<FareTypeMaster_H> FareTypeMaster_H_s { get; set; }

    public virtual DbSet<GroupMaster> GroupMasters { get; set; }

    public virtual DbSet<Groupconfiguration> Groupconfigurations { get; set; }

    public virtual DbSet<Hotel> Hotels { get; set; }

    public virtual DbSet<Hotel_H> Hotel_H_s { get; set; }

    public virtual DbSet<IatasecuirtyAmendmentuploadDum> IatasecuirtyAmendmentuploadDumData { get; set; }

    public virtual DbSet<Imap> Imaps { get; set; }

    /// <summary>
    /// Journal entries are reached through this set like any other entity. The context applies no
    /// balancing or validation of its own, so whatever rules entries must satisfy come from the
    /// code that adds them or from the database.
    /// </summary>
    public virtual DbSet<JournalEntry> JournalEntries { get; set; }

    public virtual DbSet<ModeMaster> ModeMasters { get; set; }

    public virtual DbSet<ModuleFeatures> ModuleFeatures { get; set; }

    public virtual DbSet<MprhdrDatum> MprhdrDatas { get; set; }

    public virtual DbSet<MprhdrFormat> MprhdrFormats { get; set; }

    public virtual DbSet<MsaviationEntity> MsaviationEntities { get; set; }

    public virtual DbSet<NeXmlalter> NeXmlalters { get; set; }

    public virtual DbSet<NewMenu> NewMenus { get; set; }

    public virtual DbSet<Newuser> Newusers { get; set; }

    public virtual DbSet<Newuser_H> Newuser_H_s { get; set; }

    public virtual DbSet<NoofLoginAttempt> NoofLoginAttempts { get; set; }

    public virtual DbSet<PaymentModeMaster> PaymentModeMasters { get; set; }

    public virtual DbSet<PaymentModeMaster_H> PaymentModeMaster_H_s { get; set; }

    public virtual DbSet<PaysTimeThemeMapping> PaysTimeThemeMappings { get; set; }

    public virtual DbSet<Rm> Rms { get; set; }

    public virtual DbSet<ServiceCharges> ServiceCharges { get; set; }

    public virtual DbSet<ServiceMaster> ServiceMasters { get; set; }

    public virtual DbSet<ServiceMaster_H> ServiceMaster_H_s { get; set; }

    public virtual DbSet<SettingActivity> SettingActivities { get; set; }

    public virtual DbSet<SettingApproval> SettingApprovals { get; set; }

    public virtual DbSet<SettingGroup> SettingGroups { get; set; }

    public virtual DbSet<SettingMenu> SettingMenus { get; set; }

    public virtual DbSet<SiteParameter> SiteParameters { get; set; }

    public virtual DbSet<State> States { get; set; }

    public virtual DbSet<SubModuleMenu> SubModuleMenus { get; set; }

    public virtual DbSet<SupplierBank> SupplierBanks { get; set; }

    public virtual DbSet<SupplierCategoryMaster> SupplierCategoryMasters { get; set; }

    public virtual DbSet<SupplierCategoryMaster_H> SupplierCategoryMaster_H_s { get; set; }

    public virtual DbSet<SupplierCurrency> SupplierCurrencies { get; set; }

    public virtual DbSet<SupplierDueDatum> SupplierDueData { get; set; }

    public virtual DbSet<SupplierInvoice> SupplierInvoices { get; set; }

    public virtual DbSet<SupplierInvoiceDetail> SupplierInvoiceDetails { get; set; }

    public virtual DbSet<SupplierInvoiceHotelDetail> SupplierInvoiceHotelDetails { get; set; }

    public virtual DbSet<SupplierInvoiceHotelDetailsHi> SupplierInvoiceHotelDetailsHis { get; set; }

    public virtual DbSet<SupplierInvoiceHotelHeader> SupplierInvoiceHotelHeaders { get; set; }

    public virtual DbSet<SupplierInvoiceHotelHeaderHi> SupplierInvoiceHotelHeaderHis { get; set; }

    public virtual DbSet<SupplierInvoiceOtherDetail> SupplierInvoiceOtherDetails { get; set; }

    public virtual DbSet<SupplierInvoiceOtherDetailHi> SupplierInvoiceOtherDetailHis { get; set; }

    public virtual DbSet<SupplierInvoiceOtherHeader> SupplierInvoiceOtherHeaders { get; set; }

    public virtual DbSet<SupplierInvoiceOtherHeaderHi> SupplierInvoiceOtherHeaderHis { get; set; }

    public virtual DbSet<SupplierLimitMaster> SupplierLimitMasters { get; set; }

    public virtual DbSet<SupplierRemark> SupplierRemarks { get; set; }

    public virtual DbSet<SupplierStandardCommission> SupplierStandardCommissions { get; set; }

    public virtual DbSet<SupplierTypeMaster> SupplierTypeMasters { get; set; }

    public virtual DbSet<SupplierTypeMaster_H> SupplierTypeMaster_H_s { get; set; }

    public virtual DbSet<TableNotAllowUpdt> TableNotAllowUpdts { get; set; }

    public virtual DbSet<TabledValue> TabledValues { get; set; }

    /// <summary>
    /// The Temp-prefixed sets from here on are ordinary tracked sets with no special handling from
    /// the context. Rows added to them persist through SaveChanges and stay until code removes
    /// them.
    /// </summary>
    public virtual DbSet<TempAccountReceivableCustomerReceipt> TempAccountReceivableCustomerReceipts { get; set; }

    public virtual DbSet<TempAccountReceivableSetOff> TempAccountReceivableSetOffs { get; set; }

    public virtual DbSet<TempAccountReceivableUnAllocatedAmount> TempAccountReceivableUnAllocatedAmounts { get; set; }

    public virtual DbSet<TempAccountsPayableCreditAdvice> TempAccountsPayableCreditAdvices { get; set; }

    public virtual DbSet<TempAccountsPayableCreditNote> TempAccountsPayableCreditNotes { get; set; }

    public virtual DbSet<TempAddDueDateForSupplier> TempAddDueDateForSuppliers { get; set; }

    public virtual DbSet<TempAirSupplierInvoiceDetail> TempAirSupplierInvoiceDetails { get; set; }

    public virtual DbSet<TempApprovals> TempApprovals { get; set; }

    public virtual DbSet<TempBillingmasterTheme> TempBillingmasterThemes { get; set; }

    public virtual DbSet<TempCalendarAccess> TempCalendarAccesses { get; set; }

    public virtual DbSet<TempCardTransaction> TempCardTransactions { get; set; }

    public virtual DbSet<TempCashTransaction> TempCashTransactions { get; set; }

    public virtual DbSet<TempCheckTransaction> TempCheckTransactions { get; set; }

    public virtual DbSet<TempCreditDetail> TempCreditDetails { get; set; }

    public virtual DbSet<TempCustomerInvoice> TempCustomerInvoices { get; set; }

    public virtual DbSet<TempCustomerInvoiceDetail> TempCustomerInvoiceDetails { get; set; }

    public virtual DbSet<TempCustomerPayable> TempCustomerPayables { get; set; }

    public virtual DbSet<TempCustomerReceivable> TempCustomerReceivables { get; set; }

    public virtual DbSet<TempDealPackage> TempDealPackages { get; set; }

    public virtual DbSet<TempDestinationPackageDetail> TempDestinationPackageDetails { get; set; }

    public virtual DbSet<TempEmailLog> TempEmailLogs { get; set; }

    public virtual DbSet<TempHotel> TempHotels { get; set; }

    public virtual DbSet<TempJournalEntry> TempJournalEntries { get; set; }

    public virtual DbSet<TempPaysTimeThemeMapping> TempPaysTimeThemeMappings { get; set; }

    public virtual DbSet<TempSettingMenu> TempSettingMenus { get; set; }

    public virtual DbSet<TempSupplierBank> TempSupplierBanks { get; set; }

    public virtual DbSet<TempSupplierCurrency> TempSupplierCurrencies { get; set; }

    public virtual DbSet<TempSupplierInvoice> TempSupplierInvoices { get; set; }

    public virtual DbSet<TempSupplierInvoiceHotelDetail> TempSupplierInvoiceHotelDetails { get; set; }

    public virtual DbSet<TempSupplierInvoiceHotelHeader> TempSupplierInvoiceHotelHeaders { get; set; }

    public virtual DbSet<TempSupplierInvoiceOtherDetail> TempSupplierInvoiceOtherDetails { get; set; }

    public virtual DbSet<TempSupplierInvoiceOtherHeader> TempSupplierInvoiceOtherHeaders { get; set; }

    public virtual DbSet<TempSupplierLimitMaster> TempSupplierLimitMasters { get; set; }

    public virtual DbSet<TempSupplierRemark> TempSupplierRemarks { get; set; }

    public virtual DbSet<TempSupplierStandardCommission> TempSupplierStandardCommissions { get; set; }

    public virtual DbSet<TempVtigerLead> TempVtigerLeads { get; set; }

    public virtual DbSet<Templatedetail> Templatedetails { get; set; }

    /// <summary>
    /// TestxIs is registered in the model like every other type here, so migrations and model
    /// validation include it just as they include the business sets.
    /// </summary>
    public virtual DbSet<TestxIs> TestxIs { get; set; }

    public virtual DbSet<ThemeCode> ThemeCodes { get; set; }

    public virtual DbSet<ThemeRate> ThemeRates { get; set; }

    public virtual DbSet<TicketAccessMaster> TicketAccessMasters { get; set; }

    public virtual DbSet<TimeTheme> TimeThemes { get; set; }

    public virtual DbSet<TktDatum> TktData { get; set; }

    public virtual DbSet<TktGrpDatum> TktGrpData { get; set; }

    public virtual DbSet<TktGrpFormat> TktGrpFormats { get; set; }

    public virtual DbSet<UploadMeta> UploadMetas { get; set; }

    public virtual DbSet<UserAccess> UserAccesses { get; set; }

    public virtual DbSet<Userprownotificationsetup> Userprownotificationsetups { get; set; }

    /// <summary>
    /// VendorSettlement, VendorSettlementDetail and VendorSettlementPayment each have a separate _H
    /// set. Saving a settlement does not by itself write any of the other five sets.
    /// </summary>
    public virtual DbSet<VendorSettlement> VendorSettlements { get; set; }

    public virtual DbSet<VendorSettlementDetail> VendorSettlementDetails { get; set; }

    public virtual DbSet<VendorSettlementDetail_H> VendorSettlementDetail_H_s { get; set; }

    public virtual DbSet<VendorSettlementPayment> VendorSettlementPayments { get; set; }

    public virtual DbSet<VendorSettlementPayment_H> VendorSettlementPayment_H_s { get; set; }

    public virtual DbSet<VendorSettlement_H> VendorSettlement_H_s { get; set; }

    /// <summary>
    /// VtigerLeads and TempVtigerLeads map two distinct types. Adding a lead to one set leaves the
    /// other untouched.
    /// </summary>
    public virtual DbSet<VtigerLead> VtigerLeads { get; set; }


}
