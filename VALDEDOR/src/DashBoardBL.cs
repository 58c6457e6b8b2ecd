/*
 * Builds the dashboard data for the signed-in user and supplies helper lists for dashboard
 * widgets. Both dashboard fetch methods read the user's UserGroup from session JSON, and the group
 * type and flags decide which parts of a DashboadModel are filled from other business classes:
 * announcements, bookings, quotations, CBR counts, price alerts, credit requests, calls and
 * transactions. FetchDataDashBoard2 also reads CorporateId from the session, and it calls
 * FetchTransectionDetail_ForDashboardNew for the transaction list. The remaining methods query
 * transactions, SAP travel requests and deals directly through STPEntities. The session must
 * already hold UserGroup before either dashboard method runs, because both dereference it without
 * a null check.
 */
using Microsoft.AspNetCore.Http;
using VALDEDOR.ApproveOrder;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;

namespace VALDEDOR
{
    /// <summary>
    /// Stateless helpers; every method takes its inputs as parameters or reads them from the
    /// current HTTP session.
    /// </summary>
    public static class DashBoardBL
    {
        /// <summary>
        /// Fills the lighter dashboard with announcements for every user, and with the user's
        /// bookings grouped by service for every group except TAA.
        /// </summary>
        public static DashboadModel FetchData(vw_Users objVw_User)
        {
            try
            {
                var objUsersGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                var langId = CommonBL.GetLanguageId();
                DashboadModel objDashboadModel = new DashboadModel();
                objDashboadModel.lstAnnouncement = VALDEDOR.AnnouncementBL.Fetch_Current_Annoucement_ForDashboard(objVw_User.UserId);
                if (objUsersGroup.GroupType != En_UserType.TAA.ToString())//For admin page there is no info related to services
                {
                    // ToList materializes the booking query here, so the model holds a list rather
                    // than a deferred sequence.
                    objDashboadModel.lstBookingMasterDetails = BookingDetailsBL.FetchBookingByServices(objVw_User.UserId).ToList();
                }
                return objDashboadModel;
            }
            catch (Exception ex)
            {
                // Logs with context and rethrows with a bare throw so callers still see the
                // original stack trace.
                Log.Error("Error in FetchData DashboadBL", ex);
                throw;
            }

        }

