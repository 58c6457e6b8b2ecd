/*
 * Static business-layer helpers that read and write quotation records through a short-lived
 * STPEntities context opened and disposed inside each call: masters, detail lines, passenger rows,
 * history entries, documents and the status lookup table. FetchGridData builds the main quotation
 * grid. It takes the user id, user group, department and corporate id from session, filters the
 * stored-procedure result in memory, and pages it through GridCommonSettings. The write methods
 * copy the help-desk id from session onto the record when a help-desk login is stored. Several
 * methods chain through one another: status changes look up a QuotationStatus row and save through
 * UpdateQuotationMaster, and DeleteQuotation removes history and detail lines before the master.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Data;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using System.IO;
using ZentaVik;
using Microsoft.AspNetCore.Http;
using STPSessionHelper;
using Newtonsoft.Json;
using TalviNex.Quotation;
using VALDEDOR.Users;
using Microsoft.EntityFrameworkCore;

namespace VALDEDOR.Quotation
{
    /// <summary>
    /// Holds no state of its own. Every method either reads session values through
    /// HttpContextHelper and SessionHelper, or works only on its arguments and a new STPEntities
    /// context that is disposed before returning. Entities that leave a method are therefore
    /// detached, and navigation properties not loaded by Include stay empty.
    /// </summary>
    public static class QuotationBL
    {
        /// <summary>
        /// Returns a JsonResult holding TotalPages, CurrentPage, TotalRecords and Results for one
        /// grid page. Zero or empty arguments mean "no filter" unless session values fill them in.
        /// With IsAllFilter 0, a missing UserId always falls back to the session user. Otherwise it
        /// falls back only when no corporate, user, lead pax name or quotation number was given, so
        /// a search by name or number spans all users.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, string LeadPaxName, string QuotationNo, DateTime? FromDate = null, DateTime? ToDate = null, int CorporateId = 0, int UserId = 0, int IsAllFilter = 0, int Department = 0, string status = "")
        {
            // Flag equal to 1 turns on the CBR-specific paths below: the department refresh,
            // corporate scoping, and the default hiding of stale pending quotations.
            int Flag = CommonBL.IsQuotationwithCBRIsActive();
            if (IsAllFilter == 0)
            {
                if (UserId == 0)
                {
                  // Convert.ToInt32 on a null string gives 0. With no user id in session, UserId
                  // therefore stays 0 and the user filters further down are skipped.
                  UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));
                }
            }
            else
            {
                if (CorporateId == 0 && UserId == 0 && string.IsNullOrEmpty(LeadPaxName) && string.IsNullOrEmpty(QuotationNo))
                {
                    UserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));
                }
            }
            // The selected user group is read from session JSON and may be null. That is why most
            // group checks below use the null-conditional operator.
            UserGroup u1 = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.SelectedEmployeeTypeName.ToString());

            // A value of "1" in this setting enables the same corporate scoping as Flag == 1, even
            // when Flag is 0.
            string QuotationinCorporate = ObbeMex.Shared.Value("MISC_QuatationinCorporate");
            // For CRC and CRT users with no department passed and Flag 1, the session DepartmentId
            // is reset from the user record before the CRC branch at the corporate-scoping step
            // reads it back. Moving this block after that step would make CRC lists use a stale
            // department.
            if (Department == 0)
            {
                if (u1?.GroupType == En_UserGroup.CRC.ToString() || u1?.GroupType == En_UserGroup.CRT.ToString())
                {
                    if (Flag == 1)
                    {
                        User userInfo = Users.UsersBL.FetchUserById(UserId);
                        if (userInfo != null)
                        {
                            HttpContextHelper.Current.Session.SetString(En_Session.DepartmentId.ToString(), userInfo.Department.ToString());
                        }
                    }
                }
            }
            // Stays 0 unless a TAC or TAM user is viewing their own list. A positive value widens
            // the user filter to include quotations they follow up.
            int FollowupCorpUserId = 0;
            if (QuotationinCorporate == "1" || Flag == 1)
            {
                if (u1 != null)
                {
                    // CRC users see every quotation of their corporate: the corporate id comes
                    // from session, the department defaults from session, and UserId is cleared so
                    // no per-user filter applies.
                    if (u1.GroupType == En_UserGroup.CRC.ToString())
                    {
                        if (Department == 0)
                        {
                            Department = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.DepartmentId.ToString()));
                        }
                        CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CoporateId.ToString()));
                        UserId = 0;
                    }
                    else if (u1.GroupType == En_UserGroup.CRT.ToString())
                    {
                        if (Department == 0)
                        {
                            Department = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.Crtdepartmentid.ToString()));
                        }
                        CorporateId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CoporateId.ToString()));
                    }
                    else if (u1.GroupType == En_UserGroup.TAC.ToString() || u1.GroupType == En_UserGroup.TAM.ToString())
                    {
                        // Example: with session user 42, a UserId of 42 keeps FollowupCorpUserId
                        // at 42. A UserId of 0 or 17 resets it to 0, so follow-up widening applies
                        // only when viewing one's own list.
                        FollowupCorpUserId = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.UserId.ToString()));
                        if (FollowupCorpUserId != UserId)
                        {
                            FollowupCorpUserId = 0;
                        }
                    }
                }
            }

            using (STPEntities entity = new STPEntities())
            {
            // ToList runs the stored procedure and loads every row before any filter. All the
            // Where calls below therefore run in memory as LINQ to Objects. AsQueryable only lets
            // the chain and GridCommonSettings accept the list.
            var data = entity.USP_FatchQutationMasterGridData().ToList().AsQueryable();
            // Declared outside the date branches so the 20-day cutoff further down can reuse it.
            DateTime fdate = new DateTime();
            if (FromDate != null && ToDate != null)
            {
                fdate = Convert.ToDateTime(FromDate);
                DateTime todate = new DateTime();
                todate = Convert.ToDateTime(ToDate);
                // Both bounds are inclusive and compare full date-times. A ToDate with a zero time
                // part therefore excludes rows created later on that day.
                data = data.Where(c => (c.CreatedOn.Value.CompareTo(fdate) >= 0) && (c.CreatedOn.Value.CompareTo(todate) <= 0));

            }
            else if (FromDate != null )
            {
                fdate = Convert.ToDateTime(FromDate);
                data = data.Where(c => c.CreatedOn.Value.CompareTo(fdate) >= 0);
            }
            else if (ToDate != null)
                {
                    DateTime todate = new DateTime();
                    todate = Convert.ToDateTime(ToDate);
                    data = data.Where(c => c.CreatedOn.Value.CompareTo(todate) <= 0);
                }

            // CorporateId may be the caller's value or the session value set for CRC and CRT users
            // above.
            if (CorporateId != 0)
                {
                    data = data.Where(c => c.CorporateId == CorporateId);
                }

            // The first case applies only to a TAC or TAM user viewing their own list. It keeps
            // their own quotations plus any they follow up whose status is not "Open".
            if (UserId != 0 && FollowupCorpUserId > 0)
                {
                    data = data.Where(c => c.UserId == UserId || (c.FollowupConsultantId == FollowupCorpUserId && c.Status != "Open"));
                }
            else if (UserId != 0 && u1?.GroupType != En_UserGroup.CRT.ToString())
                {
                    data = data.Where(c => c.UserId == UserId);
                }
                else if (u1?.GroupType == En_UserGroup.CRT.ToString() && UserId != 0)
                {
                    data = data.Where(c => c.LeadPaxUserId == UserId);
                }

                // A department missing from session converts to 0, so no department filter is
                // applied.
                if (Department > 0)
                {
                    data = data.Where(c => c.Department == Department);
                }

                if (!string.IsNullOrEmpty(LeadPaxName))
                {
                    // String equality in memory is exact and case-sensitive, so the lead pax name
                    // must match the stored value completely.
                    data = data.Where(c => c.LeadPaxName == LeadPaxName);
                }
            // How the quotation-number search is scoped depends on the session SubAgencyId. With a
            // sub-agency in session, the number filter is applied, together with a sub-agency
            // match, only for SAC and SAA users. Without one, the number filter excludes quotes
            // whose creator type is SAA or SAC.
            if (!string.IsNullOrEmpty(QuotationNo))
                {
                    int subagecyid = Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.SubAgencyId.ToString()));
                    if (subagecyid != 0)
                    {
                        if (u1.GroupType == En_UserGroup.SAC.ToString() || u1.GroupType == En_UserGroup.SAA.ToString())
                        {
                            data = data.Where(c => c.QutationNo == QuotationNo && c.SubAgencyId == subagecyid);
                        }
                    }
                    else
                    {
                        data = data.Where(c => c.QutationNo == QuotationNo && c.QuoteCreateUserType != En_UserGroup.SAA.ToString() && c.QuoteCreateUserType != En_UserGroup.SAC.ToString());
                    }
                }

                // The incoming status is a QuotationStatus Value and is translated here to its
                // Name. Every later comparison, including c.Status, uses the Name. A value with no
                // matching row makes FirstOrDefault return null, and reading .Name then throws.
                if (!string.IsNullOrEmpty(status))
                {
                    status = FetchQuotationStatusAll().Where(x => x.Value == status).FirstOrDefault().Name;
                }

                // The default stale filter applies only when Flag is 1, the status is Default or
                // empty, and no date range was given.
                if (Flag == 1 && status != En_QuotationStatus.ALL.ToString())
                {
                    if (status == En_QuotationStatus.Default.ToString() || string.IsNullOrEmpty(status))
                    {
                        if (FromDate == null && ToDate == null)
                        {
                            // Cutoff is 20 days before now. With && binding tighter than ||, the
                            // predicate reads (modified before cutoff and not Requested, Open, LPO
                            // or Quoted) or (modified after cutoff). Example: an Open quotation
                            // last modified 30 days ago is hidden, one modified 5 days ago stays,
                            // and a row modified exactly at the cutoff is dropped.
                            fdate = Convert.ToDateTime(DateTime.Now.AddDays(-20));
                            data = data.Where(c => c.ModifyOn.Value.CompareTo(fdate) < 0 && (!c.Status.Contains("Requested") && c.Status != "Open" && c.Status != "LPO" && c.Status != "Quoted") || c.ModifyOn.Value.CompareTo(fdate) > 0);
                        }
                    }
                }
             // Default and ALL are sentinels meaning "no exact status filter". Any other status
             // name narrows the list to that exact Status.
             if (!string.IsNullOrEmpty(status) && status != En_QuotationStatus.Default.ToString() && status != En_QuotationStatus.ALL.ToString())
                {
                    data = data.Where(c => c.Status == status);
                }
            data = data.AsQueryable();
            int totalRecord;
            // GridCommonSettings takes the grid's paging and sort settings, returns this page's
            // rows, and reports the record count through totalRecord.
            USP_FatchQutationMasterGridData_Result[] query = data.GridCommonSettings(grid, out totalRecord);

            // TotalPages rounds up. Example: 45 records with PageSize 20 give 45/20 = 2.25, so 3
            // pages. The OrderByDescending on ModifyOn runs after paging, so it re-sorts rows
            // within the returned page only. A null LeadPaxName becomes an empty string before
            // upper-casing.
            JsonResult jsonResult = new JsonResult(new
            {
                TotalPages = (int)Math.Ceiling((double)totalRecord / (double)grid.PageSize),
                CurrentPage = grid.PageIndex,
                TotalRecords = totalRecord,
                Results = (query.Select(host => new
                {
                    QutationId = host.QutationId,
                    QutationNo = host.QutationNo,
                    CompanyName = host.CompanyName,
                    LeadPaxName = (host.LeadPaxName != null ? host.LeadPaxName : "").ToUpper(),
                    QCreatedOn = host.CreatedOn,
                    QCreatedBy = host.CreatedBy,
                    Status = host.Status,
                    TotalPrice = host.TotalPrice,
                    FollowupConsultant = host.FollowupConsultant,
                    SegmentList = host.SegmentList,
                    TravelDateList = host.TravelDateList,
                    DepartmentName = host.DepartmentName,
                    ModifyOn = host.ModifyOn,
                    LPONo = host.LPONo,
                })).OrderByDescending(c => c.ModifyOn).ToArray()
            });
            return jsonResult;
        }
        }

        /// <summary>
        /// Eager-loads QuotationDetails and QuotationPaxDetails, because the context is disposed on
        /// return and unloaded navigations would stay empty. Returns null when no quotation has the
        /// id.
        /// </summary>
        public static QuotationMaster FetchById(int QuotationId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationMaster.Include("QuotationDetails")
                                    .Include("QuotationPaxDetails")
                                    .Where(c => c.QutationId == QuotationId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Loads the master row only, without children. UpdateQuotationMaster uses it to read the
        /// stored SearchId.
        /// </summary>
        public static QuotationMaster FetchByQuotationId(int QuotationId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationMaster.Where(c => c.QutationId == QuotationId).FirstOrDefault();
            }
        }

        public static List<QuotationDetails> FetchQuotationDetailByQuotationId(int QuotationId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationDetails.Where(c => c.QuotationId == QuotationId).ToList();
            }
        }

        /// <summary>
        /// ToList loads every matching detail row before Count is taken, so the rows come back from
        /// the database rather than a COUNT query.
        /// </summary>
        public static int FetchQuotationDetailCountByQuotationId(int QuotationId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationDetails.Where(c => c.QuotationId == QuotationId).ToList().Count;
            }
        }

        public static QuotationDetails FetchQuotationDetailById(int QuotationDetailsId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationDetails.Where(c => c.QuotationDetailId == QuotationDetailsId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns the OUTPUT column of the first row from Sp_GetQuotationNo. An empty result makes
        /// the [0] index throw, and any error is logged and rethrown to the caller.
        /// </summary>
        public static string GetQuotationNo(bool IsSubAgency)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.Sp_GetQuotationNo(IsSubAgency).ToList()[0].OUTPUT.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in GetQuotationNo IsSubAgency {IsSubAgency}", ex);
                throw;
            }
        }
        /// <summary>
        /// Same pattern as GetQuotationNo, using Sp_GetLpoNo with the given user id, which may be
        /// null.
        /// </summary>
        public static string GetLPONo(int? userid)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {

                    return entity.Sp_GetLpoNo(userid).ToList()[0].OUTPUT.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in GetQuotationNo UserId {userid}", ex);
                throw;
            }
        }

        /// <summary>
        /// Resolves the department's ApproveBy value to a user through UsersBL. A null ApproveBy
        /// converts to 0. Every exception is logged and turned into a null return, so callers
        /// cannot tell a failure from a missing department.
        /// </summary>
        public static User FetchApproveByDepartment(int dept_id)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    Department department = entity.Department.Where(x => x.DepartmentId == dept_id).FirstOrDefault();
                    if (department != null)
                    {
                        return Users.UsersBL.FetchUserById(Convert.ToInt32(department.ApproveBy));
                    }
                    else 
                        return null;
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchApproveByDepartment DeptId {dept_id}", ex);
                return null;
            }
        }
        /// <summary>
        /// Returns every history row for the quotation in no set order. DeleteQuotationHistory uses
        /// it to find rows and files to remove.
        /// </summary>
        public static List<QuotationHistory> FetchQuotationHistory(int QuotationId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.QuotationHistory.Where(c => c.QuotationId == QuotationId).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchQuotationHistory QuotationId {QuotationId}", ex);
                throw;
            }
        }
        public static List<SP_QuoteHistory_Result> FetchQuotationHistory_CBR(int QuotationId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.SP_QuoteHistory(QuotationId).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchQuotationHistory_CBR QuotationId {QuotationId}", ex);
                throw;
            }
        }
        public static List<Sp_QuotationDoc_Result> FetchQuotationDocument_CBR(int QuotationId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.Sp_QuotationDoc(QuotationId).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchQuotationDocument_CBR QuotationId {QuotationId}", ex);
                throw;
            }
        }
        /// <summary>
        /// Despite returning a list, every history row comes back, ordered newest SendDate first.
        /// </summary>
        public static List<QuotationHistory> FetchQuotationHistoryTop(int QuotationId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.QuotationHistory.Where(c => c.QuotationId == QuotationId).OrderByDescending(c => c.SendDate).ToList();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchQuotationHistoryTop QuotationId {QuotationId}", ex);
                throw;
            }
        }
        /// <summary>
        /// Department is optional and passed straight to the procedure as null when omitted.
        /// Returns the first result row, or null.
        /// </summary>
        public static SP_QuotationCBRFooterDetail_Result FetchQuotationFooter_CBR(int QuotationId,string status,string department = null)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.SP_QuotationCBRFooterDetail(QuotationId, status, department).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in FetchQuotationFooter_CBR QuotationId {QuotationId} Status {status} Department {department}", ex);
                throw;
            }
        }

        /// <summary>
        /// Takes the first WS_Details row with no ordering, so if several rows exist the database
        /// decides which one is returned.
        /// </summary>
        public static WS_Details FetchWsDetails()
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.WS_Details.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in FetchWsDetails()", ex);
                throw;
            }
        }

        /// <summary>
        /// Loads every quotation together with its details and history in one query, with no filter
        /// or paging.
        /// </summary>
        public static List<QuotationMaster> FetchAll()
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationMaster.Include("QuotationDetails")
                                             .Include("QuotationHistory")
                                             .ToList();
            }
        }
        public static List<vw_QuotationMaster> FetchViewByUserName(string UserName)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.vw_QuotationMaster.Where(c => c.CreatedBy == UserName).ToList();
            }
        }

        /// <summary>
        /// Contains over the id list becomes an IN filter. An empty list returns no rows.
        /// </summary>
        public static List<QuotationDetails> FetchDetailsByIds(List<int> lstQuotationIds)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationDetails.Where(c => lstQuotationIds.Contains(c.QuotationId)).ToList();
            }
        }

        /// <summary>
        /// The second procedure argument is always passed as null here.
        /// </summary>
        public static List<spquotationall_Result> FetchDetail_ForDashboard(int UserId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.spquotationall(UserId, null).ToList();
            }
        }

        /// <summary>
        /// Same dashboard feed scoped by corporate, with the third procedure argument always null.
        /// </summary>
        public static List<spquotationall_CBR_Result> FetchDetail_ForDashboard_CBR(int UserId, int CorporateId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.spquotationall_CBR(UserId, CorporateId, null).ToList();
            }
        }

        public static List<sp_CBRQuotationCountingByMonth_Result> Fetch_CBRQuotationCounting(int UserId, int CorporateId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.sp_CBRQuotationCountingByMonth(UserId, CorporateId, null).ToList();
            }
        }

        public static List<sp_CBRQuotationCountingByDepartment_Result> Fetch_CBRQuotationDepartmentCounting(int UserId, int CorporateId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.sp_CBRQuotationCountingByDepartment(UserId, CorporateId).ToList();
            }
        }

        public static List<sp_CBRQuotationCountingByStatus_Result> Fetch_CBRQuotationStatusCounting(int UserId, int CorporateId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.sp_CBRQuotationCountingByStatus(UserId, CorporateId).ToList();
            }
        }


        /// <summary>
        /// Builds raw SQL against vw_QuotationMaster by string concatenation. The WHERE target is
        /// TravellerId if positive, else MangerId if positive, else UserId; a positive BranchId is
        /// appended. Flag records whether any of the three optional ids was given. The filter type
        /// then decides which date clause, if any, is appended. An undefined filter type with no
        /// optional id returns an empty list without querying.
        /// </summary>
        public static List<vw_QuotationMaster> FetchDetailbyFiltertype(int UserId, string FilterType, int TravellerId, int BranchId, int MangerId)
        {
            using (STPEntities entity = new STPEntities())
            {
                var query = "";
                if (TravellerId > 0)
                {
                    query = "Select * from vw_QuotationMaster where ";
                }
                else if (MangerId > 0)
                {
                    query = "Select * from vw_QuotationMaster where ";
                }
                else
                {
                    query = "Select * from vw_QuotationMaster where UserId=" + UserId;
                }
                bool Flag = false;
                if (TravellerId > 0 || BranchId > 0 || MangerId > 0)
                {
                    Flag = true;
                    if (TravellerId > 0)
                    {
                        query += "UserId=" + TravellerId;
                    }
                    else if (MangerId > 0)
                    {
                        query += "UserId=" + MangerId;
                    }

                    if (BranchId > 0)
                    {
                        query += "and Branchid =" + BranchId;
                    }
                }

                // Enum.IsDefined with a string is a case-sensitive name lookup. Null or empty
                // input is replaced by a blank, which is never a defined name, so it counts as
                // undefined. Undefined filter types with an optional id run the query with no date
                // clause.
                if (!Enum.IsDefined(typeof(En_Dashboard_FilterType), (!string.IsNullOrEmpty(FilterType) ? FilterType : " ")) && Flag)
                {
                    return entity.ExecuteStoreQuery<vw_QuotationMaster>(query).ToList();
                }

                else if (FilterType == En_Dashboard_FilterType.Today.ToString())
                {
                    // DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0) is midnight today, so only rows
                    // created today match.
                    query += "and  CAST( CreatedOn as DATE) = DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0)";
                    return entity.ExecuteStoreQuery<vw_QuotationMaster>(query).ToList();
                }

                else if (FilterType == En_Dashboard_FilterType.ThisWeek.ToString())
                {
                    // DATEDIFF in weeks from day 0, which SQL Server treats as a Monday, gives the
                    // Monday starting the week. Taking it from yesterday keeps a Sunday inside the
                    // week that began the previous Monday. The upper bound is midnight tomorrow,
                    // so all of today is included.
                    query += "and  CAST( CreatedOn as DATE) >=  DATEADD(wk,DATEDIFF(wk,0, GETDATE() -1 ),0)" +
                       "AND CAST( CreatedOn as DATE) < DATEADD(DAY, DATEDIFF(DAY, -1, GETDATE()), 0)";
                    return entity.ExecuteStoreQuery<vw_QuotationMaster>(query).ToList();
                }

                else if (FilterType == En_Dashboard_FilterType.ThisMonth.ToString())
                {
                    // Lower bound is the first day of the current month, with no upper bound.
                    query += " and CAST( CreatedOn as DATE) >= dateadd(MONTH,datediff(MONTH,0,getdate()),0)";
                    return entity.ExecuteStoreQuery<vw_QuotationMaster>(query).ToList();
                }
                return new List<vw_QuotationMaster>();

            }
        }

        /// <summary>
        /// Maps the filter name onto the procedure's second argument: Today gives 1, ThisWeek gives
        /// 7, and ThisMonth or an undefined name gives null. The UserId is passed through unchanged
        /// in those cases.
        /// </summary>
        public static List<spDashquotebyservice_Result> FetchQuoteByService(int? UserId, string FilterType)
        {
            using (STPEntities entity = new STPEntities())
            {
                if (!Enum.IsDefined(typeof(En_Dashboard_FilterType), (!string.IsNullOrEmpty(FilterType) ? FilterType : " ")))
                {
                    return entity.spDashquotebyservice(UserId, null).ToList();
                }

                else if (FilterType == En_Dashboard_FilterType.Today.ToString())
                {
                    return entity.spDashquotebyservice(UserId, 1).ToList();
                }

                else if (FilterType == En_Dashboard_FilterType.ThisWeek.ToString())
                {
                    return entity.spDashquotebyservice(UserId, 7).ToList();
                }

                else if (FilterType == En_Dashboard_FilterType.ThisMonth.ToString())
                {
                    return entity.spDashquotebyservice(UserId, null).ToList();
                }

                // Reached only when FilterType is a defined En_Dashboard_FilterType name other
                // than the three above. Both user and period are then passed as null.
                return entity.spDashquotebyservice(null, null).ToList();

            }
        }

        /// <summary>
        /// Same filter-name mapping as FetchQuoteByService: Today gives 1, ThisWeek gives 7,
        /// ThisMonth and undefined names give null, and other defined names clear the user too.
        /// </summary>
        public static List<spDashquotecount_Result> FetchQuoteSummary(int? UserId, string FilterType)
        {
            using (STPEntities entity = new STPEntities())
            {
                if (!Enum.IsDefined(typeof(En_Dashboard_FilterType), (!string.IsNullOrEmpty(FilterType) ? FilterType : " ")))
                {
                    return entity.spDashquotecount(UserId, null).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.Today.ToString())
                {
                    return entity.spDashquotecount(UserId, 1).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.ThisWeek.ToString())
                {
                    return entity.spDashquotecount(UserId, 7).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.ThisMonth.ToString())
                {
                    return entity.spDashquotecount(UserId, null).ToList();
                }
                return entity.spDashquotecount(null, null).ToList();

            }
        }

        public static List<spGetQuotationBookingDetail_Result> GetQuotationBookingDetail(int QuotationId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.spGetQuotationBookingDetail(QuotationId).ToList();

            }
        }

        /// <summary>
        /// FilterType defaults to null, which takes the undefined-name branch and passes a null
        /// period for the given user.
        /// </summary>
        public static List<spDashboardTripcount_Result> FetchDashboardTripHotelCount(int? UserId, string FilterType = null)
        {
            using (STPEntities entity = new STPEntities())
            {
                if (!Enum.IsDefined(typeof(En_Dashboard_FilterType), (!string.IsNullOrEmpty(FilterType) ? FilterType : " ")))
                {
                    return entity.spDashboardTripcount(UserId, null).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.Today.ToString())
                {
                    return entity.spDashboardTripcount(UserId, 1).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.ThisWeek.ToString())
                {
                    return entity.spDashboardTripcount(UserId, 7).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.ThisMonth.ToString())
                {
                    return entity.spDashboardTripcount(UserId, null).ToList();
                }
                return entity.spDashboardTripcount(null, null).ToList();
            }
        }

        /// <summary>
        /// Case-insensitive substring match on QutationNo, returning whole QuotationMaster entities
        /// newest id first with no row limit.
        /// </summary>
        public static JsonResult FetchQuotationForAutocomplete(string term)
        {
            using (STPEntities entity = new STPEntities())
            {
                var data = entity.QuotationMaster.Where(c => c.QutationNo.ToLower().Contains(term.ToLower())
               || c.QutationNo.ToLower().Contains(term.ToLower())).OrderByDescending(o => o.QutationId).ToList();

                var jsonResult = new JsonResult(data);
                return jsonResult;
            }
        }
        /// <summary>
        /// Matches the term in either the lead pax name or the quotation number,
        /// case-insensitively. It keeps only rows of the given corporate or sub-agency whose status
        /// is Open or Quoted, newest first.
        /// </summary>
        public static JsonResult QuotationForAutocomplete(int CorpId, int SubId, string term)
        {
            using (STPEntities entity = new STPEntities())
            {
                var lstStatus = new List<String>();
                lstStatus.Add(En_QuotationStatus.Open.ToString());
                lstStatus.Add(En_QuotationStatus.Quoted.ToString());

                var data = entity.QuotationMaster.Where(c => (c.LeadPaxName.ToLower().Contains(term.ToLower())
               || c.QutationNo.ToLower().Contains(term.ToLower())) && (c.CorporateId == CorpId || c.SubAgencyId == SubId) && (lstStatus.Contains(c.Status))).OrderByDescending(o => o.QutationId).ToList();

                var jsonResult = new JsonResult(data);
                return jsonResult;
            }
        }

        /// <summary>
        /// SingleOrDefault throws when two rows share the number, and no match makes .QutationId
        /// throw on null. Both cases are caught and logged and return 0, so 0 means "not found or
        /// not unique".
        /// </summary>
        public static int FetchQoutationIdByNameNo(string QuotationNo)
        {
            using (STPEntities entity = new STPEntities())
            {
                try
                {
                    return entity.QuotationMaster.Where(c => c.QutationNo == QuotationNo).SingleOrDefault().QutationId;
                }
                catch (Exception ex)
                {
                    Log.Error($"Error in FetchQoutationIdByNameNo QuotationNo " + QuotationNo, ex);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns null both when no quotation has the status id and when several do, because
        /// SingleOrDefault throws on duplicates and the catch returns null.
        /// </summary>
        public static QuotationMaster FetchQoutationByQuotationStatusId(int QSId)
        {
            using (STPEntities entity = new STPEntities())
            {
                try
                {
                    return entity.QuotationMaster.Where(c => c.QuotationStatusId == QSId).SingleOrDefault();
                }
                catch (Exception ex)
                {
                    Log.Error($"Error in FetchQoutationByQuotationStatusId QSId {QSId}", ex);
                    return null;
                }
            }

        }

        /// <summary>
        /// Stamps the help-desk id from session when a help-desk login is stored, then inserts.
        /// After SaveChanges, Entity Framework has filled in the generated key on the returned
        /// object, so callers can use its QutationId.
        /// </summary>
        public static QuotationMaster Add(QuotationMaster objQuotationMaster)
        {
            try
            {

                using (STPEntities entity = new STPEntities())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskLoginDetails.ToString()) != null)
                    {
                        var data = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskLoginDetails.ToString()); 
                        if (data != null)
                        {
                            objQuotationMaster.HelpDeskId = data.HelpDeskId;
                        }
                    }
                    entity.QuotationMaster.Add(objQuotationMaster);
                    entity.SaveChanges();
                    return objQuotationMaster;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Add to QuotationMaster", ex);
                throw;
            }
        }
        /// <summary>
        /// Always overwrites ModifyOn with the current time. It also restores SearchId from the
        /// stored row, so any SearchId on the passed object is replaced.
        /// </summary>
        public static void UpdateQuotationMaster(QuotationMaster objQuotationMaster)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskLoginDetails.ToString()) != null)
                    {
                        var data = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskLoginDetails.ToString());
                        if (data != null)
                        {
                            objQuotationMaster.HelpDeskId = data.HelpDeskId;
                        }
                    }
                    objQuotationMaster.ModifyOn = DateTime.Now;
                    // FetchByQuotationId uses its own context, so reading the stored row does not
                    // start tracking a second instance in this context. A missing quotation makes
                    // objold null and the next line throws.
                    var objold = FetchByQuotationId(objQuotationMaster.QutationId);
                    objQuotationMaster.SearchId = objold.SearchId;
                    // Entity Framework Core's Update also walks loaded navigations. Children
                    // loaded by FetchById are marked modified, and children with an unset key are
                    // marked for insert.
                    entity.QuotationMaster.Update(objQuotationMaster);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdateQuotationMaster", ex);
                throw;
            }
        }

        /// <summary>
        /// The status is passed as a QuotationStatus Value. Status and QuotationStatusId are both
        /// set from the looked-up row so they stay consistent. An unknown value saves nothing and
        /// raises no error.
        /// </summary>
        public static void UpdateQuotationStatus(string status, int QuotationId)
        {
            try
            {
                QuotationMaster objQuotationMaster = new QuotationMaster();
                objQuotationMaster = FetchById(QuotationId);
                QuotationStatus objQS = FetchQuotationStatusByValue(status);
                if (objQS != null)
                {
                    objQuotationMaster.Status = objQS.Value;
                    objQuotationMaster.QuotationStatusId = objQS.Id;
                    UpdateQuotationMaster(objQuotationMaster);
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in UpdateQuotationStatus Status {status} QuotationId {QuotationId}", ex);
                throw;
            }
        }

        /// <summary>
        /// Inserts one detail line with the session help-desk id when present. The QuotationId must
        /// already be set by the caller.
        /// </summary>
        public static void AddQuotationDetail(QuotationDetails objQuotationDetails)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskLoginDetails.ToString()) != null)
                    {
                        var data = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskLoginDetails.ToString());
                        if (data != null)
                        {
                            objQuotationDetails.HelpDeskId = data.HelpDeskId;
                        }
                    }
                    entity.QuotationDetails.Add(objQuotationDetails);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddQuotationDetail", ex);
                throw;
            }
        }

        /// <summary>
        /// Every line gets the given QuotationId, overwriting its own, and all lines are inserted
        /// with a single SaveChanges. If the save fails, none are written.
        /// </summary>
        public static void AddMulitipleQuotationDetail(List<QuotationDetails> lstQuotationDetails, int QuotationId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    foreach (var objQuotationDetails in lstQuotationDetails)
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskLoginDetails.ToString()) != null)
                        {
                            var data = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskLoginDetails.ToString());
                            if (data != null)
                            {
                                objQuotationDetails.HelpDeskId = data.HelpDeskId;
                            }
                        }
                        objQuotationDetails.QuotationId = QuotationId;
                        entity.QuotationDetails.Add(objQuotationDetails);
                    }
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in AddMulitipleQuotationDetail QuotationId {QuotationId}", ex);
                throw;
            }
        }
        /// <summary>
        /// With IsIssue, marks the detail line booked. With a PNR and a stored Flight_Summary, the
        /// PNR is written into that JSON. The detail is saved first; then, for an issued line with
        /// a quotation, the master is moved to Quoted through UpdateQuotationMaster. The two saves
        /// use separate contexts, so a failure in the second leaves the detail already saved.
        /// </summary>
        public static void AddQuoteBookStatus(int QuotationDetailId, string PNRNo = null, bool IsIssue = true)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    QuotationDetails objQuotationDetails = FetchQuotationDetailById(QuotationDetailId);
                    if (IsIssue)
                    {
                        objQuotationDetails.IsBook = true;
                    }
                    if (!string.IsNullOrEmpty(PNRNo) && objQuotationDetails.Flight_Summary != null)
                    {
                        // Round-trips Flight_Summary through Quotation_FlightSummary. Any JSON
                        // properties not on that type are dropped when it is serialised again.
                        Quotation_FlightSummary obj = JsonConvert.DeserializeObject<Quotation_FlightSummary>(objQuotationDetails.Flight_Summary);
                        obj.PNRNo = PNRNo;
                        objQuotationDetails.Flight_Summary = JsonConvert.SerializeObject(obj);
                    }

                    entity.QuotationDetails.Update(objQuotationDetails);
                    entity.SaveChanges();
                    if (IsIssue && objQuotationDetails.QuotationId > 0)
                    {
                        QuotationMaster objQuotationMaster = FetchByQuotationId(objQuotationDetails.QuotationId);
                        if (objQuotationMaster != null)
                        {
                            QuotationStatus objQS = FetchQuotationStatusByValue(En_QuotationStatus.Quoted.ToString());
                            if (objQS != null)
                            {
                                objQuotationMaster.Status = objQS.Value;
                                objQuotationMaster.QuotationStatusId = objQS.Id;
                                UpdateQuotationMaster(objQuotationMaster);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in AddMulitipleQuotationDetail QuotationId {QuotationDetailId} PNRNo {PNRNo}", ex);
                throw;
            }
        }

        /// <summary>
        /// Loads the tracked row and copies the listed fields from the argument. Columns not
        /// listed, such as QuotationId, keep their stored values. A detail id that does not exist
        /// leaves obj null, and the first assignment throws.
        /// </summary>
        public static void UpdateQuotationDetail(QuotationDetails objQuotationDetails)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskLoginDetails.ToString()) != null)
                    {
                        var data = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskLoginDetails.ToString());
                        if (data != null)
                        {
                            objQuotationDetails.HelpDeskId = data.HelpDeskId;
                        }
                    }
                    var obj = entity.QuotationDetails.Where(c => c.QuotationDetailId == objQuotationDetails.QuotationDetailId).FirstOrDefault();

                    obj.AirlineCode = objQuotationDetails.AirlineCode;
                    obj.ItemType = objQuotationDetails.ItemType;
                    obj.FlightTripType = objQuotationDetails.FlightTripType;
                    obj.Class = objQuotationDetails.Class;
                    obj.AdultCount = objQuotationDetails.AdultCount;
                    obj.ChildCount = objQuotationDetails.ChildCount;
                    obj.InfantCount = objQuotationDetails.InfantCount;
                    obj.SeniorCount = objQuotationDetails.SeniorCount;
                    obj.NoOfPax = objQuotationDetails.NoOfPax;
                    obj.Price = objQuotationDetails.Price;
                    obj.Rules = objQuotationDetails.Rules;
                    obj.Flight_Summary = objQuotationDetails.Flight_Summary;
                    obj.HotelName = objQuotationDetails.HotelName;
                    obj.Hotel_Location = objQuotationDetails.Hotel_Location;
                    obj.Hotel_City = objQuotationDetails.Hotel_City;
                    obj.Hotel_CheckInDate = objQuotationDetails.Hotel_CheckInDate;
                    obj.Hotel_CheckOutDate = objQuotationDetails.Hotel_CheckOutDate;
                    obj.Hotel_NoOfRooms = objQuotationDetails.Hotel_NoOfRooms;
                    obj.Hotel_NoOfNights = objQuotationDetails.Hotel_NoOfNights;
                    obj.Hotel_Price = objQuotationDetails.Hotel_Price;
                    obj.Hotel_Summary = objQuotationDetails.Hotel_Summary;
                    obj.Ins_PolicyName = objQuotationDetails.Ins_PolicyName;
                    obj.Ins_Destination = objQuotationDetails.Ins_Destination;
                    obj.Ins_StartDate = objQuotationDetails.Ins_StartDate;
                    obj.Ins_EndDate = objQuotationDetails.Ins_EndDate;
                    obj.Ins_Duration = objQuotationDetails.Ins_Duration;
                    obj.Ins_Price = objQuotationDetails.Ins_Price;
                    obj.Ins_Rules = objQuotationDetails.Ins_Rules;
                    obj.MG_ServiceName = objQuotationDetails.MG_ServiceName;
                    obj.MG_Airport = objQuotationDetails.MG_Airport;
                    obj.MG_ServiceType = objQuotationDetails.MG_ServiceType;
                    obj.MG_OriginDestination = objQuotationDetails.MG_OriginDestination;
                    obj.MG_TravelDate = objQuotationDetails.MG_TravelDate;
                    obj.MG_Price = objQuotationDetails.MG_Price;
                    obj.MG_Description = objQuotationDetails.MG_Description;
                    obj.Other_ServiceName = objQuotationDetails.Other_ServiceName;
                    obj.Other_From = objQuotationDetails.Other_From;
                    obj.Other_To = objQuotationDetails.Other_To;
                    obj.Other_Duration = objQuotationDetails.Other_Duration;
                    obj.Other_ServiceDescription = objQuotationDetails.Other_ServiceDescription;
                    obj.Other_Price = objQuotationDetails.Other_Price;
                    obj.Other_Service_Rules = objQuotationDetails.Other_Service_Rules;
                    // Copies the argument's HelpDeskId, which already carries the session stamp
                    // set above when a help-desk login exists.
                    obj.HelpDeskId = objQuotationDetails.HelpDeskId;
                    obj.SearchId = objQuotationDetails.SearchId;
                    obj.Hotel_Code = objQuotationDetails.Hotel_Code;
                    obj.MG_ListProductCode = objQuotationDetails.MG_ListProductCode;
                    obj.AgentFee = objQuotationDetails.AgentFee;
                    obj.Supplier = objQuotationDetails.Supplier;
                    obj.AgentFeeOperation = objQuotationDetails.AgentFeeOperation;
                    obj.IsBook = objQuotationDetails.IsBook;
                    obj.Ins_AreaOfCover = objQuotationDetails.Ins_AreaOfCover;
                    obj.Ins_EmergencyMedical = objQuotationDetails.Ins_EmergencyMedical;
                    obj.Ins_TravelInconvenience = objQuotationDetails.Ins_TravelInconvenience;
                    obj.Ins_Terrorism = objQuotationDetails.Ins_Terrorism;
                    obj.Ins_AdventureSport = objQuotationDetails.Ins_AdventureSport;
                    obj.Flight_OrgDepartureDate = objQuotationDetails.Flight_OrgDepartureDate;
                    obj.Flight_OrgReturnDate = objQuotationDetails.Flight_OrgReturnDate;
                    obj.Flight_ExtraBagDetail = objQuotationDetails.Flight_ExtraBagDetail;
                    obj.IsSelected = objQuotationDetails.IsSelected;
                    entity.QuotationDetails.Update(obj);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdateQuotationDetail", ex);
                throw;
            }
        }

        /// <summary>
        /// Children are removed before the master: history and its files first, then detail lines,
        /// then the master row, so no child rows still reference it. Each step opens its own
        /// context and saves on its own, so a failure partway leaves the earlier deletions in
        /// place.
        /// </summary>
        public static void DeleteQuotation(int QuotationtId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    DeleteQuotationHistory(QuotationtId);
                    DeleteAllQuotationItem(QuotationtId);  //Remove Item From Quotation Details
                    QuotationMaster objQuotationMaster = new QuotationMaster();
                    // FetchById returns a detached entity from another context. It has to be
                    // attached here before Remove can track the deletion.
                    objQuotationMaster = FetchById(QuotationtId);
                    entity.QuotationMaster.Attach(objQuotationMaster);
                    entity.QuotationMaster.Remove(objQuotationMaster);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteQuotation QuotationtId {QuotationtId}", ex);
                throw;
            }
        }

        /// <summary>
        /// Fetches the line through another context and attaches it here to delete it. An unknown
        /// id passes null to Attach, which throws, and the error is logged and rethrown.
        /// </summary>
        public static void DeleteQuotationDetail(int id)
        {
            try
            {

                using (STPEntities entity = new STPEntities())
                {
                    QuotationDetails objQuotationDetails = new QuotationDetails();
                    objQuotationDetails = FetchQuotationDetailById(id);
                    entity.QuotationDetails.Attach(objQuotationDetails);
                    entity.QuotationDetails.Remove(objQuotationDetails);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteQuotationDetail QuotationtId {id}", ex);
                throw;
            }
        }

        public static void DeleteAllQuotationItem(int QuotationId)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // ToList materialises the rows before removing them, so the query is not
                    // enumerated while the tracked set changes.
                    foreach (var itm in entity.QuotationDetails.Where(c => c.QuotationId == QuotationId).ToList())
                    {
                        entity.QuotationDetails.Attach(itm);
                        entity.QuotationDetails.Remove(itm);
                    }
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteQuotationDetail QuotationtId {QuotationId}", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns true only when no quotation already uses the number. The comparison is whatever
        /// the database collation applies.
        /// </summary>
        public static bool IsUniqueQuotationNo(string QuotationNo)
        {
            using (STPEntities entity = new STPEntities())
            {
                var obj = entity.QuotationMaster.Where(c => c.QutationNo == QuotationNo).FirstOrDefault();
                if (obj == null)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns the first GrandTotal from the procedure, or null when it returns no rows.
        /// </summary>
        public static decimal? GetGrandTotalByQuotationId(int QuotationId)
        {
            using (STPEntities entity = new STPEntities())
            {
                var obj = entity.spGetGrandTotalByQuotationId(QuotationId).Select(s => s.GrandTotal).FirstOrDefault();
                return obj;
            }
        }

        public static void AddQuotationHistory(QuotationHistory obj)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    entity.QuotationHistory.Add(obj);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddQuotationHistory", ex);
                throw;
            }
        }

        public static void DeleteQuotationHistory(int Quotationid)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    // History rows come detached from FetchQuotationHistory and are attached below
                    // to delete them. For PDFName "Q1", the files checked are ContentRootPath +
                    // "wwwroot\Quotation\Q1.html" and the matching ".pdf".
                    foreach (var itm in FetchQuotationHistory(Quotationid))
                    {
                        try
                        {
                            if (File.Exists(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Quotation".Replace("~", "").Replace("/", "\\") + "\\" + itm.PDFName + ".html"))
                                File.Delete(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Quotation".Replace("~", "").Replace("/", "\\") + "\\" + itm.PDFName + ".html");
                            if (File.Exists(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Quotation".Replace("~", "").Replace("/", "\\") + "\\" + itm.PDFName + ".pdf"))
                                File.Delete(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Quotation".Replace("~", "").Replace("/", "\\") + "\\" + itm.PDFName + ".pdf");
                        }
                        catch (Exception)
                        {

                        }

                        entity.QuotationHistory.Attach(itm);
                        entity.QuotationHistory.Remove(itm);
                    }
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteQuotationHistory Quotationid {Quotationid}", ex);
                throw;
            }
        }

        public static void AddQuotationDocument(DocumentMaster obj)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    entity.DocumentMaster.Add(obj);
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in AddQuotationDocument", ex);
                throw;
            }
        }

        /// <summary>
        /// Removes every DocumentMaster row with the given id and does nothing when none match.
        /// </summary>
        public static void DeleteDocumentQuotationItem(int doc_id)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    foreach (var itm in entity.DocumentMaster.Where(c => c.id == doc_id).ToList())
                    {
                        entity.DocumentMaster.Attach(itm);
                        entity.DocumentMaster.Remove(itm);
                    }
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in DeleteDocumentQuotationItem DocumentId {doc_id}", ex);
                throw;
            }
        }

        /// <summary>
        /// Ordered by DisplayOrder, then Name. FetchGridData scans this list to turn a status Value
        /// into its Name.
        /// </summary>
        public static List<QuotationStatus> FetchQuotationStatusAll()
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationStatus.OrderBy(q => q.DisplayOrder).ThenBy(q => q.Name).ToList();
            }
        }

        public static QuotationStatus FetchQuotationStatusById(int QuotationStatusId)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationStatus.Where(f => f.Id == QuotationStatusId).SingleOrDefault();
            }
        }

        /// <summary>
        /// SingleOrDefault throws if two status rows share the same Value. That exception then
        /// surfaces through UpdateQuotationStatus and AddQuoteBookStatus.
        /// </summary>
        public static QuotationStatus FetchQuotationStatusByValue(string Value)
        {
            using (STPEntities entity = new STPEntities())
            {
                return entity.QuotationStatus.Where(f => f.Value == Value).SingleOrDefault();
            }
        }

        public static JsonResult FetchQuotationStatusGridData(GridSettings grid)
        {
            using (STPEntities entity = new STPEntities())
            {
                // Projects the status rows to a flat shape before paging, so only these four
                // columns reach the grid.
                var data = entity.QuotationStatus.Select(QS => new
                {
                    Id = QS.Id,
                    Name = QS.Name,
                    Value = QS.Value,
                    DisplayOrder = QS.DisplayOrder
                });
                int totalRecord;

                var query = data.GridCommonSettings(grid, out totalRecord);

                var jsonResult = new JsonResult(new
                {
                    TotalPages = (int)Math.Ceiling((decimal)totalRecord / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalRecords = totalRecord,
                    Results = query.ToArray()
                });
                return jsonResult;
            }
        }

        /// <summary>
        /// Looks the row up in one context and removes it in another. An unknown id is a silent
        /// no-op.
        /// </summary>
        public static void DeleteQuotationStatus(int QuotationStatusId)
        {
            QuotationStatus obj = FetchQuotationStatusById(QuotationStatusId);
            if (obj != null)
            {
                using (STPEntities entity = new STPEntities())
                {
                    entity.QuotationStatus.Attach(obj);
                    entity.QuotationStatus.Remove(obj);
                    entity.SaveChanges();
                }
            }
        }

        public static void InsertQuotationStatus(QuotationStatus objQuotationStatus)
        {
            using (STPEntities entity = new STPEntities())
            {
                entity.QuotationStatus.Add(objQuotationStatus);
                entity.SaveChanges();
            }
        }

        /// <summary>
        /// A null argument is ignored. Otherwise the whole row is overwritten by key with the
        /// object's values.
        /// </summary>
        public static void UpdateQuotationStatus(QuotationStatus objQuotationStatus)
        {
            using (STPEntities entity = new STPEntities())
            {
                if (objQuotationStatus != null)
                {
                    entity.QuotationStatus.Update(objQuotationStatus);
                    entity.SaveChanges();
                }
            }
        }
        /// <summary>
        /// A PaxId above 0 marks an existing passenger row for update. A PaxId of 0 or less inserts
        /// a new row.
        /// </summary>
        public static void UpdateQuotationPaxDetails(QuotationPaxDetails objQuotationPaxDetails)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    if (objQuotationPaxDetails.PaxId > 0)
                    {
                        entity.QuotationPaxDetails.Update(objQuotationPaxDetails);
                    }
                    else
                    {
                        entity.QuotationPaxDetails.Add(objQuotationPaxDetails);
                    }
                    entity.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in UpdateQuotationPaxDetails", ex);
                throw;
            }
        }
        /// <summary>
        /// Returns all passenger rows for the quotation, or an empty list.
        /// </summary>
        public static List<QuotationPaxDetails> GetQuotationPaxDetailsByQutationId(int QuotationId)
        {
            using (STPEntities entity = new STPEntities())
            {
                var data = entity.QuotationPaxDetails.Where(q => q.QuotationId == QuotationId).ToList();
                return data;
            }
        }

        /// <summary>
        /// Copies the model onto the stored quotation loaded with its children. A missing quotation
        /// makes FetchById return null, and the first assignment throws. Nothing is saved here; the
        /// returned entity is detached.
        /// </summary>
        public static QuotationMaster QuotationMasterModelToQuotationMaster(QuotationMasterModel quotationMasterModel)
        {
            QuotationMaster objQM = new QuotationMaster();
            objQM = FetchById(quotationMasterModel.QutationId);
            objQM.SearchId = quotationMasterModel.SearchId;
            objQM.LeadPaxEmail = quotationMasterModel.LeadPaxEmail;
            objQM.LeadPaxName = quotationMasterModel.LeadPaxName;
            objQM.LeadPaxPhone = quotationMasterModel.LeadPaxPhone;
            objQM.CCEmails = quotationMasterModel.CCEmails;
            objQM.Status = quotationMasterModel.Status;
            objQM.LostReason = quotationMasterModel.LostReason;
            objQM.LostTo = quotationMasterModel.LostTo;
            objQM.ContactNo = quotationMasterModel.ContactNo;
            objQM.ContactEmail = quotationMasterModel.ContactEmail;
            objQM.TotalPrice = quotationMasterModel.TotalPrice;
            objQM.CreatedBy = quotationMasterModel.CreatedBy;
            objQM.CreatedOn = quotationMasterModel.CreatedOn;
            objQM.ModifyBy = quotationMasterModel.ModifyBy;
            objQM.ModifyOn = quotationMasterModel.ModifyOn;
            objQM.LeadPaxUserId = quotationMasterModel.LeadPaxUserId;
            objQM.HelpDeskId = quotationMasterModel.HelpDeskId;
            objQM.QuotationStatusId = quotationMasterModel.QuotationStatusId;
            objQM.TravelDateList = quotationMasterModel.TravelDateList;
            if (quotationMasterModel.QuotationDetailsModel != null && quotationMasterModel.QuotationDetailsModel.Count > 0)
            {
                // Detail values are matched by position: the model's item i updates the i-th
                // loaded detail line. ToList creates a new list each time but holds the same
                // entity objects, so the assignments stick. More model items than loaded lines
                // throws ArgumentOutOfRangeException.
                int count = 0;
                foreach (var itm in quotationMasterModel.QuotationDetailsModel)
                {
                    objQM.QuotationDetails.ToList()[count].Price = itm.Price;
                    objQM.QuotationDetails.ToList()[count].Rules = itm.Rules;
                    objQM.QuotationDetails.ToList()[count].Hotel_Price = itm.Hotel_Price;
                    objQM.QuotationDetails.ToList()[count].Ins_Price = itm.Ins_Price;
                    objQM.QuotationDetails.ToList()[count].MG_Price = itm.MG_Price;
                    objQM.QuotationDetails.ToList()[count].Other_Price = itm.Other_Price;
                    objQM.QuotationDetails.ToList()[count].AgentFee = itm.AgentFee;
                    objQM.QuotationDetails.ToList()[count].IsSelected = itm.IsSelected;
                    count++;
                }
            }
            // The loaded passenger collection is replaced by new objects built from the model.
            // Items keep their PaxId, so when saved through Update, rows with a key are updated
            // and rows with PaxId 0 are inserted.
            if (quotationMasterModel.QuotationPaxDetailsModel != null && quotationMasterModel.QuotationPaxDetailsModel.Count > 0)
            {
                List<QuotationPaxDetails> obj = new List<QuotationPaxDetails>();
                foreach (var itm in quotationMasterModel.QuotationPaxDetailsModel)
                {
                    var objn = new QuotationPaxDetails();
                    objn.PaxId = itm.PaxId;
                    objn.QuotationId = itm.QuotationId;
                    objn.Type = itm.Type;
                    objn.FirstName = itm.FirstName;
                    objn.LastName = itm.LastName;
                    objn.DOB = itm.DOB;
                    objn.Title = itm.Title;
                    objn.Gender = itm.Gender;
                    objn.DocumentNumber = itm.DocumentNumber;
                    objn.DocumentCountry = itm.DocumentCountry;
                    objn.DocumentNationality = itm.DocumentNationality;
                    objn.DocumentExpireDate = itm.DocumentExpireDate;
                    objn.MealPreference = itm.MealPreference;
                    objn.Seat = itm.Seat;
                    objn.CarrierCode = itm.CarrierCode;
                    objn.FFNo = itm.FFNo;
                    obj.Add(objn);
                }
                objQM.QuotationPaxDetails = obj;
            }
            return objQM;
        }

        /// <summary>
        /// Returns the first quotation with the number, or null. Errors are logged with the number
        /// and rethrown.
        /// </summary>
        public static QuotationMaster FetchQuotationByQutationNo(string QutationNo)
        {
            try
            {
                using (STPEntities entity = new STPEntities())
                {
                    return entity.QuotationMaster.Where(c => c.QutationNo == QutationNo).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {

                Log.Error("Error in FetchQuotationByQutationNo QutationNo " + QutationNo, ex);
                throw;
            }
        }
    }
}
