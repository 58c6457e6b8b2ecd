/*
 * Reads, writes and notifies about credit voucher requests, using the vw_Credit_Request view for
 * display and filtering and the Credit_Request and CRRequestApprovalDetails tables for changes.
 * Every method opens its own STPEntities context and disposes it before returning, so returned
 * entities are detached and helper calls such as Fetch_CreditRequest_By_Id never share a context
 * with their caller. A typical flow is Insert for a new request, Edit and
 * UpdateCRRequestApprovalDetails when a decision is made, then the SendMail and Notify methods to
 * tell the parties. Insert, Edit and the mail methods read the HTTP session, so they must run
 * inside a request that has a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MELTAFEN.Models;
using MELTAFEN.Data;
using TalviNex;
using TalviNex.Classes;
using STPSessionHelper;
using System.Data;
using ZentaVik;
using VALDEDOR.Users;
using static TalviNex.Classes.Constants_PartialTicketing;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace VALDEDOR.CRVoucher
{
    public static class CRVoucherBL
    {
        #region "Common Method"
        /// <summary>
        /// Returns the first view row with this RequestId, or null when there is none. The mail
        /// methods use the result without a null check, so a missing id ends up in their catch
        /// blocks.
        /// </summary>
        public static vw_Credit_Request FetchDetailById(int Id)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.vw_Credit_Request.Where(c => c.RequestId == Id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Matches the literal status "Approved" and excludes deactivated rows. Returns an empty
        /// list when nothing matches.
        /// </summary>
        public static List<vw_Credit_Request> FetchApprovedByUserId(int UserId, int CompanyId, string Type)
        {
            using (STPEntities STPContext = new STPEntities())
            {
                return STPContext.vw_Credit_Request.Where(c => c.Request_By == UserId && c.Status == "Approved" && c.CompanyId == CompanyId && c.Type == Type && c.IsDeactive == false).ToList();
            }
        }
        /// <summary>
        /// Runs the stored procedure synchronously by blocking on .Result. GridCommonSettings then
        /// applies the grid's paging and sorting to the results and reports the unpaged total
        /// through count.
        /// </summary>
        public static JsonResult FetchGridData(GridSettings grid, DateTime? FromDate, DateTime? ToDate, int UserId)
        {
            using (STPEntities db = new STPEntities())
            {
                // A local copy of the user id, read by the projection below to compute
                // IsElipsVisible.
                int _userId = UserId;
                var crdlst = db.Procedures.Usp_GetAllCRRequestsAsync(UserId, FromDate, ToDate).Result.AsQueryable().GridCommonSettings(grid, out int count);
                // TotalPages rounds up. For example, count 45 with PageSize 10 gives Ceiling(4.5)
                // = 5. RequestTo joins the approver name and the status, such as "Name - Pending".
                // IsElipsVisible is "0" when the caller made the request or an approver is already
                // recorded, and "1" otherwise.
                var response = new
                {
                    TotalPages = (int)Math.Ceiling((double)count / grid.PageSize),
                    CurrentPage = grid.PageIndex,
                    TotalCount = count,
                    ResultSet = crdlst.Select(host => new
                    {
                        RequestId = host.RequestId,
                        CompanyName = host.CompanyName,
                        Request_On = host.Request_On,
                        VoucherCode = host.VoucherCode,
                        Requested_Amount = host.Requested_Amount,
                        Request_Remarks = host.Request_Remarks,
                        RequestBy = host.RequestBy,
                        RequestTo = host.RequestTo + " - " + host.ApprovalStatus,
                        Approval_Required_Before = host.Approval_Required_Before,
                        ReportedToId = host.ReportedToId,
                        ApprovalStatus = host.ApprovalStatus,
                        IsDeactive = host.IsDeactive,
                        IsElipsVisible = host.Request_By == _userId || host.Approval_By != null ? "0" : "1",
                        ProxyUserId = host.ProxyUserId,

                    }).ToArray()
                };

                // ToArray has already materialized the rows, so the JSON result does not depend on
                // the context that is disposed next.
                return new JsonResult(response);
            }
        }

        /// <summary>
        /// Returns at most five rows for the company, newest Request_On first, leaving out the
        /// request currently being viewed. The companyCode argument is compared with CompanyId.
        /// </summary>
        public static List<vw_Credit_Request> Fetch_Last_Five_CreditRequest_History_By_CompanyCode(int companyCode, int exclude_requestId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.vw_Credit_Request.Where(c => c.CompanyId == companyCode && c.RequestId != exclude_requestId).OrderByDescending(c => c.Request_On).Take(5).ToList();
            }
        }

        public static Credit_Request Fetch_CreditRequest_By_Id(int requestId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Credit_Request.Where(c => c.RequestId == requestId).FirstOrDefault();
            }
        }

        /// <summary>
        /// Same newest-five rule as above, with no request excluded.
        /// </summary>
        public static List<vw_Credit_Request> Fetch_CreditRequest_By_CompanyId(int CompanyId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.vw_Credit_Request.Where(c => c.CompanyId == CompanyId).OrderByDescending(c => c.Request_On).Take(5).ToList();
            }
        }

        /// <summary>
        /// Returns the five newest requests addressed to the user as approver (Request_To), not the
        /// ones the user raised.
        /// </summary>
        public static List<vw_Credit_Request> Fetch_CreditRequest_By_UserId(int UserId)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.vw_Credit_Request.Where(c => c.Request_To == UserId).OrderByDescending(c => c.Request_On).Take(5).ToList();
            }
        }

        /// <summary>
        /// Selects rows where the user is either approver or requester, from the first day of the
        /// current month onward. dateadd(MONTH, datediff(MONTH,0,getdate()),0) counts whole months
        /// from day zero and adds them back, which maps any day to midnight on the 1st of its
        /// month.
        /// </summary>
        public static List<vw_Credit_Request> FetchCreditRequest_ForDashboard(int UserId)
        {
            using (STPEntities STPContext = new STPEntities())
            {
                return STPContext.ExecuteStoreQuery<vw_Credit_Request>("select * from vw_Credit_Request where (Request_To=" + UserId.ToString() + " or Request_By =" + UserId.ToString() + ") and CAST( Request_On as DATE) >= dateadd(MONTH,datediff(MONTH,0,getdate()),0) Order By Request_On Desc").ToList();
            }
        }
        /// <summary>
        /// Builds one SQL string from the filters. A traveller id takes priority over a manager id,
        /// and both replace the current user's own clause. Example: TravellerId 7, BranchId 3 gives
        /// "select * from vw_Credit_Request where Request_To=7 and Branchid =3". With only BranchId
        /// 3 and UserId 5 it gives "...(Request_To=5 or Request_By =5) and Branchid =3".
        /// </summary>
        public static List<vw_Credit_Request> FetchCreditRequest_byFiltertype(int UserId, string FilterType, int TravellerId, int BranchId, int MangerId)
        {
            using (STPEntities STPContext = new STPEntities())
            {
                string sql = "";
                // Set when any of the three id filters is positive. Only then may the query run
                // without a period filter.
                bool IsParameter = false;
                if (TravellerId > 0)
                {
                    sql = "select * from vw_Credit_Request where ";
                }
                else if (MangerId > 0)
                {
                    sql = "select * from vw_Credit_Request where ";
                }
                else
                    sql = "select * from vw_Credit_Request where (Request_To=" + UserId.ToString() + " or Request_By =" + UserId.ToString() + ")";

                if (TravellerId > 0 || BranchId > 0 || MangerId > 0)
                {
                    IsParameter = true;
                    if (TravellerId > 0)
                        sql = sql + "Request_To=" + TravellerId.ToString();
                    else if (MangerId > 0)
                        sql = sql + "Request_To=" + MangerId.ToString();

                    if (BranchId > 0)
                        sql = sql + " and Branchid =" + BranchId.ToString();
                }

                // Enum.IsDefined with a string checks for an exact, case-sensitive enum member
                // name. A null or empty FilterType is replaced by a single space, which is never a
                // member name, so it counts as undefined. An undefined filter with id filters runs
                // the query unfiltered by date and without ORDER BY.
                if ((!Enum.IsDefined(typeof(En_Dashboard_FilterType), (!string.IsNullOrEmpty(FilterType) ? FilterType : " "))) && IsParameter)
                {
                    return STPContext.ExecuteStoreQuery<vw_Credit_Request>(sql).ToList();
                }
                // Keeps only rows whose Request_On date equals midnight today. The
                // DATEADD/DATEDIFF pair on day strips the time part.
                if (FilterType == En_Dashboard_FilterType.Today.ToString())
                {
                    sql = sql + " and CAST( Request_On as DATE) = DATEADD(day, DATEDIFF(day, 0, GETDATE()), 0) Order By Request_On Desc";
                    return STPContext.ExecuteStoreQuery<vw_Credit_Request>(sql).ToList();
                }
                else if (FilterType == En_Dashboard_FilterType.Week.ToString())
                {
                    // The lower bound is the start of the week found from yesterday's date
                    // (GETDATE() - 1). The upper bound DATEADD(DAY, DATEDIFF(DAY, -1, GETDATE()),
                    // 0) is midnight tomorrow, so all of today is included.
                    sql = sql + "  and CAST( Request_On as DATE) >=  DATEADD(wk,DATEDIFF(wk,0, GETDATE() -1 ),0)" +
                     "and CAST( Request_On as DATE) < DATEADD(DAY, DATEDIFF(DAY, -1, GETDATE()), 0) Order By Request_On Desc";
                    return STPContext.ExecuteStoreQuery<vw_Credit_Request>(sql).ToList();

                }
                else if (FilterType == En_Dashboard_FilterType.Month.ToString())
                {
                    // Same start-of-month bound as FetchCreditRequest_ForDashboard, added to
                    // whatever clauses were built above.
                    sql = sql + "and CAST( Request_On as DATE) >= dateadd(MONTH,datediff(MONTH,0,getdate()),0) Order By Request_On Desc";
                    return STPContext.ExecuteStoreQuery<vw_Credit_Request>(sql).ToList();
                }
                else
                {
                    // Reached when FilterType is not Today, Week or Month and no id filter was
                    // given. The caller gets an empty list, not all rows.
                    return new List<vw_Credit_Request>();
                }
            }
        }

        public static List<vw_Credit_Request> Fetch_CreditRequestApproved_By_CompanyId(int CompanyId)
        {
            using (STPEntities context = new STPEntities())
            {
                // "Approved by someone" here means Approval_By is neither null nor 0, so both
                // values count as no approver. The Status column is not checked.
                return context.vw_Credit_Request.Where(c => c.CompanyId == CompanyId && c.Approval_By != null && c.Approval_By != 0).ToList();
            }
        }

        /// <summary>
        /// Sets the new request to Pending, stamps Request_On with server local time and clears
        /// both viewed flags and the deactivated flag before saving. Errors are logged and
        /// rethrown, so callers see the failure.
        /// </summary>
        public static int Insert(Credit_Request CreditRequest)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    CreditRequest.Status = En_CR_Request_Status.Pending.ToString();
                    CreditRequest.Request_On = DateTime.Now;
                    CreditRequest.Request_To = CreditRequest.Request_To;
                    CreditRequest.IsViewed_Request_By = false;
                    CreditRequest.IsViewed_Request_To = false;
                    CreditRequest.IsDeactive = false;

                    // When a help-desk user is logged in, that user's HelpDeskId is stored on the
                    // request. The session string is checked first so that deserialization only
                    // runs when the key exists.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskUserDetails.ToString()) != null)
                    {
                        var HelpDeskUserDetails = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskUserDetails.ToString());
                        if (HelpDeskUserDetails != null)
                        {
                            CreditRequest.HelpDeskId = HelpDeskUserDetails.HelpDeskId;
                        }
                    }
                    context.Credit_Request.Add(CreditRequest);
                    context.SaveChanges();
                    // EF fills RequestId during SaveChanges, so this returns the new database key.
                    return CreditRequest.RequestId;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Insert CRVoucherBL", ex);
                throw;
            }
        }
        /// <summary>
        /// Reports its outcome as a string instead of throwing. It returns "Success", the full
        /// exception text when saving fails, or a generic message when opening the context fails.
        /// Callers have to compare the returned string to know what happened.
        /// </summary>
        public static string Edit(vw_Credit_RequestModel Credit_Request)
        {
            bool CheckAuthCode = true;
            string str = null;
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    var vw_credit_req = FetchDetailById(Credit_Request.RequestId);
                    User user = context.User.Where(u => u.UserId == Credit_Request.Request_To).FirstOrDefault();

                    if (CheckAuthCode == true)
                    {
                        try
                        {
                            // The entity comes from a separate, already-disposed context, so it is
                            // detached here. If the id does not exist it is null, and the next
                            // line throws into the inner catch.
                            var creq = Fetch_CreditRequest_By_Id(Credit_Request.RequestId);
                            creq.Status = Credit_Request.Status;
                            creq.Approval_By = Credit_Request.Approval_By;
                            creq.Approval_On = DateTime.Now;
                            creq.Approval_Remarks = Credit_Request.ApprovalRemarks;

                            if (HttpContextHelper.Current.Session.GetString(En_Session.HelpDeskUserDetails.ToString()) != null)
                            {
                                var HelpDeskUserDetails = SessionHelper.GetObjectFromJson<spCheckHelpDeskLoginDetail_Result>(En_Session.HelpDeskUserDetails.ToString());
                                if (HelpDeskUserDetails != null)
                                {
                                    creq.HelpDeskId = HelpDeskUserDetails.HelpDeskId;
                                }
                            }

                            // Update attaches the detached entity and marks every property as
                            // modified, so the whole row is written back, not just the approval
                            // fields.
                            context.Credit_Request.Update(creq);

                            context.SaveChanges();

                            str = "Success";
                            return str;
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Error in Edit CRVoucherBL", ex);
                            // The returned text includes the stack trace from ex.ToString().
                            str = ex.ToString();
                            return str;
                        }
                    }
                    str = "Invalid AuthCode";
                    return str;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Edit CRVoucherBL", ex);
                str = "Problem occurred while performing operation,Try again.";
                return str;
            }
        }

        /// <summary>
        /// Fills the request email template and sends it to the requester, the approver, the
        /// template's own recipients and, if there is one, the proxy user. Every failure is caught
        /// and logged to both ErrorLogBL logs, so the caller never sees an exception.
        /// </summary>
        public static void SendMail_CreditVoucher_Request(int requestId)
        {
            try
            {
                EmailTemplates em = EmailTemplatesBL.FetchByEmailType("CreditVoucher_EmailRequest_Reply");
                string Body = em.Body;
                string Subject = em.Subject;
                vw_Credit_Request Credit_Request = FetchDetailById(requestId);
                string proxyEmail;
                proxyEmail = "";
                // Needs a logged-in user in the session. It runs the all-requests procedure for
                // that user with no date limits and picks this request to find its ProxyUserId. If
                // the request is not in that user's list, no proxy email is added.
                var request = FetchUsp_GetAllCRRequestsById(SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User.ToString()).UserId).Where(c => c.RequestId == Credit_Request.RequestId).FirstOrDefault();
                if (request != null && request.ProxyUserId > 0)
                {
                    proxyEmail = VALDEDOR.Users.UsersBL.FetchUserById(request.ProxyUserId.Value).Email;
                }

                Subject = Subject.Replace("#Status#", Credit_Request.Status);
                Subject = Subject.Replace("#RequestId#", Credit_Request.RequestId.ToString());

                string statusHTML = "";
                // Only "Approved" gets the green status plus a line showing the request id. Every
                // other status, including null, is shown in red.
                if (Credit_Request.Status == "Approved")
                {
                    statusHTML = "<b><span style='color:green'>" + Credit_Request.Status + "</span></b>";
                    statusHTML += "<br>";
                    statusHTML = statusHTML + "Request Id Is : <b><span style='font-size: 14px;'>" + Credit_Request.RequestId.ToString() + "</b>";
                    statusHTML += "<br>";
                }
                else
                    statusHTML = "<b><span style='color:red'>" + Credit_Request.Status + "</span></b>";

                // Both remark fields are HTML-encoded because they are free text placed in an HTML
                // body. The other values are inserted as they are. A null Approval_Required_Before
                // becomes an empty string through the nullable's ToString.
                Body = Body.Replace("#RequestedAmount#", Credit_Request.Requested_Amount.ToString())
                           .Replace("#RequestId#", Credit_Request.RequestId.ToString())
                           .Replace("#CompanyName#", (!string.IsNullOrEmpty(Credit_Request.CompanyName) ? Credit_Request.CompanyName.ToString() : ""))
                           .Replace("#RequestRemarks#", (!string.IsNullOrEmpty(Credit_Request.Request_Remarks) ? HttpUtility.HtmlEncode(Credit_Request.Request_Remarks.ToString()) : ""))
                           .Replace("#RequestedByEmail#", (!string.IsNullOrEmpty(Credit_Request.Request_By_Email) ? Credit_Request.Request_By_Email.ToString() : ""))
                           .Replace("#RequestedToEmail#", (!string.IsNullOrEmpty(Credit_Request.Request_To_Email) ? Credit_Request.Request_To_Email.ToString() : ""))
                           .Replace("#RequestTime#", Credit_Request.Request_On.ToString())
                           .Replace("#RequestDeadline#", Credit_Request.Approval_Required_Before.ToString())
                           .Replace("#ApprovalRemarks#", (!string.IsNullOrEmpty(Credit_Request.Approval_Remarks) ? HttpUtility.HtmlEncode(Credit_Request.Approval_Remarks.ToString()) : ""))
                            .Replace("#StatusHTML#", statusHTML);

                // The list starts with the requester and approver emails. ReceipientMail is split
                // on commas without trimming, so "a@x, b@y" adds "a@x" and " b@y". The proxy email
                // is added last, only when it is non-empty.
                List<string> emailAddress = new List<string> { Credit_Request.Request_By_Email, Credit_Request.Request_To_Email };
                if (em.ReceipientMail.Contains(","))
                {
                    foreach (var item in em.ReceipientMail.Split(","))
                    {
                        emailAddress.Add(item);
                    }

                }
                else
                {
                    emailAddress.Add(em.ReceipientMail);
                }

                if (!string.IsNullOrEmpty(proxyEmail))
                {
                    emailAddress.Add(proxyEmail);
                }

                string[] addresses = emailAddress.ToArray();


                Utility.SendMail(Body, addresses, Subject);

            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred because it usually holds the
                // underlying cause.
                var exceptionMessage = ex.InnerException?.Message ?? ex.Message;
                ErrorLogBL.MyLog("CR_SendEmail", exceptionMessage, "CR", "Log", ex);
                ErrorLogBL.LogError(En_STP_Module.CR, En_ErrorType.CRDOCSEND, exceptionMessage, true, ex);
            }
        }

        /// <summary>
        /// Works like SendMail_CreditVoucher_Request but uses the approval-reply template. If the
        /// user's request list has several matching rows, it takes the last one. Failures go only
        /// to Log.Error and are not rethrown.
        /// </summary>
        public static void SendMail_CreditVoucher_Reply_Success(int requestId)
        {

            try
            {
                EmailTemplates em = EmailTemplatesBL.FetchByEmailType(Constants_PartialTicketing.CNST_Email_CreditVoucher_EmailApproval_Reply.ToString());
                string Body = em.Body;
                string Subject = em.Subject;

                vw_Credit_Request Credit_Request = FetchDetailById(requestId);

                string proxyEmail;
                proxyEmail = "";
                // Uses the same session dependency as the request mail: the session must hold a
                // vw_Users object, or the exception is caught and logged below.
                var request = FetchUsp_GetAllCRRequestsById(SessionHelper.GetObjectFromJson<vw_Users>(En_Session.User.ToString()).UserId).Where(c=>c.RequestId == Credit_Request.RequestId).LastOrDefault();
                if (request != null && request.ProxyUserId > 0)
                {
                    proxyEmail = VALDEDOR.Users.UsersBL.FetchUserById(request.ProxyUserId.Value).Email;
                }

                Subject = Subject.Replace("#Status#", Credit_Request.Status);
                Subject = Subject.Replace("#RequestId#", Credit_Request.RequestId.ToString());

                string statusHTML = "";
                if (Credit_Request.Status == "Approved")
                {
                    statusHTML = "<b><span style='color:green'>" + Credit_Request.Status + "</span></b>";
                    statusHTML += "<br>";
                    statusHTML = statusHTML + "Request Id Is : <b><span style='font-size: 14px;'>" + Credit_Request.RequestId.ToString() + "</b>";
                    statusHTML += "<br>";
                }
                else
                    statusHTML = "<b><span style='color:red'>" + Credit_Request.Status + "</span></b>";

                Body = Body.Replace("#RequestedAmount#", Credit_Request.Requested_Amount.ToString())
                           .Replace("#RequestId#", Credit_Request.RequestId.ToString())
                           .Replace("#CompanyName#", (!string.IsNullOrEmpty(Credit_Request.CompanyName) ? Credit_Request.CompanyName.ToString() : ""))
                           .Replace("#RequestRemarks#", (!string.IsNullOrEmpty(Credit_Request.Request_Remarks) ? HttpUtility.HtmlEncode(Credit_Request.Request_Remarks.ToString()) : ""))
                           .Replace("#RequestedByEmail#", (!string.IsNullOrEmpty(Credit_Request.Request_By_Email) ? Credit_Request.Request_By_Email.ToString() : ""))
                           .Replace("#RequestedToEmail#", (!string.IsNullOrEmpty(Credit_Request.Request_To_Email) ? Credit_Request.Request_To_Email.ToString() : ""))
                           .Replace("#RequestTime#", Credit_Request.Request_On.ToString())
                           .Replace("#RequestDeadline#", Credit_Request.Approval_Required_Before.ToString())
                            .Replace("#ApprovalRemarks#", (!string.IsNullOrEmpty(Credit_Request.Approval_Remarks) ? HttpUtility.HtmlEncode(Credit_Request.Approval_Remarks.ToString()) : ""))
                            .Replace("#StatusHTML#", statusHTML);


                List<string> emailAddress = new List<string> { Credit_Request.Request_By_Email, Credit_Request.Request_To_Email };
                // Builds recipients the same way as in SendMail_CreditVoucher_Request, with
                // untrimmed comma-separated template recipients followed by an optional proxy
                // email.
                if (em.ReceipientMail.Contains(","))
                {
                    foreach (var item in em.ReceipientMail.Split(","))
                    {
                        emailAddress.Add(item);
                    }

                }
                else
                {
                    emailAddress.Add(em.ReceipientMail);
                }

                if (!string.IsNullOrEmpty(proxyEmail))
                {
                    emailAddress.Add(proxyEmail);
                }

                string[] addresses = emailAddress.ToArray();


                Utility.SendMail(Body, addresses, Subject);

            }
            catch (Exception ex)
            {
                Log.Error($"Error in SendMail_CreditVoucher_Reply_Success RequestId: {requestId} CRVoucherBL", ex);
            }
        }

        /// <summary>
        /// Marks the request deactivated with a direct SQL update that sets IsDeactive to 1.
        /// Queries that filter on IsDeactive == false, such as FetchApprovedByUserId, then skip it.
        /// </summary>
        public static void ChangeActiveStatus(short Id, bool Status)
        {
            using (STPEntities context = new STPEntities())
            {
                context.ExecuteStoreCommand("Update Credit_Request set IsDeactive=1 where RequestId='" + Id.ToString() + "'");
            }
        }

        /// <summary>
        /// Calls the configured request URL, when one is set, with the ids appended unencoded. For
        /// example, base "X" becomes "X?requestId=12&amp;requestTo=4". An empty or missing setting
        /// makes this do nothing, and request errors are only logged.
        /// </summary>
        public static void Notify_CreditVocuher_Request(string requestId, string requestTo)
        {
            try
            {
                if (ConfigurationAccessor.Configurations.GetSection("AppSettings:CRVoucher_Request_URL") != null &&
                    !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:CRVoucher_Request_URL").Value)
                    )
                {
                    string url = ConfigurationAccessor.Configurations.GetSection("AppSettings:CRVoucher_Request_URL").Value;
                    if (!string.IsNullOrEmpty(url))
                    {
                        url = url + "?requestId=" + requestId + "&requestTo=" + requestTo;
                        Utility.DoWebRequest(url);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Notify_CreditVocuher_Request RequestId: {requestId} RequestTo: {requestTo} CRVoucherBL", ex);
            }
        }

        /// <summary>
        /// Mirrors Notify_CreditVocuher_Request using the reply URL setting and a requestBy
        /// parameter.
        /// </summary>
        public static void Notify_CreditVocuher_Reply(string requestId, string requestBy)
        {
            try
            {
                if (ConfigurationAccessor.Configurations.GetSection("AppSettings:CRVoucher_Reply_URL") != null &&
                    !string.IsNullOrEmpty(ConfigurationAccessor.Configurations.GetSection("AppSettings:CRVoucher_Reply_URL").Value)
                    )
                {
                    string url = ConfigurationAccessor.Configurations.GetSection("AppSettings:CRVoucher_Reply_URL").Value;
                    if (!string.IsNullOrEmpty(url))
                    {
                        url = url + "?requestId=" + requestId + "&requestBy=" + requestBy;
                        Utility.DoWebRequest(url);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Error in Notify_CreditVocuher_Reply RequestId: {requestId} RequestBy: {requestBy} CRVoucherBL", ex);
            }
        }

        /// <summary>
        /// Runs the approver-lookup procedure with the amount, corporate, sub-agency, branch and
        /// level-2 flag, blocking on .Result. The list comes back as the procedure returns it.
        /// </summary>
        public static List<spGetCRRequestTAMResult> GetRequestToTAM(decimal CRAmount, int corporateid, int SubAgencyId, int BranchId, bool IsApprovelLevel2)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Procedures.spGetCRRequestTAMAsync(CRAmount, corporateid, SubAgencyId, BranchId, IsApprovelLevel2).Result;
            }
        }

        /// <summary>
        /// Saves one approval-detail row and returns the ApprovalId that EF fills in on
        /// SaveChanges. Errors are logged and rethrown.
        /// </summary>
        public static int InsertCRRequestApprovalDetails(CRRequestApprovalDetails CreditRequest)
        {
            try
            {
                using (STPEntities context = new STPEntities())
                {
                    context.CRRequestApprovalDetails.Add(CreditRequest);
                    context.SaveChanges();
                    return CreditRequest.ApprovalId;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error in Insert CRVoucherBL", ex);
                throw;
            }
        }

        /// <summary>
        /// Same query as Fetch_CreditRequest_By_Id: the table row or null.
        /// </summary>
        public static Credit_Request FetchCredit_RequestById(int Id)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.Credit_Request.Where(c => c.RequestId == Id).FirstOrDefault();
            }
        }
        /// <summary>
        /// Id is the credit request id (CRRequestId), not an approval id. All matching rows are
        /// loaded and the last in the order the database returned them is taken, since no ordering
        /// is specified. Returns null when there are none.
        /// </summary>
        public static CRRequestApprovalDetails FetchCRRequestApprovalDetailsById(int Id)
        {
            using (STPEntities context = new STPEntities())
            {
                return context.CRRequestApprovalDetails.Where(c => c.CRRequestId == Id).ToList().LastOrDefault();
            }
        }

        /// <summary>
        /// Loads the latest approval row through a separate context, so Update attaches it and
        /// writes all its columns. If the request has no approval row, the null dereference throws
        /// here uncaught. Otherwise the result is always "Success".
        /// </summary>
        public static string UpdateCRRequestApprovalDetails(vw_Credit_RequestModel requestModel)
        {
            using (STPEntities context = new STPEntities())
            {
                var crreqapprDetails = FetchCRRequestApprovalDetailsById(requestModel.RequestId);
                crreqapprDetails.RequestStatus = requestModel.Status;
                crreqapprDetails.ModifiedOn = DateTime.Now;
                crreqapprDetails.ModifiedBy = requestModel.ModifyBy;
                crreqapprDetails.Remark = requestModel.ApprovalRemarks;


                context.CRRequestApprovalDetails.Update(crreqapprDetails);
                context.SaveChanges();
            }
            return "Success";
        }
        /// <summary>
        /// Returns every approval-detail row for the credit request, or an empty list.
        /// </summary>
        public static List<CRRequestApprovalDetails> FetchlstCRRequestApprovalDetailsById(int Id)
        {
            List<CRRequestApprovalDetails> ltCRRequestApprovalDetails = new List<CRRequestApprovalDetails>();
            using (STPEntities context = new STPEntities())
            {
                return context.CRRequestApprovalDetails.Where(c => c.CRRequestId == Id).ToList();
            }
        }

        /// <summary>
        /// Id is a user id, passed as the procedure's first argument just as FetchGridData passes
        /// UserId. Both date filters are null, so no date limit applies. The mail methods use this
        /// to find a request's ProxyUserId.
        /// </summary>
        public static List<Usp_GetAllCRRequestsResult> FetchUsp_GetAllCRRequestsById(int Id)
        {
            List<Usp_GetAllCRRequestsResult> lstFetchUsp_GetAllCRRequestsById = new List<Usp_GetAllCRRequestsResult>();
            using (STPEntities context = new STPEntities())
            {
                return context.Procedures.Usp_GetAllCRRequestsAsync(Id, null, null).Result.ToList();
            }
        }
        #endregion "Common Method"
    }
}