        /// <summary>
        /// Fills the full dashboard, building it in three independent sections: quotations if the
        /// group has QuoteReport, the CBR section if the CBR feature flag returns 1, and service
        /// data for every group except TAA.
        /// </summary>
        public static DashboadModel FetchDataDashBoard2(vw_Users objVw_User)
        {
            try
            {
                var objUsersGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
                var langId = CommonBL.GetLanguageId();
                DashboadModel objDashboadModel = new DashboadModel();
                // QuoteReport gates the whole quotation block, so groups without it leave every
                // quotation list and count at the model's defaults.
                if (objUsersGroup.QuoteReport)
                {
                    List<int> id = new List<int>();
                    List<spquotationall_Result> quotations = new List<spquotationall_Result>();
                    quotations = VALDEDOR.Quotation.QuotationBL.FetchDetail_ForDashboard(objVw_User.UserId);
                    objDashboadModel.lstQuotations = quotations;
                    // TotalQuotations counts every quotation returned, in any language, while the
                    // next two lines keep only rows in the current language.
                    objDashboadModel.TotalQuotations = quotations.Count();
                    // Example: 5 quotations, 2 Confirmed in the current language and 1 Confirmed
                    // in another language, give TotalQuotations 5 and ConfirmedQuotations 2.
                    objDashboadModel.ConfirmedQuotations = quotations.Where(c => c.QuotationStatusValue == En_QuotationStatus.Confirmed.ToString() && c.CorporateLangId == langId).ToList().Count;
                    objDashboadModel.lstFollowUpQuotations = quotations.Where(c => c.QuotationStatusValue == En_QuotationStatus.FollowUp.ToString() && c.CorporateLangId == langId).ToList();
                    // The ids come from all quotations, not only those in the current language, so
                    // the detail list covers the full set.
                    id = quotations.Select(c => c.QutationId).ToList();
                    objDashboadModel.lstQuotationDetails = VALDEDOR.Quotation.QuotationBL.FetchDetailsByIds(id);
                    // The trip and hotel count is written here, and it is written again further
                    // down for every group except TAA.
                    objDashboadModel.lstDashboardTripcount = VALDEDOR.Quotation.QuotationBL.FetchDashboardTripHotelCount(objVw_User.UserId);
                }
                objDashboadModel.lstAnnouncement = VALDEDOR.AnnouncementBL.Fetch_Current_Annoucement_ForDashboard(objVw_User.UserId);
                if (CommonBL.IsQuotationwithCBRIsActive() == 1)
                {
                    // The flag starts as true and is only narrowed below, either by the corporate
                    // check for TAC and TAM or by the final else for other groups.
                    objDashboadModel.IsShowCBRDashboard = true;
                    if (objUsersGroup.GroupType == En_UserType.CRC.ToString() || objUsersGroup.GroupType == En_UserType.CRT.ToString() || objUsersGroup.GroupType == En_UserType.TAC.ToString() || objUsersGroup.GroupType == En_UserType.TAM.ToString())
                    {
                        int corporateId = 0;
                        // Without a CorporateId in the session, corporateId stays 0 and is still
                        // passed to the CBR queries; a non-numeric session value makes
                        // Convert.ToInt32 throw, which the catch logs and rethrows.
                        if (HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) != null)
                        {
                            corporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
                        }
                        if (objUsersGroup.GroupType == En_UserType.TAC.ToString() || objUsersGroup.GroupType == En_UserType.TAM.ToString())
                        {
                            // TAC and TAM see the CBR dashboard only when the session's corporate
                            // matches the user's own corporate; the CBR lists below are still
                            // loaded either way.
                            if (corporateId == objVw_User.CorporateId)
                            {
                                objDashboadModel.IsShowCBRDashboard = true;
                            }
                            else
                            {
                                objDashboadModel.IsShowCBRDashboard = false;
                            }
                        }

                        List<spquotationall_CBR_Result> quotations = new List<spquotationall_CBR_Result>();

                        quotations = VALDEDOR.Quotation.QuotationBL.FetchDetail_ForDashboard_CBR(objVw_User.UserId,
    corporateId);

                        objDashboadModel.lstQuotations_CBR = quotations;
                        objDashboadModel.lstMonthWiseCBRQuotationCounting = VALDEDOR.Quotation.QuotationBL.Fetch_CBRQuotationCounting(objVw_User.UserId, corporateId);
                        if (objVw_User.Department.ToString() != null)
                        {
                            // Only a Department value of 0 gets the department-wise breakdown; any
                            // other value hides it.
                            if (objVw_User.Department == 0)
                            {
                                objDashboadModel.lstDepartmentWiseCBRQuotationCounting = VALDEDOR.Quotation.QuotationBL.Fetch_CBRQuotationDepartmentCounting(objVw_User.UserId, corporateId);
                                objDashboadModel.IsShowCBRDepartmentCounting = true;
                            }
                            else
                            {
                                objDashboadModel.IsShowCBRDepartmentCounting = false;
                            }
                        }
                        else
                        {
                            objDashboadModel.IsShowCBRDepartmentCounting = false;
                        }
                        objDashboadModel.lstStatusWiseCBRQuotationCounting = VALDEDOR.Quotation.QuotationBL.Fetch_CBRQuotationStatusCounting(objVw_User.UserId, corporateId);
                    }
                    else
                    {
                        objDashboadModel.IsShowCBRDashboard = false;
                    }
                }

                // This block runs after the quotation block and overwrites lstDashboardTripcount
                // for non-TAA users with the same call's result.
                if (objUsersGroup.GroupType != En_UserType.TAA.ToString())//For admin page there is no info related to services
                {
                    //user manager and super admin are considere as same group here...
                    if (objUsersGroup.GroupType == En_UserType.TAM.ToString() || objUsersGroup.GroupType == En_UserType.SA.ToString())
                    {
                        // Per the comment above, TAM and SA are treated alike here: both get the
                        // price alert list.
                        objDashboadModel.PriceAlertMaster = VALDEDOR.PriceAlert.PriceAlertBL.fetchlstpricealert();
                    }
                    if (objUsersGroup.GroupType == En_UserType.TAC.ToString() || objUsersGroup.GroupType == En_UserType.TAM.ToString())
                    {
                        objDashboadModel.lstCreditRequest = VALDEDOR.CRVoucher.CRVoucherBL.FetchCreditRequest_ForDashboard(objVw_User.UserId);
                    }
                    objDashboadModel.lstBookingMasterDetails = BookingDetailsBL.FetchBookingByServices(objVw_User.UserId).ToList();
                    objDashboadModel.lstLatestCalls = CallDetailBL.FetchCallDetail_ForDashboard(objVw_User.UserId);
                    // Uses this class's own transaction helper, so CRT users get up to 20 rows
                    // here and other groups up to 10.
                    objDashboadModel.lstTransectionDetail = FetchTransectionDetail_ForDashboardNew(objVw_User.UserId);
                    objDashboadModel.lstDashboardTripcount = VALDEDOR.Quotation.QuotationBL.FetchDashboardTripHotelCount(objVw_User.UserId);
                }
                return objDashboadModel;
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchData DashboadBL", ex);
                throw;
            }

        }

