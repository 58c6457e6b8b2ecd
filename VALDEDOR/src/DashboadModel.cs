/*
 * A plain holder for the lists, counts and flags one dashboard page shows, with no behaviour of
 * its own. Every list stays null and every count stays 0 until the filling code sets it.
 */
using MELTAFEN.Models;
using System.Collections.Generic;

namespace VALDEDOR
{
    /// <summary>
    /// What the dashboard pages show; DashBoardBL fills it for the logged-in user.
    /// </summary>
    public class DashboadModel
    {
        public List<Announcement> lstAnnouncement { get; set; }
        public List<spDashbookingbyservice_Result> lstBookingMasterDetails { get; set; }
        public List<spquotationall_Result> lstQuotations { get; set; }
        /// <summary>
        /// The two counts are separate values, and nothing here keeps them in step with
        /// lstQuotations.
        /// </summary>
        public int TotalQuotations { get; set; }
        public int ConfirmedQuotations { get; set; }
        public List<spquotationall_Result> lstFollowUpQuotations { get; set; }
        public List<QuotationDetails> lstQuotationDetails { get; set; }
        public List<spDashboardTripcount_Result> lstDashboardTripcount { get; set; }
        /// <summary>
        /// Both booleans default to false, so the CBR sections are off unless they are set.
        /// </summary>
        public bool IsShowCBRDashboard { get; set; }
        public bool IsShowCBRDepartmentCounting { get; set; }
        public List<spquotationall_CBR_Result> lstQuotations_CBR { get; set; }
        public List<sp_CBRQuotationCountingByMonth_Result> lstMonthWiseCBRQuotationCounting { get; set; }
        public List<sp_CBRQuotationCountingByDepartment_Result> lstDepartmentWiseCBRQuotationCounting { get; set; }
        public List<sp_CBRQuotationCountingByStatus_Result> lstStatusWiseCBRQuotationCounting { get; set; }
        public List<PriceAlertMaster> PriceAlertMaster { get; set; }
        public List<vw_Credit_Request> lstCreditRequest { get; set; }
        public List<vw_CallDetail> lstLatestCalls { get; set; }
        public List<Usp_ApprovedOrderList_New_Result> lstTransectionDetail { get; set; }
    }
}
