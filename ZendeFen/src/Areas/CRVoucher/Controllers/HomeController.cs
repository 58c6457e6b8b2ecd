/*
 * Serves the CRVoucher area's screens and JSON endpoints for credit requests: a grid of requests,
 * a detail partial with the company's approved and used totals, a form and post for raising a
 * request, and the post that records an approver's decision. Company context comes from the
 * session keys CorporateId or SubagencyId, with corporate checked first. Each action resolves a
 * branch id from that company, and CRVoucherBL.GetRequestToTAM takes the amount, the three ids and
 * a flag to list the users a request may go to. Raising a request inserts the Credit_Request
 * first, then an approval-details row that needs the id Insert returns, then sends mail. Saving an
 * Approved decision at the first level adds a row for the next approver and sets the request back
 * to Created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Mapster;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using ZendeFen.Classes;
using TalviNex;
using MELTAFEN.Models;
using VALDEDOR.CRVoucher;
using STPSessionHelper;
using TalviNex.Classes;
using ObbeMex;
using VALDEDOR.BackOffice;
using VALDEDOR.Users;
using Enum = System.Enum;
using VALDEDOR;

namespace ZendeFen.Areas.CRVoucher.Controllers
{
    /// <summary>
    /// Several actions read the signed-in user and the company ids from session, so those entries
    /// must be set before these actions are called; Save and ManageCreditVoucher take the company
    /// from the stored request instead.
    /// </summary>
    [Area("CRVoucher")]
    public class HomeController : BaseController
    {
        /// <summary>
        /// Grid rows come from CRVoucherBL.FetchGridData, scoped by the signed-in user's id; the
        /// two null arguments are passed through as they are.
        /// </summary>
        public JsonResult GetAllCRVoucher(GridSettings grid)
        {
            int UserId = 0;
            // The session stores the current user as JSON under the name of the CurrentUser enum
            // member.
            vw_Users CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUser.ToString());
            UserId = CurrentUser.UserId;
            return CRVoucherBL.FetchGridData(grid, null, null, UserId);
        }

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Builds the manage partial for one request. It maps the stored view row to the model and
        /// adds the company's approved and used totals. For one back-office provider it also adds
        /// the credit limit read from an XML reply. Type is passed to the view unchanged.
        /// </summary>
        public ActionResult ManageCreditVoucher(int Id, string Type)
        {
            // GetNames returns names in declaration order. RemoveRange(3, 2) drops the fourth and
            // fifth, so names A,B,C,D,E,F become A,B,C,F for the dropdown. It throws
            // ArgumentException if the enum has fewer than five members.
            List<string> StatusList = Enum.GetNames(typeof(En_CR_Request_Status)).ToList();
            StatusList.RemoveRange(3, 2);
            ViewBag.Status = StatusList;

            ViewBag.Type = Type;

            vw_Credit_Request credit_Request = CRVoucherBL.FetchDetailById(Id);

            // Mapster copies values between properties with matching names from the view row into
            // the model.
            TalviNex.vw_Credit_RequestModel Requestmodel = credit_Request.Adapt<TalviNex.vw_Credit_RequestModel>();

            // CompanyId.Value throws InvalidOperationException when the stored request has no
            // company id.
            List<vw_Credit_Request> lstApprovedRequest = CRVoucherBL.Fetch_CreditRequestApproved_By_CompanyId(Requestmodel.CompanyId.Value);

            // When there are no approved requests, both totals keep whatever the mapping gave
            // them.
            if (lstApprovedRequest != null && lstApprovedRequest.Count() > 0)
            {
                // Sum over nullable amounts skips nulls and returns a value, so .Value cannot fail
                // here. For example, amounts 500, null and 300 give 800.
                Requestmodel.TotalApprovedLimit = lstApprovedRequest.Sum(s => s.Requested_Amount).Value;
                Requestmodel.TotalUsedLimit = lstApprovedRequest.Sum(s => s.UsedAmount).Value;
            }
            // Any exception in the back-office lookup is caught. BalanceCredit then keeps its
            // mapped value and the partial still renders.
            try
            {
                string BackOffice_Provider = Shared.Value("BackOffice_Provider");
                // Only when the BackOffice_Provider setting equals this literal is the balance
                // looked up; otherwise BalanceCredit stays as mapped.
                if (BackOffice_Provider == "STFS")
                {
                    string strGlaccountno = "";
                    // The GL account number comes from the subagency or corporate record,
                    // depending on Requestmodel.Type. Any other Type, or a missing record, leaves
                    // it empty, and that sets BalanceCredit to zero below.
                    if (Requestmodel.Type == "Subagency")
                    {
                        SubAgency subAgencyExist = SubAgencyBL.FetchById(Requestmodel.CompanyId.Value);

                        if (subAgencyExist != null)
                        {
                            strGlaccountno = subAgencyExist.GLAccountNo;
                        }
                    }
                    else if (Requestmodel.Type == "Corporate")
                    {
                        Corporate corporateExist = CorporateBL.FetchById(Requestmodel.CompanyId.Value);
                        if (corporateExist != null)
                        {
                            strGlaccountno = corporateExist.GLAccountNo;
                        }
                    }
                    if (!string.IsNullOrEmpty(strGlaccountno))
                    {
                        // The reply is XML text; an empty reply leaves BalanceCredit unchanged.
                        var fc = BackOfficeBL.GetCreditLimit_Enhance(strGlaccountno);

                        if (!string.IsNullOrEmpty(fc))
                        {

                            // Parse throws on malformed text, and the outer catch handles that.
                            XDocument objXDocument = XDocument.Parse(fc);

                            // Element lookups must be qualified with this namespace. A reply whose
                            // elements are unqualified fails the check below and leaves the
                            // balance unchanged.
                            XNamespace ns = "http://tempuri.org/";

                            // XDocument.Element checks only the root, so the root itself must be
                            // Customer_Info, with Total_Credit_Limit as a direct child.
                            if (objXDocument != null && objXDocument.Element(ns + "Customer_Info") != null && objXDocument.Element(ns + "Customer_Info").Element(ns + "Total_Credit_Limit") != null)
                            {
                                // Convert.ToDecimal parses with the current culture. A value such
                                // as 2500.00 becomes 2500.00 only when that culture's decimal
                                // separator is a dot.
                                Requestmodel.BalanceCredit = Convert.ToDecimal(objXDocument.Element(ns + "Customer_Info").Element(ns + "Total_Credit_Limit").Value);
                            }

                        }
                    }
                    else
                    {
                        // With no GL account number, the balance is shown as zero rather than the
                        // mapped value.
                        Requestmodel.BalanceCredit = decimal.Zero;
                    }
                }
            }
            catch (Exception ex)
            {

            }

            return PartialView("_ManageCreditVoucher", Requestmodel);
        }

        /// <summary>
        /// Prepares the new-request form. It puts the company name, the users who can take a
        /// request of DifferenceAmount, and the amount itself into ViewBag.
        /// </summary>
        public ActionResult AddVoucherRequest(decimal DifferenceAmount)
        {
            decimal BalanceAvailable = 0;
            string name = string.Empty;
            vw_Users CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUser.ToString());
            TalviNex.SabreWebservices.BackOfficeRS ObjBalanceCredit = BackOfficeBL.BalanceCredit();
            int corporateid = 0;
            int SubagencyId = 0;
            int BranchId = 0;

            if (ObjBalanceCredit != null)
            {
                BalanceAvailable = Convert.ToDecimal(ObjBalanceCredit.Balance);
            }
            // The corporate key is checked first. When both session keys exist, only the corporate
            // path runs and SubagencyId stays 0.
            if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
            {
                Corporate corporate = CorporateBL.FetchById(Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString())));
                name = corporate.Corporate_Lang.FirstOrDefault().CompanyName;
                ViewBag.CorporateId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
                corporateid = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
                if (corporateid > 0)
                {
                    // BranchId stays 0 when the record is missing or its BranchId is not positive;
                    // a null BranchId compares false with > 0.
                    Corporate corporateExist = CorporateBL.FetchCorporateBranchById(corporateid);
                    if (corporateExist != null)
                    {
                        if (corporateExist.BranchId > 0)
                        {
                            BranchId = Convert.ToInt32(corporateExist.BranchId);
                        }
                    }
                }
            }
            else if (HttpContext.Session.GetString(En_Session.SubagencyId.ToString()) != null)
            {
                // Convert.ToInt32 on non-numeric session text throws FormatException.
                SubagencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubagencyId.ToString()));
                if (SubagencyId > 0)
                {
                    SubAgency subAgency = SubAgencyBL.FetchById(SubagencyId);

                    if (subAgency != null)
                    {
                        if (subAgency.BranchId > 0)
                        {
                            BranchId = Convert.ToInt32(subAgency.BranchId);
                        }
                        // ViewBag.SubagencyId is set only when the subagency record exists. The
                        // corporate path sets ViewBag.CorporateId before any lookup.
                        ViewBag.SubagencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubagencyId.ToString()));
                        name = subAgency.SubAgency_Lang.FirstOrDefault().AgencyName;
                    }
                }
            }

            ViewBag.Name = name;
            // Same lookup as the POST action and FetchTravelConsult, with the same false flag;
            // Save passes true.
            ViewBag.lstCorporate = CRVoucherBL.GetRequestToTAM(DifferenceAmount, corporateid, SubagencyId, BranchId, false);
            ViewBag.DifferenceBalance = DifferenceAmount;

            return PartialView("_AddVoucherRequest");
        }

        /// <summary>
        /// Creates a credit request. It resolves the company and branch, checks the model, and
        /// requires at least one user from GetRequestToTAM. It may also refuse a second open
        /// request. It then inserts the request and its first approval row and sends mail.
        /// </summary>
        [HttpPost]
        public ActionResult AddVoucherRequest(TalviNex.Model.Credit_Request_Model Credit_Request_Model)
        {
            try
            {
                var result = 0;
                int corporateid = 0;
                int SubagencyId = 0;
                int BranchId = 0;
                // A missing or empty setting counts as 0. Only the exact value 1 turns the
                // open-request check on, so "2" leaves it off. Non-numeric text throws, and the
                // catch returns that as the message.
                int vCLimitvalidation = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("MISC_EnableTempCreditLimitValidation")) ? "0" : Shared.Value("MISC_EnableTempCreditLimitValidation"));
                // Same company and branch resolution as the GET action. Keep the two in step,
                // since the approver list depends on it.
                if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
                {
                    corporateid = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
                    if (corporateid > 0)
                    {
                        Corporate corporateExist = CorporateBL.FetchCorporateBranchById(corporateid);
                        if (corporateExist != null)
                        {
                            if (corporateExist.BranchId > 0)
                            {
                                BranchId = Convert.ToInt32(corporateExist.BranchId);
                            }
                        }
                    }
                }
                else if (HttpContext.Session.GetString(En_Session.SubagencyId.ToString()) != null)
                {
                    SubagencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubagencyId.ToString()));
                    if (SubagencyId > 0)
                    {
                        SubAgency subAgency = SubAgencyBL.FetchById(SubagencyId);
                        if (subAgency != null)
                        {
                            if (subAgency.BranchId > 0)
                            {
                                BranchId = Convert.ToInt32(subAgency.BranchId);
                            }
                        }
                    }
                }
                if (this.ModelState.IsValid)
                {
                    // The approver list also acts as the gate: when it is empty, the
                    // not-enough-balance message is returned and nothing is saved.
                    var lstApprovalReportingTo = CRVoucherBL.GetRequestToTAM(Credit_Request_Model.Request_Amount, corporateid, SubagencyId, BranchId, false).ToList();

                    if (lstApprovalReportingTo.Count > 0)
                    {
                        vw_Users CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUser.ToString());

                        MELTAFEN.Models.Credit_Request Credit_Request = new MELTAFEN.Models.Credit_Request();

                        Credit_Request.Requested_Amount = Credit_Request_Model.Request_Amount;
                        Credit_Request.Request_Remarks = Credit_Request_Model.Request_Remarks;
                        // Convert.ToInt32 of a missing session string gives 0. A corporate request
                        // therefore stores SubagencyId 0, and a subagency request stores
                        // CorporateId 0.
                        Credit_Request.CorporateId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
                        Credit_Request.SubagencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubagencyId.ToString()));
                        Credit_Request.Request_To = Credit_Request_Model.Request_To;
                        Credit_Request.Request_By = CurrentUser.UserId;

                        // A deadline date counts only when it has a value that differs from the
                        // NullDateTime marker; otherwise today's date at midnight is used.
                        if (Credit_Request_Model.Deadline_Date.HasValue && Credit_Request_Model.Deadline_Date != ZentaVik.Utility.DateTimeUtil.NullDateTime())
                        {
                            Credit_Request.Approval_Required_Before = Credit_Request_Model.Deadline_Date;
                        }
                        else
                        {
                            Credit_Request.Approval_Required_Before = DateTime.Now.Date;
                        }

                        // Only the hour and minute of Deadline_Time are added, so seconds are
                        // dropped. Midnight of the chosen day plus 14:30:45 gives 14:30 on that
                        // day.
                        if (Credit_Request_Model.Deadline_Time.HasValue && Credit_Request_Model.Deadline_Time != ZentaVik.Utility.DateTimeUtil.NullDateTime())
                        {
                            int DeadlineHour = Credit_Request_Model.Deadline_Time.Value.Hour;
                            int DeadlineMinute = Credit_Request_Model.Deadline_Time.Value.Minute;
                            Credit_Request.Approval_Required_Before = Credit_Request.Approval_Required_Before.Value.AddHours(DeadlineHour).AddMinutes(DeadlineMinute);
                        }

                        // With validation on, a request is refused while the company still has
                        // unused credit. It is also refused while the user already has an active
                        // request that is not rejected.
                        if (vCLimitvalidation == 1)
                        {
                            // The requests are fetched for the current user and then narrowed by
                            // CompanyId, which holds the corporate or subagency id.
                            List<Usp_GetAllCRRequestsResult> lstCreditRequest = CRVoucherBL.FetchUsp_GetAllCRRequestsById(CurrentUser.UserId);

                            if (lstCreditRequest.Count > 0)
                            {
                                if (corporateid > 0)
                                {
                                    // Only active, non-rejected requests of this company count.
                                    // For example, requested 1000 against used 400 refuses the new
                                    // request. Requested 1000 against used 1000 passes to the next
                                    // check.
                                    decimal sumRequestAmt = lstCreditRequest.Where(c => c.IsDeactive == false && c.Status != "Rejected" && c.CompanyId == corporateid).Sum(i => i.Requested_Amount);

                                    // UsedAmount sums to a nullable value; Convert.ToDecimal turns
                                    // it into a plain decimal for the comparison.
                                    decimal sumUseAmt = Convert.ToDecimal(lstCreditRequest.Where(c => c.IsDeactive == false && c.Status != "Rejected" && c.CompanyId == corporateid).Sum(i => i.UsedAmount));

                                    if (sumRequestAmt > sumUseAmt)
                                    {
                                        return Json(new
                                        {
                                            success = false,
                                            Message = TalviNex.Resources.GetResourceString("Common.CR.OneCreditRequestMessage", true, "B2C")
                                        });
                                    }
                                    else
                                    {
                                        // This second check ignores the company: any active,
                                        // non-rejected request by this user refuses the new one.
                                        lstCreditRequest = lstCreditRequest.Where(c => c.Status != "Rejected" && c.Request_By == CurrentUser.UserId && c.IsDeactive == false).ToList();
                                        if (lstCreditRequest.Count > 0)
                                        {
                                            return Json(new
                                            {
                                                success = false,
                                                Message = TalviNex.Resources.GetResourceString("Common.CR.OneCreditRequestMessage", true, "B2C")
                                            });
                                        }
                                    }

                                }
                                else
                                {
                                    // Mirrors the corporate branch with SubagencyId as the company
                                    // id. When neither id is positive, no check runs and the
                                    // insert goes ahead.
                                    if (SubagencyId > 0)
                                    {
                                        decimal sumRequestAmt = lstCreditRequest.Where(c => c.IsDeactive == false && c.Status != "Rejected" && c.CompanyId == SubagencyId).Sum(i => i.Requested_Amount);
                                        decimal sumUseAmt = Convert.ToDecimal(lstCreditRequest.Where(c => c.IsDeactive == false && c.Status != "Rejected" && c.CompanyId == SubagencyId).Sum(i => i.UsedAmount));

                                        if (sumRequestAmt > sumUseAmt)
                                        {
                                            return Json(new
                                            {
                                                success = false,
                                                Message = TalviNex.Resources.GetResourceString("Common.CR.OneCreditRequestMessage", true, "B2C")
                                            });
                                        }
                                        else
                                        {
                                            lstCreditRequest = lstCreditRequest.Where(c => c.Status != "Rejected" && c.Request_By == CurrentUser.UserId && c.IsDeactive == false).ToList();
                                            if (lstCreditRequest.Count > 0)
                                            {
                                                return Json(new
                                                {
                                                    success = false,
                                                    Message = TalviNex.Resources.GetResourceString("Common.CR.OneCreditRequestMessage", true, "B2C")
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The id returned here links the approval-details row below to this
                        // request.
                        result = CRVoucherBL.Insert(Credit_Request);

                        int UserProxyId = 0;

                        // The approver's proxy counts only while the current time lies strictly
                        // between FromDate and ToDate; otherwise ModifyProxyUserId stays 0.
                        if (CurrentUser.UserId > 0)
                        {
                            ProxyUserMaster proxyuser = ProxyUserBL.FetchByUserId(Credit_Request_Model.Request_To);

                            if (proxyuser != null)
                            {
                                if (proxyuser.FromDate < DateTime.Now && proxyuser.ToDate > DateTime.Now)
                                {
                                    UserProxyId = proxyuser.ProxyUserId.Value;
                                }
                            }
                        }

                        // The first approval level is the user chosen in the form, recorded with
                        // status Created.
                        MELTAFEN.Models.CRRequestApprovalDetails lstCRRequestApprovalDetails = new CRRequestApprovalDetails()
                        {
                            CRRequestId = result,
                            Requested_Amount = Credit_Request_Model.Request_Amount,
                            ReportedToId = Convert.ToInt32(Credit_Request_Model.Request_To),
                            UserRequestId = Convert.ToInt32(CurrentUser.UserId),
                            CreatedBy = CurrentUser.UserName,
                            CreatedOn = DateTime.Now,
                            RequestStatus = En_VCCRequestStatus.Created.ToString(),
                            ModifyProxyUserId = UserProxyId
                        };
                        CRVoucherBL.InsertCRRequestApprovalDetails(lstCRRequestApprovalDetails);

                        // Mail is sent only after both rows have been written.
                        CRVoucherBL.SendMail_CreditVoucher_Request(Credit_Request.RequestId);

                        return Json(new
                        {
                            success = true,
                            result = result,
                            AlertMessage = ZentaVik.Utility.ConvertToJson_Fail("Request sent successfully.", "fail")
                        });
                    }
                    else
                    {
                        return Json(new
                        {
                            success = false,
                            Message = TalviNex.Classes.Constants_PartialTicketing.CNST_CreditVoucher_NotEnoughBalance
                        });
                    }
                }
                else
                {
                    return Json(new
                    {
                        success = false,
                        Message = "Please fill/check required entry."
                    });
                }

            }
            catch (Exception ex)
            {
                return Json(new
                {
                    success = false,
                    Message = ex.Message
                });
            }
        }

        /// <summary>
        /// Returns the users who can take a request of amount term as dropdown items, with
        /// DisplayName as the text and UserId as the value. The company and branch are resolved the
        /// same way as in AddVoucherRequest.
        /// </summary>
        public JsonResult FetchTravelConsult(decimal term)
        {
            int corporateid = 0;
            int SubagencyId = 0;
            int BranchId = 0;
            if (HttpContext.Session.GetString(En_Session.CorporateId.ToString()) != null)
            {
                corporateid = Convert.ToInt32(HttpContext.Session.GetString(En_Session.CorporateId.ToString()));
                if (corporateid > 0)
                {
                    Corporate corporateExist = CorporateBL.FetchCorporateBranchById(corporateid);
                    if (corporateExist != null)
                    {
                        if (corporateExist.BranchId > 0)
                        {
                            BranchId = Convert.ToInt32(corporateExist.BranchId);
                        }
                    }
                }
            }
            else if (HttpContext.Session.GetString(En_Session.SubagencyId.ToString()) != null)
            {
                SubagencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.SubagencyId.ToString()));
                if (SubagencyId > 0)
                {
                    SubAgency subAgency = SubAgencyBL.FetchById(SubagencyId);
                    if (subAgency != null)
                    {
                        if (subAgency.BranchId > 0)
                        {
                            BranchId = Convert.ToInt32(subAgency.BranchId);
                        }
                    }
                }
            }
            var corporateexist = CRVoucherBL.GetRequestToTAM(term, corporateid, SubagencyId, BranchId, false);

            // Select runs lazily and is enumerated when Json serializes the result.
            var result = corporateexist
                            .Select(a => new SelectListItem()
                            {
                                Text = a.DisplayName,
                                Value = a.UserId.ToString()
                            });
            return Json(result);
        }

        /// <summary>
        /// Unlike ManageCreditVoucher, this offers every status name and adds no totals or
        /// back-office balance.
        /// </summary>
        public ActionResult ManageCreditVoucher_Notification(int Id, string Type)
        {
            ViewBag.Status = Enum.GetNames(typeof(En_CR_Request_Status));

            ViewBag.Type = Type;

            vw_Credit_Request credit_Request = CRVoucherBL.FetchDetailById(Id);

            TalviNex.vw_Credit_RequestModel Requestmodel = new TalviNex.vw_Credit_RequestModel();

            // The model created above is replaced by the mapped one.
            Requestmodel = credit_Request.Adapt<TalviNex.vw_Credit_RequestModel>();

            return PartialView("_ManageCreditVoucher_Notification", Requestmodel);
        }

        /// <summary>
        /// Records an approver's decision. It edits the request and its approval row and may
        /// escalate to the next approver, then sends the reply mail. The company comes from the
        /// stored request, not from session.
        /// </summary>
        public ActionResult Save(TalviNex.vw_Credit_RequestModel requestModel)
        {

            try
            {
                // The mapped row supplies Status for the Inprogress check and Requested_Amount for
                // the approver lookup.
                MELTAFEN.Models.vw_Credit_Request credit_Request = requestModel.Adapt<MELTAFEN.Models.vw_Credit_Request>();

                vw_Users CurrentUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.CurrentUser.ToString());
                credit_Request.Approval_By = CurrentUser.UserId;
                requestModel.Approval_By = CurrentUser.UserId;
                requestModel.ModifyBy = CurrentUser.UserName;
                int corporateid = 0;
                int SubagencyId = 0;
                int BranchId = 0;

                // With RequestId 0 all three ids stay 0. CorporateId.Value and SubagencyId.Value
                // throw when the stored request has a null id.
                if (requestModel.RequestId > 0)
                {
                    Credit_Request cr = CRVoucherBL.FetchCredit_RequestById(requestModel.RequestId);
                    corporateid = cr.CorporateId.Value;
                    SubagencyId = cr.SubagencyId.Value;

                    // Corporate wins here too; the subagency is looked up only when the corporate
                    // id is not positive.
                    if (corporateid > 0)
                    {
                        Corporate corporateExist = CorporateBL.FetchCorporateBranchById(corporateid);
                        if (corporateExist != null)
                        {
                            if (corporateExist.BranchId > 0)
                            {
                                BranchId = Convert.ToInt32(corporateExist.BranchId);
                            }
                        }
                    }
                    else if (SubagencyId > 0)
                    {
                        SubAgency subAgency = SubAgencyBL.FetchById(SubagencyId);
                        if (subAgency != null)
                        {
                            if (subAgency.BranchId > 0)
                            {
                                BranchId = Convert.ToInt32(subAgency.BranchId);
                            }
                        }
                    }
                }

                // The model state is checked only after the lookups above, and the error text is
                // also kept in TempData.
                if (!this.ModelState.IsValid)
                {
                    TempData["errormsg"] = "Problem occurred while performing operation,Try again.";
                    return Json(new
                    {
                        success = false,
                        Message = "Problem occurred while performing operation,Try again.",
                    });
                }

                // Inprogress is refused; any other status value continues.
                if (credit_Request.Status == En_CR_Request_Status.Inprogress.ToString())
                {
                    return Json(new { success = false, Message = "Can't Process request, Please select status either Approved or Rejected" });
                }

                // The approvers are fetched with flag true before Edit runs.
                // Requested_Amount.Value throws if the posted amount is null.
                var lstApprovalReportingTo = CRVoucherBL.GetRequestToTAM(credit_Request.Requested_Amount.Value, corporateid, SubagencyId, BranchId, true).ToList();

                // Edit and the approval-row update run before the rows are counted, so the count
                // includes the row just updated.
                string strResult = CRVoucherBL.Edit(requestModel);

                string strApprovedResult = CRVoucherBL.UpdateCRRequestApprovalDetails(requestModel);
                var NextCheckLevelCount = CRVoucherBL.FetchlstCRRequestApprovalDetailsById(requestModel.RequestId);

                // Escalation happens only when the update returned "Success", a further approver
                // exists, exactly one approval row exists and the status is Approved. A first
                // approval with one row adds a row for the next user. A later approval, with two
                // rows, adds nothing and keeps Edit's result.
                if (strApprovedResult == "Success" && lstApprovalReportingTo.Count >= 1 && NextCheckLevelCount.Count == 1 && requestModel.Status == "Approved" && requestModel != null)
                {
                    vw_Credit_Request objCredit_Request = CRVoucherBL.FetchDetailById(requestModel.RequestId);

                    int UserProxyId = 0;

                    if (CurrentUser.UserId > 0)
                    {
                        // The first user returned by the lookup becomes the next approver, with
                        // the same proxy time window check as on creation.
                        ProxyUserMaster proxyuser = ProxyUserBL.FetchByUserId(Convert.ToInt32(lstApprovalReportingTo[0].UserId));

                        if (proxyuser != null)
                        {
                            if (proxyuser.FromDate < DateTime.Now && proxyuser.ToDate > DateTime.Now)
                            {
                                UserProxyId = proxyuser.ProxyUserId.Value;
                            }
                        }
                    }

                    // The new row keeps the original requester as UserRequestId and CreatedBy, not
                    // the approver saving now.
                    MELTAFEN.Models.CRRequestApprovalDetails lstCRRequestApprovalDetails = new CRRequestApprovalDetails()
                    {
                        CRRequestId = requestModel.RequestId,
                        Requested_Amount = requestModel.Requested_Amount,
                        ReportedToId = Convert.ToInt32(lstApprovalReportingTo[0].UserId),
                        UserRequestId = Convert.ToInt32(objCredit_Request.Request_By),
                        CreatedBy = objCredit_Request.RequestBy,
                        CreatedOn = DateTime.Now,
                        RequestStatus = En_VCCRequestStatus.Created.ToString(),
                        ModifyProxyUserId = UserProxyId
                    };
                    CRVoucherBL.InsertCRRequestApprovalDetails(lstCRRequestApprovalDetails);
                    // Resets the request to Created and clears Approval_By, overwriting what Edit
                    // stored, so it waits for the next approver. DbSet.Update attaches the fetched
                    // entity and marks every property modified.
                    using (var dbContext = new MELTAFEN.Data.STPEntities())
                    {
                        MELTAFEN.Models.Credit_Request XYZObject = CRVoucherBL.Fetch_CreditRequest_By_Id(requestModel.RequestId);
                        XYZObject.Status = TalviNex.En_VCCRequestStatus.Created.ToString();
                        XYZObject.Approval_By = null;
                        dbContext.Credit_Request.Update(XYZObject);
                        dbContext.SaveChanges();
                    }

                }

                // The reply mail goes out for every save that gets this far, escalated or not.
                CRVoucherBL.SendMail_CreditVoucher_Reply_Success(requestModel.RequestId);

                // Message carries the string returned by Edit.
                return Json(new
                {
                    success = true,
                    Message = strResult,
                });
            }
            catch (Exception ex)
            {
                // ex.ToString() returns the full exception text, including the stack trace.
                return Json(new
                {
                    success = false,
                    Message = ex.ToString()
                });
            }
        }

        /// <summary>
        /// After CRVoucherBL.ChangeActiveStatus returns, the response is the text "true"; the id is
        /// an Int16, so values above 32767 fail model binding.
        /// </summary>
        public string ChangeActiveStatus(Int16 Id, bool status)
        {
            CRVoucherBL.ChangeActiveStatus(Id, status);
            return "true";
        }

        /// <summary>
        /// Passes the ids through as strings to the request notification; a void action sends an
        /// empty response.
        /// </summary>
        public void CRVoucherRequestCall(string RequestId, string RequestTo)
        {
            CRVoucherBL.Notify_CreditVocuher_Request(RequestId, RequestTo);
        }

        /// <summary>
        /// Passes the ids through to the reply notification, the counterpart of
        /// CRVoucherRequestCall.
        /// </summary>
        public void CRVoucherReplyCall(string RequestId, string RequestBy)
        {
            CRVoucherBL.Notify_CreditVocuher_Reply(RequestId, RequestBy);
        }
    }
}