        /// <summary>
        /// Runs the approve-order search for one user and trims the result for the dashboard,
        /// splitting it into own and other trips for CRT users.
        /// </summary>
        public static List<Usp_ApprovedOrderList_New_Result> FetchTransectionDetail_ForDashboardNew(int UserId)
        {
            using (STPEntities stp = new STPEntities())
            {
                // Every criterion except UserId is set to zero, null or default(DateTime), so the
                // user id is the only non-default value the search receives.
                OrderApprovePageViewModel SearchCriteria = new OrderApprovePageViewModel();
                SearchCriteria.UserId = UserId;
                SearchCriteria.FromDate = default(DateTime);
                SearchCriteria.ToDate = default(DateTime);
                SearchCriteria.RecordPerPage = 0;
                SearchCriteria.Corporate = null;
                SearchCriteria.TransNo = 0;
                SearchCriteria.OrderNo = 0;
                SearchCriteria.ApprovedDate = default(DateTime);
                SearchCriteria.BookingType = null;
                SearchCriteria.BookDate = default(DateTime);
                SearchCriteria.OrderedBy = null;
                SearchCriteria.ApprovedBy = null;
                SearchCriteria.Status = null;
                SearchCriteria.TravelDate = default(DateTime);
                SearchCriteria.BookingDetail = null;
                SearchCriteria.PaxDetail = null;
                SearchCriteria.Total = 0;
                SearchCriteria.DocumentNo = null;

                var values = VALDEDOR.ApproveOrder.OrderApproveSearchRequestBL.FetchOrderApproveDetailsNew(SearchCriteria);
                // Unlike the dashboard methods, this checks the session group for null; with no
                // group, the result falls to the general ten-row branch.
                var user = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());

                if (user != null && user.GroupType == En_UserType.CRT.ToString())
                {
                    // Rows whose IsMyTrip is neither 1 nor 0 match neither filter, so a CRT user
                    // never sees them.
                    var ownTrips = values.Where(x => x.IsMyTrip == 1).Take(10).ToList();
                    var otherTrips = values.Where(x => x.IsMyTrip == 0).Take(10).ToList();
                    ownTrips.AddRange(otherTrips);
                    // Own trips come first. Example: 15 own and 3 other rows give 10 own followed
                    // by 3 others, 13 rows in all; Take(20) cannot cut anything, since each part
                    // holds at most 10.
                    return ownTrips.Select(p => p).Take(20).ToList();
                }
                else
                {
                    // Keeps the first 10 rows in the order the search returned them, with no
                    // sorting of its own.
                    return values.Select(p => p).Take(10).ToList();
                }
            }
        }

        /// <summary>
        /// Same empty criteria as the method above, but it uses FetchOrderApproveDetails2 and
        /// returns the 10 rows with the highest OrderNo.
        /// </summary>
        public static List<Usp_ApprovedOrderList_Result> FetchTransectionDetail_ForDashboard(int UserId)
        {
            using (STPEntities stp = new STPEntities())
            {
                OrderApprovePageViewModel SearchCriteria = new OrderApprovePageViewModel();
                SearchCriteria.UserId = UserId;
                SearchCriteria.FromDate = default(DateTime);
                SearchCriteria.ToDate = default(DateTime);
                SearchCriteria.RecordPerPage = 0;
                SearchCriteria.Corporate = null;
                SearchCriteria.TransNo = 0;
                SearchCriteria.OrderNo = 0;
                SearchCriteria.ApprovedDate = default(DateTime);
                SearchCriteria.BookingType = null;
                SearchCriteria.BookDate = default(DateTime);
                SearchCriteria.OrderedBy = null;
                SearchCriteria.ApprovedBy = null;
                SearchCriteria.Status = null;
                SearchCriteria.TravelDate = default(DateTime);
                SearchCriteria.BookingDetail = null;
                SearchCriteria.PaxDetail = null;
                SearchCriteria.Total = 0;
                SearchCriteria.DocumentNo = null;
                var values = VALDEDOR.ApproveOrder.OrderApproveSearchRequestBL.FetchOrderApproveDetails2(SearchCriteria);
                return values.OrderByDescending(p => p.OrderNo).Take(10).ToList();

            }
        }

        /// <summary>
        /// Builds a raw SQL string over vw_TransectionDetail, and only integer ids and fixed date
        /// clauses are concatenated into it.
        /// </summary>
        public static List<vw_TransectionDetail> FetchTravelReuqestbyFiltertype(int UserId, string FilterType, int TravellerId, int BranchId, int MangerId)
        {
            using (STPEntities stp = new STPEntities())
            {
                string query = "";

                bool IsFiltered = false;
                // A traveller or manager id drops the signed-in user's restriction from the base
                // query, so the id condition added below replaces it.
                if (TravellerId > 0)
                {
                    query = "select * from vw_TransectionDetail where 1=1 ";
                }
                else if (MangerId > 0)
                {
                    query = "select * from vw_TransectionDetail where 1=1 ";
                }
                else
                {
                    query = "select * from vw_TransectionDetail where UserId=" + UserId.ToString();
                }
                // BranchId above 0 marks the request as filtered but adds no condition to the
                // query; TravellerId wins over MangerId when both are set.
                if (TravellerId > 0 || BranchId > 0 || MangerId > 0)
                {
                    IsFiltered = true;
                    if (TravellerId > 0)
                    {
                        query = query + "and UserId=" + TravellerId.ToString();
                    }
                    else if (MangerId > 0)
                    {
                        query = query + "and UserId=" + MangerId.ToString();
                    }
                }

                // Null or empty FilterType becomes " ", which is no enum name. Example: FilterType
                // "" with TravellerId 7 returns all of user 7's rows with no date limit, but with
                // every id at 0 it falls to the final empty list.
                if (!Enum.IsDefined(typeof(En_Dashboard_FilterType), !string.IsNullOrEmpty(FilterType) ? FilterType : " ") && IsFiltered)
                {
                    return stp.ExecuteStoreQuery<vw_TransectionDetail>(query).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.Today.ToString())
                {
                    // The date check uses the SQL Server clock (GETDATE), not the application
                    // server's clock, and compares the booking date to today's midnight.
                    query += "and  CAST( BookDate as DATE) = DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0)";
                    return stp.ExecuteStoreQuery<vw_TransectionDetail>(query).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.Weekly.ToString())
                {
                    // The window starts on this week's Monday: DATEDIFF(wk) counts Sunday
                    // boundaries from day 0, a Monday, and subtracting one day keeps a Sunday in
                    // the week that began six days earlier. The upper bound is tomorrow's
                    // midnight, exclusive, so today is included.
                    query += "and  CAST( BookDate as DATE) >=  DATEADD(wk,DATEDIFF(wk,0, GETDATE() -1 ),0)"
                        + "AND CAST( BookDate as DATE) < DATEADD(DAY, DATEDIFF(DAY, -1, GETDATE()), 0)";
                    return stp.ExecuteStoreQuery<vw_TransectionDetail>(query).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.Monthly.ToString())
                {
                    // Runs from the first day of the current month, with no upper bound.
                    query += " and CAST( BookDate as DATE) >= dateadd(MONTH,datediff(MONTH,0,getdate()),0)";

                    return stp.ExecuteStoreQuery<vw_TransectionDetail>(query).ToList();

                }
                else
                {
                    // Reached for an unrecognized FilterType when no id filter is set, and for any
                    // FilterType that is an enum name other than Today, Weekly or Monthly.
                    return new List<vw_TransectionDetail>();
                }

            }
        }

        /// <summary>
        /// Passes every filter straight to the FetchSAPTravelRequestGrid stored procedure; the
        /// defaults are 0, empty strings and null dates, and the procedure decides what those mean.
        /// </summary>
        public static List<FetchSAPTravelRequestGrid_Result> fetchSAPTravels_ForDashBoard(int UserID = 0,
            string Saptripid = "", string EmployeeNumber = "", string Status = "", DateTime? FromBookingDate = null, DateTime? ToBookingDate = null, DateTime? TravelFromDate = null, DateTime? TravelToDate = null
            , DateTime? TravelRequestFromDate = null, DateTime? TravelRequestToDate = null
            )
        {
            using (STPEntities stp = new STPEntities())
            {
                List<FetchSAPTravelRequestGrid_Result> _lstsap = new List<FetchSAPTravelRequestGrid_Result>();
                _lstsap = stp.FetchSAPTravelRequestGrid(UserID, Saptripid, EmployeeNumber, Status, FromBookingDate, ToBookingDate, TravelFromDate, TravelToDate, TravelRequestFromDate, TravelRequestToDate).ToList();
                return _lstsap;
            }
        }
    }

    /// <summary>
    /// Unlike DashBoardBL, this is an instance class, so callers create a DealsBL before calling
    /// it.
    /// </summary>
    public class DealsBL
    {
        public List<Sp_Deals_Result> SelectActiveDeals(int LanguageId)
        {
            try
            {
                using (STPEntities stp = new STPEntities())
                {

                    // Loads the deals for the given language from the Sp_Deals stored procedure
                    // into a list, so the loop below can change the rows in place.
                    var deals = stp.Sp_Deals(LanguageId).ToList();
                    for (int i = 0; i < deals.Count; i++)
                    {
                        // Only deals with a PriceBaseCurrency get AmountFrom replaced by
                        // getPackagePrice's result; deals without one keep their stored amount.
                        if (deals[i].PriceBaseCurrency != null)
                            deals[i].AmountFrom = ZentaVik.CommonFunctions.getPackagePrice(deals[i].PriceBaseCurrency, deals[i].AmountFrom);
                    }
                    return deals;
                }
            }
            catch (Exception ex)
            {
                // Includes the language id in the log message, then rethrows the original
                // exception unchanged.
                Log.Error($"Error in SelectActiveDeals LanguageId: {LanguageId} {nameof(DealsBL)}", ex);
                throw;
            }
        }
    }

}
