/*
 * Serves the dashboard area: full and partial views for summary tiles and grids, JSON series for
 * charts, and filtered reloads of single panels. Actions that filter by person read the signed-in
 * user from session JSON under En_Session.UserSession. The chart actions and FilteringOption let
 * query-string UserId, BranchId and ManagerId override their inputs, and they reset a requested
 * UserId that is neither the caller nor in UsersBL.FetchUsersByRole. The chart actions pick one id
 * in the order requested user, then manager, then session user, and send null when none is
 * positive. They wrap the business-layer rows in a dictionary returned as JSON. The SAP trip
 * actions page a fully fetched list ten rows at a time, newest SAPTripID first.
 */
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.CRVoucher;
using VALDEDOR.PriceAlert;
using VALDEDOR.Quotation;
using VALDEDOR.Users;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Model;
using ZendeFen.Classes;
using STPSessionHelper;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace ZendeFen.Areas.Dashboard.Controllers
{
    /// <summary>
    /// Groups the dashboard actions under the Dashboard area route. Each action gathers its inputs
    /// from session, query string or parameters on every request, and the controller keeps no
    /// fields of its own.
    /// </summary>
    [Area("Dashboard")]
    public class HomeController : BaseController
    {
        /// <summary>
        /// Builds the full dashboard page model from the session user through
        /// DashBoardBL.FetchData. LoadBasicDashboard fetches the same model but returns it as a
        /// partial view.
        /// </summary>
        public ActionResult Index()
        {
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            DashboadModel _DashboadModel = new DashboadModel();
            _DashboadModel = DashBoardBL.FetchData(user);
            return View(_DashboadModel);
        }

        #region Dashboard Grid List
        /// <summary>
        /// The two counts come from QuotationBL.FetchQuoteSummary for the resolved user and
        /// FilterType, and only the first summary row is read.
        /// </summary>
        public ActionResult TotalQuotations(List<vw_QuotationMaster> lstQuotationmaster, string FilterType)
        {
            int ddlNewAssignment = 0;
            int UserId = 0;
            vw_Users _vw_Users = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            int UserIdcurrentlog = 0;

            // Takes the first positive id in this order. If none is positive, UserIdcurrentlog
            // stays 0.
            if (ddlNewAssignment > 0)
            {
                UserIdcurrentlog = ddlNewAssignment;
            }
            else if (UserId > 0)
            {
                UserIdcurrentlog = UserId;
            }
            else if (_vw_Users.UserId > 0)
            {
                UserIdcurrentlog = _vw_Users.UserId;
            }
            List<spDashquotecount_Result> TotalQuoteSummarycount = new List<spDashquotecount_Result>();
            // The summary query is never sent 0: when there is no positive id, the user argument
            // is null.
            if (UserIdcurrentlog > 0)
            {
                TotalQuoteSummarycount = QuotationBL.FetchQuoteSummary(UserIdcurrentlog, FilterType);
            }
            else
            {
                TotalQuoteSummarycount = QuotationBL.FetchQuoteSummary(null, FilterType);
            }

            // FirstOrDefault yields null when the summary list is empty, and ?? turns that into 0,
            // so the view always gets a number. For example, an empty result shows a total of 0
            // and a confirmed count of 0.
            ViewBag.TotalQuotations = TotalQuoteSummarycount.Select(c => c.totalquote).FirstOrDefault() ?? 0;
            ViewBag.ConfirmedQuotations = TotalQuoteSummarycount.Select(c => c.Confirmedquote).FirstOrDefault() ?? 0;
            return View("_TotalQuotations");
        }

        /// <summary>
        /// Resolves the id the same way as TotalQuotations. The counts come from the first row of
        /// FetchDashboardTripHotelCount: trips with a hotel and trips without one.
        /// </summary>
        public ActionResult TotalTripHotelCount(List<spDashboardTripcount_Result> lstTripcount, string FilterType)
        {
            int ddlNewAssignment = 0;
            int UserId = 0;
            vw_Users _vw_Users = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            int UserIdcurrentlog = 0;

            if (ddlNewAssignment > 0)
            {
                UserIdcurrentlog = ddlNewAssignment;
            }
            else if (UserId > 0)
            {
                UserIdcurrentlog = UserId;
            }
            else if (_vw_Users.UserId > 0)
            {
                UserIdcurrentlog = _vw_Users.UserId;
            }
            // As with the quotation summary, a zero id is sent as null rather than 0.
            List<spDashboardTripcount_Result> lsttripG = new List<spDashboardTripcount_Result>();
            if (UserIdcurrentlog > 0)
            {
                lsttripG = QuotationBL.FetchDashboardTripHotelCount(UserIdcurrentlog, FilterType);
            }
            else
            {
                lsttripG = QuotationBL.FetchDashboardTripHotelCount(null, FilterType);
            }

            // An empty result shows 0 for both counts rather than null.
            ViewBag.WithHotelCount = lsttripG.Select(c => c.withhotelcount).FirstOrDefault() ?? 0;
            ViewBag.WithoutHotelCount = lsttripG.Select(c => c.withouthotelcount).FirstOrDefault() ?? 0;
            return View("_TotalHotelBookingCount");
        }

        /// <summary>
        /// Shows a booking count handed in by the caller. When called without one, the tile shows
        /// 0.
        /// </summary>
        public ActionResult TotalBookings(int BookingCounts = 0)
        {
            ViewBag.BookingCounts = BookingCounts;
            return View("_TotalBookings");
        }

        /// <summary>
        /// Renders the follow-up grid from the list the caller supplies. FilteringOption feeds this
        /// same view a list of PO-status quotations.
        /// </summary>
        public ActionResult QuotationFollowup(List<spquotationall_Result> lstFollowUpQuotations)
        {
            return View("_QuotationFollowup", lstFollowUpQuotations);
        }

        /// <summary>
        /// Renders the price alerts the caller supplies; nothing is fetched here.
        /// </summary>
        public ActionResult PriceAlertOnDashboad(List<PriceAlertMaster> priceAlertMasters)
        {
            return View("_PriceAlertOnDashboad", priceAlertMasters);
        }

        /// <summary>
        /// Fetches every price-by-date row, then narrows the list in memory: by alert id when it is
        /// positive, and by exact departure date when one is given. For example, PriceAlertID 0
        /// with a date keeps all alerts on that date.
        /// </summary>
        public ActionResult filterPriceByDate(int PriceAlertID, string DeptDate)
        {
            List<PricebyDate> _lstpricebyDate = PriceAlertBL.FetchListPricebyDate();
            if (PriceAlertID > 0)
            {
                _lstpricebyDate = _lstpricebyDate.Where(p => p.PricieAlertId == PriceAlertID).ToList();
            }
            if (!string.IsNullOrEmpty(DeptDate))
            {
                // Convert.ToDateTime parses with the current culture and runs once per row inside
                // the lambda, so an unparseable date throws as soon as the first row is checked.
                // The comparison is exact, so the stored time of day must match as well.
                _lstpricebyDate = _lstpricebyDate.Where(p => p.DeptDate == Convert.ToDateTime(DeptDate)).ToList();
            }
            // Hands off to PriceByDate, so a filtered list goes to the same _PriceByDate partial
            // as an unfiltered one.
            return PriceByDate(_lstpricebyDate);
        }
        public ActionResult PriceByDate(List<PricebyDate> lstpricebyDate)
        {
            return View("_PriceByDate", lstpricebyDate);
        }

        /// <summary>
        /// The four CBR actions from here on only render lists the caller supplies: the quotation
        /// grid, then its counts by month, by department and by status.
        /// </summary>
        public ActionResult CBRTripQuotation(List<spquotationall_CBR_Result> lstQuotations_CBR)
        {
            return View("_CBR_TripQuotation", lstQuotations_CBR);
        }

        public ActionResult CBRTripQuotationTotalBookingsCount(List<sp_CBRQuotationCountingByMonth_Result> lstMonthWiseCBRQuotationCounting)
        {
            return View("_CBR_TripQuotationCounting", lstMonthWiseCBRQuotationCounting);
        }

        public ActionResult CBRTripQuotationDepartmentBookingsCount(List<sp_CBRQuotationCountingByDepartment_Result> lstDepartmentWiseCBRQuotationCounting)
        {
            return View("_CBR_TripQuotationDepartmentCounting", lstDepartmentWiseCBRQuotationCounting);
        }

        public ActionResult CBRTripQuotationStatusBookingsCount(List<sp_CBRQuotationCountingByStatus_Result> lstStatusWiseCBRQuotationCounting)
        {
            return View("_CBR_TripQuotationStatusCounting", lstStatusWiseCBRQuotationCounting);
        }

        /// <summary>
        /// TempData.Keep marks the TravelRequestType entry to survive past this request, so a later
        /// request can still read it.
        /// </summary>
        public ActionResult TravelRequest(List<Usp_ApprovedOrderList_New_Result> lstTransectionDetail)
        {
            TempData.Keep("TravelRequestType");
            return View("_TravelRequestNew", lstTransectionDetail);
        }

        /// <summary>
        /// Loads the first page of SAP trips for the dashboard tile. An optional SAPTokenID is
        /// first resolved to a trip number. That number narrows the fetch and is echoed in
        /// ViewBag.SAPTokenID. The fetched rows are then filtered on the token, sorted by SAPTripID
        /// descending and cut to ten.
        /// </summary>
        public ActionResult SAPTravelRequest(string SAPTokenID = "")
        {
            int currentPage = 1;
            int pageSize = 10;
            // Keeps the TempData entry under this exact key, space included, for a later request.
            TempData.Keep("SAP TravelRequest");

            string trno = string.Empty;
            if (!string.IsNullOrEmpty(SAPTokenID))
            {
                trno = SAPTravelRequestBL.FetchSAPtripidbySAPTokenID(SAPTokenID);
            }
            // With no token, trno stays empty and the fetch receives an empty trip number.
            ViewBag.SAPTokenID = trno;

            // The fetch starts from the current time. FetchSAPTripList uses the same default when
            // no FromDate is sent.
            DateTime FromDate = System.DateTime.Now;

            TalviNex.Model.SAPTravelRequestModel _SAPTravelRequestModel = new TalviNex.Model.SAPTravelRequestModel();
            _SAPTravelRequestModel.fetchSAPTravelRequestList = new List<FetchSAPTravelRequestGrid_Result>();
            List<FetchSAPTravelRequestGrid_Result> lstFetchSAPTravelRequestGrid_Results = new List<FetchSAPTravelRequestGrid_Result>();
            UserGroup _UserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            // Clears the saved SAPTravelSearch session entry every time this first page loads.
            HttpContext.Session.Remove(En_Session.SAPTravelSearch.ToString());
            // With no session user the list stays empty, which gives an empty page and PageCount
            // 0.
            if (user != null)
            {
                // Users whose group type is CRC fetch with user id 0, and all others fetch with
                // their own id. _UserGroup is read only after user is known to be non-null.
                if (_UserGroup.GroupType == "CRC")
                {

                    lstFetchSAPTravelRequestGrid_Results = DashBoardBL.fetchSAPTravels_ForDashBoard(0, trno, string.Empty, string.Empty, null, null, FromDate);

                }
                else
                {
                    lstFetchSAPTravelRequestGrid_Results = DashBoardBL.fetchSAPTravels_ForDashBoard(user.UserId, trno, string.Empty, string.Empty, null, null, FromDate);
                }
            }

            if (!string.IsNullOrEmpty(SAPTokenID))
            {
                // Keeps only the rows whose SAPTokenID equals the token. Page 1 then skips 0 rows
                // and takes 10.
                _SAPTravelRequestModel.fetchSAPTravelRequestList = lstFetchSAPTravelRequestGrid_Results.Where(SAPTr => SAPTr.SAPTokenID.Equals(SAPTokenID)).OrderByDescending(c => c.SAPTripID).Skip((currentPage - 1) * pageSize).Take(pageSize).ToList();
            }
            else
            {
                _SAPTravelRequestModel.fetchSAPTravelRequestList = lstFetchSAPTravelRequestGrid_Results.Select(SAPTr => SAPTr).OrderByDescending(c => c.SAPTripID).Skip((currentPage - 1) * pageSize).Take(pageSize).ToList();
            }

            // PageCount is the size of the whole fetched list divided by pageSize and rounded up.
            // Decimal division keeps the fraction: 23 rows give 2.3, so 3 pages, where integer
            // division would give 2. Exactly 20 rows give 2 pages.
            Decimal decListCount = ((((Decimal)lstFetchSAPTravelRequestGrid_Results.Count()) / (Convert.ToDecimal(pageSize))));
            _SAPTravelRequestModel.PageCount = (int)Math.Ceiling(decListCount);
            _SAPTravelRequestModel.CurrentPageIndex = currentPage;

            return View("_SAPTravelRequest", _SAPTravelRequestModel);
        }

        /// <summary>
        /// Pages the SAP trip list for a chosen page number and filters: trip number, a from-date
        /// that defaults to now, and an optional to-date. It applies the same CRC rule as
        /// SAPTravelRequest. Unlike that action, it leaves session and TempData alone and renders
        /// _SAPTripList.
        /// </summary>
        public ActionResult FetchSAPTripList(int currentPage = 0, string TRNo = "", DateTime? FromDate = null, DateTime? ToDate = null)
        {

            int pageSize = 10;
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            UserGroup _UserGroup = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.UserGroup.ToString());
            // ToDate stays null when omitted and is passed on as is.
            if (FromDate == null)
                FromDate = System.DateTime.Now;
            TalviNex.Model.SAPTravelRequestModel _SAPTravelRequestModel = new TalviNex.Model.SAPTravelRequestModel();
            List<FetchSAPTravelRequestGrid_Result> lstFetchSAPTravelRequestGrid_Results = new List<FetchSAPTravelRequestGrid_Result>();
            if (user != null)
            {
                if (_UserGroup.GroupType == "CRC")
                {
                    lstFetchSAPTravelRequestGrid_Results = DashBoardBL.fetchSAPTravels_ForDashBoard(0, TRNo, string.Empty, string.Empty, null, null, FromDate, ToDate);

                }
                else
                {
                    lstFetchSAPTravelRequestGrid_Results = DashBoardBL.fetchSAPTravels_ForDashBoard(user.UserId, TRNo, string.Empty, string.Empty, null, null, FromDate, ToDate);
                }
            }

            // Page n skips (n-1)*10 rows, so page 3 of 23 rows skips 20 and returns the last 3.
            // The default currentPage 0 gives Skip(-10), which LINQ treats as skipping none. The
            // first ten rows then come back while CurrentPageIndex stays 0.
            _SAPTravelRequestModel.fetchSAPTravelRequestList = lstFetchSAPTravelRequestGrid_Results.Select(SAPTr => SAPTr).OrderByDescending(c => c.SAPTripID).Skip((currentPage - 1) * pageSize).Take(pageSize).ToList();

            // Same page-count rule as SAPTravelRequest: 35 rows give 3.5, so 4 pages.
            Decimal decListCount = ((((Decimal)lstFetchSAPTravelRequestGrid_Results.Count()) / (Convert.ToDecimal(pageSize))));
            _SAPTravelRequestModel.PageCount = (int)Math.Ceiling(decListCount);
            _SAPTravelRequestModel.CurrentPageIndex = currentPage;

            return View("_SAPTripList", _SAPTravelRequestModel);
        }

        /// <summary>
        /// Renders the announcements the caller supplies. FilteringOption fills the same view from
        /// AnnouncementBL.
        /// </summary>
        public ActionResult Notifications(List<Announcement> lstAnnouncement)
        {
            return View("_Notifications", lstAnnouncement);
        }

        /// <summary>
        /// Renders a supplied announcement list in the CBR notifications partial.
        /// </summary>
        public ActionResult CBRNotifications(List<Announcement> lstAnnouncement)
        {
            return View("_CBR_Notifications", lstAnnouncement);
        }

        /// <summary>
        /// LatestCalls and CreditRequest render supplied lists. FilteringOption builds these same
        /// views from CallDetailBL and CRVoucherBL.
        /// </summary>
        public ActionResult LatestCalls(List<vw_CallDetail> lstLatestCalls)
        {
            return View("_LatestCalls", lstLatestCalls);
        }

        public ActionResult CreditRequest(List<vw_Credit_Request> lstCreditRequest)
        {
            return View("_CreditRequest", lstCreditRequest);
        }
        #endregion Dashboard Grid List

        #region Charts
        /// <summary>
        /// Returns chart JSON of quotation counts per service, where each point is name = service
        /// and y = total quotes. The series covers the resolved user, or null when no id resolves.
        /// </summary>
        public ActionResult QuotationByServices(int UserId = 0, int BranchId = 0, string FilterType = "")
        {
            int ManagerId = 0;
            String Currency_DecimalDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(Currency_DecimalDigit))
            {
                Currency_DecimalDigit = "0.00";
            }
            int CurrencyRoundOffPrec = Currency_DecimalDigit.ToString().Split('.').Last().Length;
            // Query-string values win over the bound parameters. int.TryParse writes 0 when
            // parsing fails, so ?UserId=abc turns a bound 5 into 0.
            if (!string.IsNullOrEmpty(Request.Query["UserId"]))
            {
                int.TryParse(Request.Query["UserId"], out UserId);
            }
            if (!string.IsNullOrEmpty(Request.Query["BranchId"]))
            {
                int.TryParse(Request.Query["BranchId"], out BranchId);
            }
            if (!string.IsNullOrEmpty(Request.Query["ManagerId"]))
            {
                int.TryParse(Request.Query["ManagerId"], out ManagerId);
            }
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            // A requested UserId other than the caller's own must appear in
            // UsersBL.FetchUsersByRole. Otherwise it is reset to 0 and the choice falls through to
            // ManagerId or the session user. For example, UserId 7 missing from that list with
            // ManagerId 3 resolves to 3.
            if (UserId > 0 && UserId != user.UserId && !UsersBL.FetchUsersByRole().Any(u => u.UserId == UserId))
            {
                UserId = 0;
            }
            int UserIdcurrentlog = 0;

            // The order is requested user, then manager, then session user. If all three are 0,
            // UserIdcurrentlog stays 0.
            if (UserId > 0)
            {
                UserIdcurrentlog = UserId;
            }
            else if (ManagerId > 0)
            {
                UserIdcurrentlog = ManagerId;
            }
            else if (user.UserId > 0)
            {
                UserIdcurrentlog = user.UserId;
            }

            List<spDashquotebyservice_Result> TotalQuotationbyServices = new List<spDashquotebyservice_Result>();
            // A zero id is sent as null, not 0.
            if (UserIdcurrentlog > 0)
            {
                TotalQuotationbyServices = QuotationBL.FetchQuoteByService(UserIdcurrentlog, FilterType);
            }
            else
            {
                TotalQuotationbyServices = QuotationBL.FetchQuoteByService(null, FilterType);
            }
            // The JSON object uses the keys name, colorByPoint, chartdata and IsSuccess, which all
            // chart actions here share. The sales charts add Currency.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            Dictionary<string, object> Chartres = new Dictionary<string, object>();
            bool IsValid = false;
            try
            {
                // The projection is deferred: it runs when Json serializes the result, after this
                // try block has finished.
                var seriesData1 = TotalQuotationbyServices.Select(x => new { name = x.Service, y = x.totalquote });
                dict.Add("name", "QuotationByServices");
                dict.Add("colorByPoint", true);
                dict.Add("chartdata", seriesData1);
                IsValid = true;
            }
            catch
            {
            }
            // IsSuccess is added outside the try, so the response always carries it. It is false
            // only when an Add above throws, and then the object holds just the keys added before
            // that point.
            dict.Add("IsSuccess", IsValid);
            return Json(dict);
        }

        /// <summary>
        /// Takes its inputs the same way as QuotationByServices. It charts the first
        /// FetchQuoteSummary row as five named points: confirmed, lost, negotiated, open and total
        /// quotes.
        /// </summary>
        public ActionResult QuotationSummary(int UserId = 0, int BranchId = 0, string FilterType = "")
        {
            int ManagerId = 0;
            String Currency_DecimalDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(Currency_DecimalDigit))
            {
                Currency_DecimalDigit = "0.00";
            }
            int CurrencyRoundOffPrec = Currency_DecimalDigit.ToString().Split('.').Last().Length;
            if (!string.IsNullOrEmpty(Request.Query["UserId"]))
            {
                int.TryParse(Request.Query["UserId"], out UserId);
            }
            if (!string.IsNullOrEmpty(Request.Query["BranchId"]))
            {
                int.TryParse(Request.Query["BranchId"], out BranchId);
            }
            if (!string.IsNullOrEmpty(Request.Query["ManagerId"]))
            {
                int.TryParse(Request.Query["ManagerId"], out ManagerId);
            }
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            if (UserId > 0 && UserId != user.UserId && !UsersBL.FetchUsersByRole().Any(u => u.UserId == UserId))
            {
                UserId = 0;
            }
            int UserIdcurrentlog = 0;

            if (UserId > 0)
            {
                UserIdcurrentlog = UserId;
            }
            else if (ManagerId > 0)
            {
                UserIdcurrentlog = ManagerId;
            }
            else if (user.UserId > 0)
            {
                UserIdcurrentlog = user.UserId;
            }

            List<spDashquotecount_Result> TotalQuotationbyServices = new List<spDashquotecount_Result>();
            if (UserIdcurrentlog > 0)
            {
                TotalQuotationbyServices = QuotationBL.FetchQuoteSummary(UserIdcurrentlog, FilterType);
            }
            else
            {
                TotalQuotationbyServices = QuotationBL.FetchQuoteSummary(null, FilterType);
            }
            Dictionary<string, object> dict = new Dictionary<string, object>();
            Dictionary<string, object> Chartres = new Dictionary<string, object>();
            bool IsValid = false;
            try
            {
                Dictionary<string, int?> dataDict = new Dictionary<string, int?>();
                // Each value is that field of the first row, or null when the summary list is
                // empty. Null stays in the series rather than becoming 0.
                dataDict.Add("Confirmedquote", TotalQuotationbyServices.Select(x => x.Confirmedquote).FirstOrDefault());
                dataDict.Add("Lostquote", TotalQuotationbyServices.Select(x => x.Lostquote).FirstOrDefault());
                dataDict.Add("Negotiatedquote", TotalQuotationbyServices.Select(x => x.Negotiatedquote).FirstOrDefault());
                dataDict.Add("Openquote", TotalQuotationbyServices.Select(x => x.Openquote).FirstOrDefault());
                dataDict.Add("Totalquote", TotalQuotationbyServices.Select(x => x.totalquote).FirstOrDefault());

                // Points are sorted by count, largest first. Null counts compare lowest and so
                // come last: Total 12, Open 6, Confirmed 4, Lost 2, Negotiated null keep exactly
                // that order.
                var seriesData1 = dataDict.Select(x => new { name = x.Key, y = x.Value }).OrderByDescending(x => x.y);
                dict.Add("name", "QuotationSummary");
                dict.Add("colorByPoint", true);
                dict.Add("chartdata", seriesData1);
                IsValid = true;
            }
            catch
            {
            }
            dict.Add("IsSuccess", IsValid);
            return Json(dict);
        }

        /// <summary>
        /// Charts bookings per supplier with the amount, percentage and count of each, plus the
        /// Currency_Default setting under the Currency key. Unlike the quotation charts, BranchId
        /// is passed to the business layer.
        /// </summary>
        public ActionResult SalesBySupplier(int UserId = 0, int BranchId = 0, string FilterType = "")
        {
            int ManagerId = 0;
            String Currency_DecimalDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();
            String Currency_Default = Shared.Value("Currency_Default").ToString();
            if (string.IsNullOrEmpty(Currency_DecimalDigit))
            {
                Currency_DecimalDigit = "0.00";
            }
            int CurrencyRoundOffPrec = Currency_DecimalDigit.ToString().Split('.').Last().Length;
            if (!string.IsNullOrEmpty(Request.Query["UserId"]))
            {
                int.TryParse(Request.Query["UserId"], out UserId);
            }
            if (!string.IsNullOrEmpty(Request.Query["BranchId"]))
            {
                int.TryParse(Request.Query["BranchId"], out BranchId);
            }
            if (!string.IsNullOrEmpty(Request.Query["ManagerId"]))
            {
                int.TryParse(Request.Query["ManagerId"], out ManagerId);
            }
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            if (UserId > 0 && UserId != user.UserId && !UsersBL.FetchUsersByRole().Any(u => u.UserId == UserId))
            {
                UserId = 0;
            }
            int UserIdcurrentlog = 0;

            if (UserId > 0)
            {
                UserIdcurrentlog = UserId;
            }
            else if (ManagerId > 0)
            {
                UserIdcurrentlog = ManagerId;
            }
            else if (user.UserId > 0)
            {
                UserIdcurrentlog = user.UserId;
            }

            List<spDashbookingbysupplier_Result> TotalsalesbyServices = new List<spDashbookingbysupplier_Result>();
            if (UserIdcurrentlog > 0)
            {
                // BranchId goes to the query as parsed, 0 included. Only the user id is switched
                // to null.
                TotalsalesbyServices = BookingDetailsBL.FetchBookingBySupplier(UserIdcurrentlog, FilterType, BranchId).ToList();
            }
            else
            {
                TotalsalesbyServices = BookingDetailsBL.FetchBookingBySupplier(null, FilterType, BranchId).ToList();
            }
            Dictionary<string, object> dict = new Dictionary<string, object>();
            Dictionary<string, object> Chartres = new Dictionary<string, object>();
            bool IsValid = false;
            try
            {
                // Each point carries name, bookingamount, bookpercentage and booktotalrecord
                // (taken from bookingcount) rather than the name and y pair of
                // QuotationByServices.
                var seriesData1 = TotalsalesbyServices.Select(x => new { name = x.supplier, bookingamount = x.bookingamount, bookpercentage = x.bookpercentage, booktotalrecord = x.bookingcount });
                dict.Add("name", "SalesBySupplier");
                dict.Add("colorByPoint", true);
                dict.Add("chartdata", seriesData1);
                dict.Add("Currency", Currency_Default);
                IsValid = true;
            }
            catch
            {
            }
            dict.Add("IsSuccess", IsValid);
            return Json(dict);
        }

        /// <summary>
        /// Charts booking count, amount and percentage per booking type, with the Currency_Default
        /// setting. BookingByServices and the divTotalBookings branch of FilteringOption use the
        /// same FetchBookingByServices rows.
        /// </summary>
        public ActionResult SalesByServices(int UserId = 0, int BranchId = 0, string FilterType = "")
        {
            int ManagerId = 0;
            String Currency_DecimalDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();
            String Currency_Default = Shared.Value("Currency_Default").ToString();
            if (string.IsNullOrEmpty(Currency_DecimalDigit))
            {
                Currency_DecimalDigit = "0.00";
            }
            int CurrencyRoundOffPrec = Currency_DecimalDigit.ToString().Split('.').Last().Length;
            if (!string.IsNullOrEmpty(Request.Query["UserId"]))
            {
                int.TryParse(Request.Query["UserId"], out UserId);
            }
            if (!string.IsNullOrEmpty(Request.Query["BranchId"]))
            {
                int.TryParse(Request.Query["BranchId"], out BranchId);
            }
            if (!string.IsNullOrEmpty(Request.Query["ManagerId"]))
            {
                int.TryParse(Request.Query["ManagerId"], out ManagerId);
            }
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            if (UserId > 0 && UserId != user.UserId && !UsersBL.FetchUsersByRole().Any(u => u.UserId == UserId))
            {
                UserId = 0;
            }
            int UserIdcurrentlog = 0;

            if (UserId > 0)
            {
                UserIdcurrentlog = UserId;
            }
            else if (ManagerId > 0)
            {
                UserIdcurrentlog = ManagerId;
            }
            else if (user.UserId > 0)
            {
                UserIdcurrentlog = user.UserId;
            }

            List<spDashbookingbyservice_Result> TotalsalesbyServices = new List<spDashbookingbyservice_Result>();
            if (UserIdcurrentlog > 0)
            {
                TotalsalesbyServices = BookingDetailsBL.FetchBookingByServices(UserIdcurrentlog, FilterType, BranchId);
            }
            else
            {
                TotalsalesbyServices = BookingDetailsBL.FetchBookingByServices(null, FilterType, BranchId);
            }
            Dictionary<string, object> dict = new Dictionary<string, object>();
            Dictionary<string, object> Chartres = new Dictionary<string, object>();
            bool IsValid = false;
            try
            {
                var seriesData1 = TotalsalesbyServices.Select(x => new { name = x.bookingtype, bookingcount = x.bookingcount, bookingamount = x.bookingamount, bookpercentage = x.bookpercentage });
                dict.Add("name", "SalesByServices");
                dict.Add("colorByPoint", true);
                dict.Add("chartdata", seriesData1);
                dict.Add("Currency", Currency_Default);
                IsValid = true;
            }
            catch
            {
            }
            dict.Add("IsSuccess", IsValid);
            return Json(dict);
        }

        /// <summary>
        /// Works like SalesByServices, but groups by channel type through FetchBookingByChannel.
        /// </summary>
        public ActionResult SalesByChannel(int UserId = 0, int BranchId = 0, string FilterType = "")
        {
            int ManagerId = 0;
            String Currency_DecimalDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();
            String Currency_Default = Shared.Value("Currency_Default").ToString();
            if (string.IsNullOrEmpty(Currency_DecimalDigit))
            {
                Currency_DecimalDigit = "0.00";
            }
            int CurrencyRoundOffPrec = Currency_DecimalDigit.ToString().Split('.').Last().Length;
            if (!string.IsNullOrEmpty(Request.Query["UserId"]))
            {
                int.TryParse(Request.Query["UserId"], out UserId);
            }
            if (!string.IsNullOrEmpty(Request.Query["BranchId"]))
            {
                int.TryParse(Request.Query["BranchId"], out BranchId);
            }
            if (!string.IsNullOrEmpty(Request.Query["ManagerId"]))
            {
                int.TryParse(Request.Query["ManagerId"], out ManagerId);
            }
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            if (UserId > 0 && UserId != user.UserId && !UsersBL.FetchUsersByRole().Any(u => u.UserId == UserId))
            {
                UserId = 0;
            }
            int UserIdcurrentlog = 0;
            if (UserId > 0)
            {
                UserIdcurrentlog = UserId;
            }
            else if (ManagerId > 0)
            {
                UserIdcurrentlog = ManagerId;
            }
            else if (user.UserId > 0)
            {
                UserIdcurrentlog = user.UserId;
            }
            List<spDashbookingbychanel_Result> TotalsalesbyServices = new List<spDashbookingbychanel_Result>();
            if (UserIdcurrentlog > 0)
            {
                TotalsalesbyServices = BookingDetailsBL.FetchBookingByChannel(UserIdcurrentlog, FilterType, BranchId);
            }
            else
            {
                TotalsalesbyServices = BookingDetailsBL.FetchBookingByChannel(null, FilterType, BranchId);
            }
            Dictionary<string, object> dict = new Dictionary<string, object>();
            bool IsValid = false;
            try
            {
                var seriesData1 = TotalsalesbyServices.Select(x => new { name = x.Channeltype, bookingcount = x.bookingcount, bookingamount = x.bookingamount, bookpercentage = x.bookpercentage });
                dict.Add("name", "SalesByChannel");
                dict.Add("colorByPoint", true);
                dict.Add("chartdata", seriesData1);
                dict.Add("Currency", Currency_Default);
                IsValid = true;
            }
            catch
            {
            }
            dict.Add("IsSuccess", IsValid);
            return Json(dict);
        }

        /// <summary>
        /// Uses the same FetchBookingByServices rows as SalesByServices but reduces each one to
        /// name and y = booking count, the point shape QuotationByServices uses.
        /// </summary>
        public ActionResult BookingByServices(int UserId = 0, int BranchId = 0, string FilterType = "")
        {
            int ManagerId = 0;
            String Currency_DecimalDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();
            if (string.IsNullOrEmpty(Currency_DecimalDigit))
            {
                Currency_DecimalDigit = "0.00";
            }
            int CurrencyRoundOffPrec = Currency_DecimalDigit.ToString().Split('.').Last().Length;
            if (!string.IsNullOrEmpty(Request.Query["UserId"]))
            {
                int.TryParse(Request.Query["UserId"], out UserId);
            }
            if (!string.IsNullOrEmpty(Request.Query["BranchId"]))
            {
                int.TryParse(Request.Query["BranchId"], out BranchId);
            }
            if (!string.IsNullOrEmpty(Request.Query["ManagerId"]))
            {
                int.TryParse(Request.Query["ManagerId"], out ManagerId);
            }
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            if (UserId > 0 && UserId != user.UserId && !UsersBL.FetchUsersByRole().Any(u => u.UserId == UserId))
            {
                UserId = 0;
            }
            int UserIdcurrentlog = 0;

            if (UserId > 0)
            {
                UserIdcurrentlog = UserId;
            }
            else if (ManagerId > 0)
            {
                UserIdcurrentlog = ManagerId;
            }
            else if (user.UserId > 0)
            {
                UserIdcurrentlog = user.UserId;
            }

            List<spDashbookingbyservice_Result> TotalBookingsbyServices = new List<spDashbookingbyservice_Result>();
            if (UserIdcurrentlog > 0)
            {
                TotalBookingsbyServices = BookingDetailsBL.FetchBookingByServices(UserIdcurrentlog, FilterType, BranchId);
            }
            else
            {
                TotalBookingsbyServices = BookingDetailsBL.FetchBookingByServices(null, FilterType, BranchId);
            }
            Dictionary<string, object> dict = new Dictionary<string, object>();
            bool IsValid = false;
            try
            {
                var seriesData1 = TotalBookingsbyServices.Select(x => new { name = x.bookingtype, y = x.bookingcount });
                dict.Add("name", "BookingByServices");
                dict.Add("colorByPoint", true);
                dict.Add("chartdata", seriesData1);
                IsValid = true;
            }
            catch
            {
            }
            dict.Add("IsSuccess", IsValid);
            return Json(dict);
        }

        #endregion Charts

        /// <summary>
        /// Fills the sources for the filter partial: managers (users of customer type ADM), users
        /// by role and all branches. DivId goes through to the view unchanged.
        /// </summary>
        public ActionResult Filter(string DivId)
        {
            ViewBag.lstManager = UsersBL.FetchUsers(En_CustomerTypes.ADM);
            ViewBag.lstUser = UsersBL.FetchUsersByRole();
            ViewBag.lstBranch = BranchMasterBL.FetchAll();
            ViewBag.DivId = DivId;

            return View("_Filter");
        }

        /// <summary>
        /// Reloads one dashboard panel with filters applied. Module selects a branch, and each
        /// branch fetches its own data and sets the partial view name. The UserId check is the same
        /// as in the chart actions.
        /// </summary>
        public ActionResult FilteringOption(string Module, string FilterType)
        {
            int UserId = 0;
            int BranchId = 0;
            int ManagerId = 0;

            // Here the query string is the only source of the three filter ids, and each starts at
            // 0.
            if (!string.IsNullOrEmpty(Request.Query["UserId"]))
            {
                int.TryParse(Request.Query["UserId"], out UserId);
            }
            if (!string.IsNullOrEmpty(Request.Query["BranchId"]))
            {
                int.TryParse(Request.Query["BranchId"], out BranchId);
            }
            if (!string.IsNullOrEmpty(Request.Query["ManagerId"]))
            {
                int.TryParse(Request.Query["ManagerId"], out ManagerId);
            }
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            if (UserId > 0 && UserId != user.UserId && !UsersBL.FetchUsersByRole().Any(u => u.UserId == UserId))
            {
                UserId = 0;
            }

            // The language id narrows the confirmed and follow-up quotation lists below to rows
            // whose CorporateLangId matches.
            int langId = CommonBL.GetLanguageId();

            string viewname = string.Empty;
            dynamic dynLstData = null;
            if (Module == "divTotalQuotations")
            {
                int UserIdcurrentlog = 0;

                if (UserId > 0)
                {
                    UserIdcurrentlog = UserId;
                }
                else if (ManagerId > 0)
                {
                    UserIdcurrentlog = ManagerId;
                }
                else if (user.UserId > 0)
                {
                    UserIdcurrentlog = user.UserId;
                }

                // Unlike the chart actions, the resolved id is passed even when it is 0.
                List<spquotationall_Result> lst_spquotationall_Result = QuotationBL.FetchDetail_ForDashboard(UserIdcurrentlog);
                // TotalQuotations counts every returned row, while ConfirmedQuotations counts only
                // CF-status rows in the current language. For example, 10 rows with 4 CF, of which
                // 3 match langId, give 10 and 3.
                ViewBag.TotalQuotations = lst_spquotationall_Result.Count();
                ViewBag.ConfirmedQuotations = lst_spquotationall_Result.Where(c => c.Status == En_QuotationStatus.CF.ToString() && c.CorporateLangId == langId).ToList().Count;
                viewname = "_TotalQuotations";
            }
            else if (Module == "divTotalBookings")
            {
                int UserIdcurrentlog = 0;

                if (UserId > 0)
                {
                    UserIdcurrentlog = UserId;
                }
                else if (ManagerId > 0)
                {
                    UserIdcurrentlog = ManagerId;
                }
                else if (user.UserId > 0)
                {
                    UserIdcurrentlog = user.UserId;
                }

                // BookingCounts is the sum of bookingcount over every booking type, so rows of 5
                // and 7 give 12. This branch and divTotalQuotations leave the model null, since
                // their views take the counts from ViewBag.
                List<spDashbookingbyservice_Result> TotalBookingsbyServices = BookingDetailsBL.FetchBookingByServices(UserIdcurrentlog, FilterType, BranchId).ToList();
                ViewBag.BookingCounts = TotalBookingsbyServices.Sum(c => c.bookingcount);
                viewname = "_TotalBookings";
            }
            else if (Module == "divQuotationFollowup")
            {
                int UserIdcurrentlog = 0;

                if (UserId > 0)
                {
                    UserIdcurrentlog = UserId;
                }
                else if (ManagerId > 0)
                {
                    UserIdcurrentlog = ManagerId;
                }
                else if (user.UserId > 0)
                {
                    UserIdcurrentlog = user.UserId;
                }

                List<spquotationall_Result> lst_spquotationall_Result = new List<spquotationall_Result>();
                List<spquotationall_Result> lstFollowUpQuotation_Result = new List<spquotationall_Result>();

                lst_spquotationall_Result = QuotationBL.FetchDetail_ForDashboard(UserIdcurrentlog);
                // Keeps PO-status quotations in the current language. This list becomes the model
                // for the follow-up grid.
                lstFollowUpQuotation_Result = lst_spquotationall_Result.Where(c => c.Status == En_QuotationStatus.PO.ToString() && c.CorporateLangId == langId).ToList();
                viewname = "_QuotationFollowup";
                dynLstData = lstFollowUpQuotation_Result;
            }
            else if (Module == "divTravelRequest")
            {
                // This branch and the notification, call and credit-request branches pass the
                // session user's id together with FilterType and the raw UserId, BranchId and
                // ManagerId. They resolve no single id here.
                List<vw_TransectionDetail> lstTravelRequestggregatedGrid_Results = DashBoardBL.FetchTravelReuqestbyFiltertype(user.UserId, FilterType, UserId, BranchId, ManagerId);
                viewname = "_TravelRequest";
                dynLstData = lstTravelRequestggregatedGrid_Results;
            }
            else if (Module == "divSAPTravelRequest")
            {
                // Ignores FilterType and the query ids, and fetches by the session user's id alone
                // without paging.
                List<FetchSAPTravelRequestGrid_Result> lstFetchSAPTravelRequestGrid_Results = DashBoardBL.fetchSAPTravels_ForDashBoard(user.UserId, string.Empty, string.Empty, null);
                viewname = "_SAPTravelRequest";
                dynLstData = lstFetchSAPTravelRequestGrid_Results;
            }
            else if (Module == "divNotifications")
            {
                List<Announcement> lst_Notification = AnnouncementBL.Fetch_Current_Annoucement_byFiltertype(user.UserId, FilterType, UserId, BranchId, ManagerId);
                viewname = "_Notifications";
                dynLstData = lst_Notification;
            }
            else if (Module == "divLatestCalls")
            {
                List<vw_CallDetail> lst_LatestCalls = CallDetailBL.FetchCallDetailbyFiltertype(user.UserId, FilterType, UserId, BranchId, ManagerId);
                viewname = "_LatestCalls";
                dynLstData = lst_LatestCalls;
            }
            else if (Module == "divCreditRequest")
            {
                List<vw_Credit_Request> lstCredit_Request = CRVoucherBL.FetchCreditRequest_byFiltertype(user.UserId, FilterType, UserId, BranchId, ManagerId);
                viewname = "_CreditRequest";
                dynLstData = lstCredit_Request;
            }
            // When Module matches no branch, viewname stays empty and the model stays null.
            return View(viewname, dynLstData);
        }

        /// <summary>
        /// Returns an announcement's Description as a JSON string. On any exception it returns the
        /// exception message in the same form, so the caller gets a string either way.
        /// </summary>
        [HttpPost]
        public JsonResult GetMessage(short Id)
        {
            try
            {
                Announcement Result = new Announcement();
                Result = AnnouncementBL.FetchById(Id);
                return Json(Result.Description);
            }

            catch (Exception ex)
            {
                return Json(ex.Message);
            }
        }

        #region Dashboard New UI Around March 2019
        /// <summary>
        /// Builds the chart partial from FetchDataDashBoard2 for the session user.
        /// LoadQuotationChart uses the same model source for a different partial.
        /// </summary>
        public ActionResult LoadDashboardChart()
        {
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            DashboadModel _DashboadModel = new DashboadModel();
            _DashboadModel = DashBoardBL.FetchDataDashBoard2(user);
            return PartialView("_DashBoardChart", _DashboadModel);
        }

        /// <summary>
        /// Same model source as Index, rendered with PartialView so it comes back without a layout.
        /// </summary>
        public ActionResult LoadBasicDashboard()
        {
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            DashboadModel _DashboadModel = new DashboadModel();
            _DashboadModel = DashBoardBL.FetchData(user);
            return PartialView("_BasicDashboard", _DashboadModel);
        }

        /// <summary>
        /// Builds the FetchDataDashBoard2 model again on each call. Nothing is shared with
        /// LoadDashboardChart.
        /// </summary>
        public ActionResult LoadQuotationChart()
        {
            vw_Users user = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
            DashboadModel _DashboadModel = new DashboadModel();
            _DashboadModel = DashBoardBL.FetchDataDashBoard2(user);
            return PartialView("_QuotationDashboard", _DashboadModel);
        }
        #endregion Dashboard New UI Around March 2019
        

    }

}
