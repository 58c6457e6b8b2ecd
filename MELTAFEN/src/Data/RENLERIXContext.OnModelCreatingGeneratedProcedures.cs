/*
 * Registers a long list of result classes from the models namespace as keyless entity types that
 * have no table or view behind them. EF Core then knows each class's shape, but no database object
 * is created for it or queried from it by default. Each line gets or adds the entity type with
 * Entity<T>(), drops the key requirement with HasNoKey(), and clears any table or view mapping
 * with ToView(null). Rows of these types can therefore come only from raw SQL whose result set
 * matches the class, and they are never change-tracked. The registrations share no state, so their
 * order does not matter.
 */
using MELTAFEN.Models;
using Microsoft.EntityFrameworkCore;

namespace MELTAFEN.Data
{
    public partial class RENLERIXContext
    {
        /// <summary>
        /// Protected and not an override, so EF Core does not call it on its own; it changes the
        /// model only when it is called with the ModelBuilder that is building this context's
        /// model. EF Core builds a context type's model once and caches it by default, so an edit
        /// here is picked up when the model is next built, usually on the next process start, and
        /// not by contexts already running.
        /// </summary>
        protected void OnModelCreatingGeneratedProcedures(ModelBuilder modelBuilder)
        {
            // Entity<T>() adds the class to the model if it is not there yet. Without HasNoKey(),
            // model validation would demand a primary key and fail for a class with no Id-style or
            // key-marked property. Without ToView(null), convention would map the class to a table
            // named after it, and migrations would try to create that table.
            modelBuilder.Entity<aspnet_Membership_FindUsersByEmailResult>().HasNoKey().ToView(null);
            // A keyless type has no identity resolution, so a result set with two identical rows
            // gives two separate objects rather than one. A result set with zero rows gives an
            // empty list, not null.
            modelBuilder.Entity<aspnet_Membership_FindUsersByNameResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_Membership_GetAllUsersResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_Membership_GetUserByEmailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_Membership_GetUserByNameResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_Membership_GetUserByUserIdResult>().HasNoKey().ToView(null);
            // Column names come from the result class's properties by convention, or from a
            // [Column] attribute on a property; nothing on these lines renames columns. If the SQL
            // returns columns A and B but the class also has a mapped property C, materialization
            // fails because C has no column to read from.
            modelBuilder.Entity<aspnet_PersonalizationAdministration_FindStateResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_PersonalizationAllUsers_GetPageSettingsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_PersonalizationPerUser_GetPageSettingsResult>().HasNoKey().ToView(null);
            // A column that comes back NULL while the matching property is a non-nullable value
            // type, such as int rather than int?, makes materialization throw for that row.
            // Reading the whole result set then fails, not just that row.
            modelBuilder.Entity<aspnet_Profile_GetProfilesResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_Profile_GetPropertiesResult>().HasNoKey().ToView(null);
            // Because no table or view is mapped, the rows have to come through raw SQL such as
            // FromSqlRaw or FromSqlInterpolated on Set<T>(). A plain LINQ query on the set has no
            // database object to select from.
            modelBuilder.Entity<aspnet_Roles_GetAllRolesResult>().HasNoKey().ToView(null);
            // Instances of keyless types are never tracked. Passing one to Add, Update or Remove
            // and then calling SaveChanges cannot write it back, because there is no key to
            // identify the row.
            modelBuilder.Entity<aspnet_Setup_RemoveAllRoleMembersResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_Setup_RestorePermissionsResult>().HasNoKey().ToView(null);
            // A keyless type cannot be the target of a navigation or the principal of a
            // relationship. Other entity classes therefore cannot hold a reference or collection
            // of, for example, this result class and have EF load it.
            modelBuilder.Entity<aspnet_UsersInRoles_AddUsersToRolesResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_UsersInRoles_FindUsersInRoleResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_UsersInRoles_GetRolesForUserResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_UsersInRoles_GetUsersInRolesResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<aspnet_UsersInRoles_RemoveUsersFromRolesResult>().HasNoKey().ToView(null);
            // Removing one of these lines while code still calls Set<T>() for that class makes
            // that call throw, because the type is no longer part of the model. Adding a new
            // result class needs one more line of the same form.
            modelBuilder.Entity<IxdalinTakefullFetchPolicyResult>().HasNoKey().ToView(null);
            // The three calls return builders for the same entity type, so chaining them
            // configures one type at a time. Nothing carries over from one line to the next.
            modelBuilder.Entity<CTI_To_CRM_LogEntryResult>().HasNoKey().ToView(null);
            // When the raw SQL is a stored procedure call, EF Core cannot compose further SQL
            // around it. Adding Where, OrderBy or similar operators before materializing makes the
            // query fail; call ToList or AsEnumerable first and filter in memory.
            modelBuilder.Entity<FetchHotelMasterGridResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<FetchHotelRoomContractGridResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<FetchHotelRoomGridResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<FetchHotelRoomPricingGridResult>().HasNoKey().ToView(null);
            // Property types on the result classes are checked when the model is built. A property
            // type that the database provider cannot map, and that is not marked [NotMapped],
            // fails model building for the whole context, not just for this class.
            modelBuilder.Entity<FetchSAPTravelRequestGridResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<GetApplytoListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<GetCoporateListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<GetFilteredAirlineRulesResult>().HasNoKey().ToView(null);
            // Each of the RPT_, Rpt_ and Rpt names below is its own CLR type. C# names are
            // case-sensitive, so RPT_ and Rpt_ prefixes give distinct entity types even where the
            // rest of the name looked alike.
            modelBuilder.Entity<RPT_AccountsReportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_AccountsReport_Association_FlightResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_AccountsReport_Association_HotelResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_AccountsReport_Association_InsuranceResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_AccountsReport_Association_MeetGreetResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_AccountsReport_QCdetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_ActivityBookingDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_ActivityBookingSummaryByServiceResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_ActivityFareAndPassengerSummaryResult>().HasNoKey().ToView(null);
            // Keyless result types are configured the same way whatever the shape of the SQL
            // behind them. A result set that is aggregated or summed needs no extra configuration
            // here, only matching column names and types on the class.
            modelBuilder.Entity<RPT_AirVolume_ByAdvancePurchaseDaysResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_AirVolume_BySegmentResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Rpt_AirVolumebyCarrierResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Rpt_AirVolumebyClassResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Rpt_AirVolumebyCustomerResult>().HasNoKey().ToView(null);
            // A column in the result set that has no matching property is ignored when
            // materializing. Extra columns returned by the SQL do not cause an error, unlike a
            // missing column that a property needs.
            modelBuilder.Entity<RPT_Corporate_BreakDownResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_CorporateSubAgencyResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_CustomerWiseResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_Dept_BreakDownResult>().HasNoKey().ToView(null);
            // Because ToView(null) gives these types no table mapping, migrations leave them out.
            // Changing a result class's properties therefore produces no schema change and needs
            // no migration.
            modelBuilder.Entity<RPT_FailedDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_GetVisaReportByStatusResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_HotelSummary_By_City_PropertyResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_Quotation_SaleResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_ReSaleHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_ServiceWiseResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_ServiceWiseMonthlySummary_BreakDownResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TACResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_Traveller_BreakDownResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelMgt_Hotel_SummaryResult>().HasNoKey().ToView(null);
            // The TravelRequest types below are separate classes even where their names differ by
            // one word. Each needs its own line, because configuring one entity type never
            // configures another.
            modelBuilder.Entity<RPT_TravelRequest_Corporate_BreakDownResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_Corporate_DetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_Corporate_SummaryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_CorporateBookingReason_BreakDownResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_CorporateBookingReason_SummaryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_CorporateDepartment_BreakDownResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_CorporateDepartment_SummaryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_CorporateTraveller_BreakDownResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_CorporateTraveller_SummaryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_CorporateTripType_BreakDownResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TravelRequest_CorporateTripType_SummaryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RPT_TripType_BreakDownResult>().HasNoKey().ToView(null);
            // Decimal, date and string properties on these classes take their store types from
            // conventions. Nothing on these lines sets precision or length, so the values read
            // keep whatever the SQL returns, within the CLR property type.
            modelBuilder.Entity<RPT_UserGroupResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RptQuatationDetailReportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RptQuatationSummarybyCustomerResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<RptQuatationSummarybyUserResult>().HasNoKey().ToView(null);
            // Names starting with sp_, Sp_, SP_, spX and SpX are all distinct types as written.
            // The prefix affects neither keyless configuration nor how the rows are read.
            modelBuilder.Entity<sp_ApproveTRResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_ApproveTREmailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_AuditLogResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_B2B_GetManualTemplateResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_CBRQuotationCountingByDepartmentResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_CBRQuotationCountingByMonthResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_CBRQuotationCountingByStatusResult>().HasNoKey().ToView(null);
            // Keyless registration says nothing about what the SQL that returns this type does.
            // Any writes or locking happen only inside the SQL text the caller passes, not through
            // EF change tracking.
            modelBuilder.Entity<sp_CheckA2AFlightAvailabilityAndLockResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_Customer_UsageResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_DateWise_RoomPriceResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_DealsResult>().HasNoKey().ToView(null);
            // Any number of result classes can be configured here. Each one adds work to the
            // single model build of this context type, which happens once on first use and is then
            // cached.
            modelBuilder.Entity<SP_DownloadVisaBookingResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_FeaturedCategoryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_FeaturedDestinationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_FetchCouponCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_FetchManualbookingHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_FetchManualBookingRoomDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SP_FetchPendingVisaResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_FetchResellHotelResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_FetchSupplierListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_FetchVisaDocumentTypeListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SP_FetchVisaServiceFeeGridDataResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_FlightDealsResult>().HasNoKey().ToView(null);
            // Registration is by CLR type, not by any database name. Two result classes with the
            // same properties but different names become two independent entity types.
            modelBuilder.Entity<sp_GetActivityReportedStatusRecordResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetA2ABookingDetailsFromTemplateIDResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetA2ABookingPaxDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetA2AOriginsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetAirResult_From_Manual_TemplateResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetAll_ManualHotel_Room_RecordResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetAllManualHotelRecordResult>().HasNoKey().ToView(null);
            // A Usp_ type registered among the sp_ types is configured no differently from its
            // neighbours. Moving a line within this method changes nothing, since no line depends
            // on another.
            modelBuilder.Entity<Usp_GetVisaDocumentReportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetAllPackageServiceOption_RecordResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_getAttributeValueResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetAvailablePackageServiceResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetAvailablePackageServiceOptionResult>().HasNoKey().ToView(null);
            // Result types that several SQL statements share can be registered once and reused.
            // Every statement that fills the type must return all the columns its mapped
            // properties need.
            modelBuilder.Entity<Sp_GetCBRReportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetCurrencyListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetCustomerLimitExceededResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetDestinationPackagesByCategoryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetLpoNoResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetManualSearchDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetManualTemplateResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetPackagesByCategoryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetQuotationNoResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetResellFlightDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_GetSupplierListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetVisaTypeDetailsResult>().HasNoKey().ToView(null);
            // A statement that returns no result set at all, such as one that only inserts, cannot
            // be read through a keyless type. Reading it as this type expects at least the columns
            // the class maps.
            modelBuilder.Entity<sp_insertTPResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_PackageCategoryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_PackageDestinationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_PaymetRequestGridResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SP_QuotationCBRFooterDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_QuotationDocResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SP_QuoteHistoryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetVisaDocumentListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_Room_MaxAdultChildResult>().HasNoKey().ToView(null);
            // Raw SQL built with FromSqlInterpolated turns interpolated values into parameters.
            // FromSqlRaw with concatenated strings does not, so values passed to these queries
            // should go through parameters.
            modelBuilder.Entity<sp_SearchA2AFlightResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_SearchCouponCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SP_SearchDynamicPackageResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_SearchVisitorResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_GetAllServiceFeeReportForVisaResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_SelectCityDetailsResult>().HasNoKey().ToView(null);
            // Types whose names differ only by a suffix such as _V1 are separate entity types.
            // Each has to match the columns of the SQL that fills it.
            modelBuilder.Entity<Sp_Supplier_PobedaResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_Supplier_Pobeda_V1Result>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_Supplier_UsageResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_SupplierCityMappingResult>().HasNoKey().ToView(null);
            // A type with an _old suffix is still part of the model while this line stays.
            // Deleting the line and the class together keeps the model and the code in step.
            modelBuilder.Entity<sp_SupplierCityMapping_oldResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SP_SupplierWiseLocationDetailResult>().HasNoKey().ToView(null);
            // Like every other line, this registration only shapes reads. It gives EF no knowledge
            // of the database objects that the SQL behind it may touch.
            modelBuilder.Entity<sp_Trigger_And_UserDefineTypes_CyraliaResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_TwoFactorDisableByCorporateIdResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_TwoFactorDisableBySubAgencyIdResult>().HasNoKey().ToView(null);
            // Reading this type through FromSql runs the SQL once per enumeration. Enumerating the
            // same IQueryable twice executes the statement twice, which matters when the SQL
            // changes data.
            modelBuilder.Entity<Sp_User_DeleteUsersResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Sp_UserProfileGridResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SP_VisaBotGetVisaBookingResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_VisitorAnalysisResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<sp_WS_Usage_HistoryResult>().HasNoKey().ToView(null);
            // A keyless type can appear in more than one query in the same context without
            // conflict, since no tracked instance is ever shared between queries.
            modelBuilder.Entity<spAutoApprovalProcessResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spBookingsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spBookPaxDeatilsExportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spCheckEmailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spCheckHelpDeskLoginDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spConfigSettingExportResult>().HasNoKey().ToView(null);
            // Count-style results need a class property for each returned column, including the
            // count. A count column named differently from the property is not read unless
            // [Column] maps it.
            modelBuilder.Entity<spDashboardTripcountResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spDashbookingbychanelResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spDashbookingbyserviceResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spDashbookingbysupplierResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spDashquotebyserviceResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spDashquotecountResult>().HasNoKey().ToView(null);
            // A single-row lookup read through a keyless type still comes back as a sequence.
            // FirstOrDefault after materializing gives null when the SQL returns no rows.
            modelBuilder.Entity<spFindSessionIDResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetAgencyActiveSinceDateResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetAgencyPCCResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SpGetAIG_PriceDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetAirserviceRuleDataGridResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetAllDateByCms_Package_InOutMasterResult>().HasNoKey().ToView(null);
            // Entity types are keyed by CLR type, so this registration is separate from
            // spGetBookingsResult's neighbours and from any class without the get prefix.
            modelBuilder.Entity<spGetBookingsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SpGetIxdalinTakaful_PriceDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetConfigResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetCRRequestTAMResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetCurrencyRateByIdResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetCustomerStatementResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetCustomerStatement_ExportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SpGetEBoosInvoicedResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetFavouriteSearchResultResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetFavouriteTripDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetGrandTotalByQuotationIdResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetHelpURLResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetINS_MNG_ServiceRuleResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetInterConnectingSearchDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetMarketAdminDataResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetOldBookingsFromPaxDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetQuotationBookingDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetQuoteResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetReasonforBookingResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetRegisteredCompaniesResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetRegisteredUsersResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetSearchByServiceResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetServicesResult>().HasNoKey().ToView(null);
            // Results with many columns are configured the same way as small ones. The cost is
            // only at materialization, where each mapped property reads its column by name.
            modelBuilder.Entity<spGetSuperPNRAllBookingResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetUserbyEmailandGroupTypeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SpGetWebServiceSupplierWiseLocationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetWebServiceUsageResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spGetWSUsageResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spLocaleStringResourceExportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spManualTemplateDetailsExportResult>().HasNoKey().ToView(null);
            // spquotationallResult and spquotationall_CBRResult are two independent entity types.
            // A change to one class's properties does not affect how the other is read.
            modelBuilder.Entity<spquotationallResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spquotationall_CBRResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spSetIsFinalDestinationinBookingSegmentResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spSuperPNRWiseBookingDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spUserCorporateExportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spVisaDocumentExportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<spVisaGetBookingsResult>().HasNoKey().ToView(null);
            // The Usp_ and usp_ prefixes below also name distinct types through case sensitivity.
            // Each line stands alone.
            modelBuilder.Entity<Usp_Activities_SearchLocationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Air_CheckSearchRulesResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Air_FlightDeals_SearchLocationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Air_Line_ListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Air_ListPaxWithPNRResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Air_SearchLocationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Air_SearchLocation_ForHotelResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Airline_SupplierLocationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_ApprovedOrderListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_ApprovedOrderList_NewResult>().HasNoKey().ToView(null);
            // Number-generating SQL read through a keyless type returns the number as a row.
            // Running the query again runs the SQL again, so each read is a new call to the
            // database.
            modelBuilder.Entity<Usp_AutoGeneratedNextOrderNoResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_B2CTripHistoryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_CityCode_SupplierLocationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_CityName_SupplierLocationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_CrossSale_CountryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<USP_FatchQutationMasterGridDataResult>().HasNoKey().ToView(null);
            // Every country-code lookup type in this run is registered separately, even though
            // each has the same configuration. Sharing one class would need the same columns from
            // each statement.
            modelBuilder.Entity<usp_Fetch_24x7_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Booking_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_DidaTravel_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_DWT_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Expedia_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_GTA_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_HooJooZat_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Hotelaat_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_IataByCityNameResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Irix_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_IrixHotel_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Multireisen_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_RatesPro_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Fly4AllHotel_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Restel_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_RezLive_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Sabre_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_STPHotel_CityCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_TBO_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_TeamAmerica_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_TeamAmerica_StaticDataResult>().HasNoKey().ToView(null);
            // A type with one or two columns is configured the same as a wide one. With a single
            // column, the property name still has to match that column's name.
            modelBuilder.Entity<usp_Fetch_TrustYou_HotelIdResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_Fetch_Yalago_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchAlmosafer_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchAlmosaferHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchApplicableVisaRatesResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchBondai_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchDidaTravelHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchDOTWCountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchExpediaHotelCodeResult>().HasNoKey().ToView(null);
            // Lookups by id return a sequence like every other keyless read. A missing id gives
            // zero rows, not an exception.
            modelBuilder.Entity<usp_FetchGiataHotelByGiataHotelIdResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelAllCountryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchHotelBedsHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelCityResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelCityByCountryIdResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetch24x7HotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchAllSupplierCityBySupplierAndCountryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_FetchDynamicUDIDMasterListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelCityByCountryNameResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchGRN_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchGRNHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelCityByIdResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelCodesResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelCountryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelRack_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchHotelRackHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchITripHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_FetchOrderNumberResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchRateHawkHotelCodeResult>().HasNoKey().ToView(null);
            // usp_fetchRateHawkHotelDetailsResult is registered here and again further down. The
            // second call gets the same entity type back and applies the same settings, so the
            // model holds it once.
            modelBuilder.Entity<usp_fetchRateHawkHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchRestelHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelNameResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchLemonde_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchLemondeHotelDetailsResult>().HasNoKey().ToView(null);
            // Repeats the registration of usp_fetchRateHawkHotelDetailsResult made earlier.
            // Calling Entity<T>() for a type already in the model returns its existing builder, so
            // HasNoKey() and ToView(null) leave it unchanged.
            modelBuilder.Entity<usp_fetchRateHawkHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchHotelCityDataBySupplierResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchHotelRackHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchIbyta_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchIbytaHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchSbravetec_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchRateTiger_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchRateTigerHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchSbravetecHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchTBOV2HotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchTravelPortHotelDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchTravelGateXHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchTripathon_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_FetchVisaRateMasterListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchTripathonHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchWithinEarth_CountryCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchWithinEarthHotelCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchWithinEarthHotelDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchSbraveTecHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchWTSCountryCodeResult>().HasNoKey().ToView(null);
            // VCC, CR and similar request listings below are each a distinct result class. Their
            // lines can be reordered or grouped without any change in behaviour.
            modelBuilder.Entity<Usp_GetAllVCCRequestsResult>().HasNoKey().ToView(null);
            // The two generator types here are configured like lookups. Any sequence or numbering
            // logic lives entirely in the SQL the caller runs.
            modelBuilder.Entity<Usp_GenerateNextLOPNOResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GenerateNextMasterPNRNoResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetActiveCouponCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetAllCRRequestsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetAppliedAirserviceRuleResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetAppliedDealcodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetAppliedMultiCredentialsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetAppliedPackageserviceRuleResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_FetchUnMappedCityBySupplierAndCountryResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetAppliedPreferedRuleResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetAppliedVisaDynamicCountryRuleResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetAppliedVisaserviceRuleResult>().HasNoKey().ToView(null);
            // The approval-rule types differ by suffix (hotel, ins, List, mng) and are separate
            // entity types. Each must match the columns of the statement that fills it.
            modelBuilder.Entity<Usp_getApprovalruleResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_getApprovalrulehotelResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_getApprovalruleinsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_getApprovalruleListResult>().HasNoKey().ToView(null);
            // Usp_GetCompanyNameResult first appears here and again a few lines below. The repeat
            // applies the same keyless, unmapped settings to the same entity type.
            modelBuilder.Entity<Usp_GetCompanyNameResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_getApprovalruleListhotelResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_getApprovalrulemngResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetBookingDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetBookingDetails_NewResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetBrokenTransactionResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_GetCityCountryIdResult>().HasNoKey().ToView(null);
            // Same type as the earlier Usp_GetCompanyNameResult line. Entity<T>() returns the
            // existing builder, so this call adds nothing to the model.
            modelBuilder.Entity<Usp_GetCompanyNameResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_GetCountryCityZoneId_ByAirportCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_GetCrossSaleListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetFailTransactionResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_fetchTripathonHotelDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_GetFamilyMemberResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_GetHotelCityCountryCodeResult>().HasNoKey().ToView(null);
            // USP_GetPendingPaymentTransactionResult is distinct from any Usp_ or usp_ type by
            // case. It is configured as keyless and unmapped like the rest.
            modelBuilder.Entity<USP_GetPendingPaymentTransactionResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_GetProfileSyncUserDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetTopDestination_ListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_GetTravelPolicyCheckList_ByCorporateResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetVisaDetailsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GiataHotelByCityIdResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_GetHotelFreecancellationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Hotel_CheckSearchRulesResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Hotel_SearchLocationResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Hotel_SearchLocation_FromIataCodeResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Hotel_SearchLocation_ListResult>().HasNoKey().ToView(null);
            // A yes/no check read through a keyless type gives a list of rows. The caller must
            // decide what an empty list means, since no row comes back as an empty sequence.
            modelBuilder.Entity<Usp_IsIpAddress_BlockedResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_IsIpAddress_Blocked_ByUserResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_LocationList_MessageDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_ManageDestination_CityResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_AlmenixRouteSupplierLocationResult>().HasNoKey().ToView(null);
            // Scheduled or summary data read this way is never cached by EF between queries. Each
            // query returns fresh rows from the SQL it runs.
            modelBuilder.Entity<Usp_Schedule_Daily_BookingsResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<USP_SetTravelFusionLocationDetailResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Summary_ReportResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Tour_SearchPackageResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_Travellers_ListResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_UpdateExpediaHotelCodeIsActiveResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<Usp_WS_Usage_Summary_ReportResult>().HasNoKey().ToView(null);
            // UspGetBalanceResult carries no Usp_ underscore and is its own type. Numeric columns
            // map to its property types by convention, with NULLs only allowed where a property is
            // nullable.
            modelBuilder.Entity<UspGetBalanceResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<SP_GetBookingIdNoTicketResult>().HasNoKey().ToView(null);
            modelBuilder.Entity<usp_GetOptionalFlightFieldsResult>().HasNoKey().ToView(null);
            // Last registration; nothing follows that depends on it. New result classes can be
            // added on any line of this method, since order has no effect.
            modelBuilder.Entity<USP_GetVisaOverstayReminderResult>().HasNoKey().ToView(null);
        }
    }
}
