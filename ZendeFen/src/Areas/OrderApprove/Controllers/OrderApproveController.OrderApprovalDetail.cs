/*
 * Partial of the order approval controller with three entry points: a JSON grid query over orders,
 * a batch step that applies automatic actions to pending bookings, and the trip planner page. The
 * grid action reads the logged-in user from session. For users in group "CRT" it replaces the
 * requested corporate with the one stored in session, then packs the parsed filters into a view
 * model for OrderApproveBL.FetchGridData. AutoApprovalProcess walks rows from
 * OrderApproveBL.GetAutoApprovalProcess and, by AutoActionId, approves to the listed next
 * approvers, mails those approvers, or mails the requester. TripPlanner builds the planner model
 * and records in session whether the corporate has an active policy version.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR.ApproveOrder;
using VALDEDOR.Users;
using MELTAFEN.Data;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using MColl = Microsoft.AspNetCore.Mvc;
using TalviNex.TripPlanner;
using System.Runtime.Serialization.Json;
using VALDEDOR;
namespace ZendeFen.Areas.OrderApprove.Controllers
{
    public partial class OrderApproveController : BaseController
    {
        /// <summary>
        /// Builds the grid filter from raw request strings. An empty or null date becomes new
        /// DateTime(), the minimum date. An empty OrderNo becomes 0. filterOption goes through
        /// Convert.ToInt32, so null gives 0 and non-numeric text throws.
        /// </summary>
        public JsonResult OrderApprovalDetail(TalviNex.GridSettings grid, string filterOption, string FromDate, string ToDate, string FromTravelDate, string ToTravelDate, string OrderNo, string Corporate = "", string user = "")
        {
            int currentUserId = 0;

            // The literal text "undefined" is treated the same as no value, so it never reaches
            // the corporate or ordered-by filter.
            if (Corporate == "undefined") Corporate = "";
            if (user == "undefined") user = "";


            // With no user session, currentUserId stays 0 and Corporate stays as sent by the
            // caller.
            if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString()) != null)
            {
                var loggedInUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                if (loggedInUser != null) currentUserId = loggedInUser.UserId;
                // For "CRT" users the corporate filter comes from session, not from the request. A
                // missing or zero session corporate id keeps the request value.
                if (loggedInUser.GroupType == "CRT")
                {
                    #region FIll Session values
                    // A missing session value maps to 0. A non-numeric stored value makes
                    // Convert.ToInt32 throw.
                    var corporateId = HttpContext.Session.GetString(En_Session.UserCorporateIdSession.ToString()) == null ? 0 : Convert.ToInt32(HttpContext.Session.GetString(En_Session.UserCorporateIdSession.ToString()));
                    if (corporateId != 0)
                    {
                        Corporate = CorporateBL.GetCorporateName(corporateId);
                    }
                    #endregion
                }
            }

            // Example: FromDate "" gives DateTime.MinValue, OrderNo "1024" gives 1024, and user
            // "undefined" has already become "".
            OrderApprovePageViewModel model = new OrderApprovePageViewModel()
            {
                UserId = currentUserId,
                filterOption = Convert.ToInt32(filterOption),
                FromDate = !string.IsNullOrEmpty(FromDate) ? Convert.ToDateTime(FromDate) : new DateTime(),
                ToDate = !string.IsNullOrEmpty(ToDate) ? Convert.ToDateTime(ToDate) : new DateTime(),
                FromTravelDate = !string.IsNullOrEmpty(FromTravelDate) ? Convert.ToDateTime(FromTravelDate) : new DateTime(),
                ToTravelDate = !string.IsNullOrEmpty(ToTravelDate) ? Convert.ToDateTime(ToTravelDate) : new DateTime(),
                OrderNo = string.IsNullOrEmpty(OrderNo) ? 0 : Convert.ToInt64(OrderNo),
                Corporate = Corporate,
                OrderedBy = user
            };

            return OrderApproveBL.FetchGridData(grid, model);
        }

        /// <summary>
        /// Reports its outcome as a plain string instead of throwing. An exception stops the loop
        /// and returns only its message, and rows handled before it stay handled.
        /// </summary>
        public string AutoApprovalProcess()
        {
            try
            {
                var result_AutoApprovalProcess = OrderApproveBL.GetAutoApprovalProcess();
                string remarks = "Auto approval from system";
                // Shared by every row and inner loop. int.TryParse resets it to 0 whenever an
                // entry does not parse.
                int forwardUserId = 0;

                for (int bkGrid = 0; bkGrid < result_AutoApprovalProcess.Count; bkGrid++)
                {
                    // Action 3 runs one approval per valid id in NextApprovalId.
                    if (result_AutoApprovalProcess[bkGrid].AutoActionId == 3)
                    {
                        // "#12#,#15#" becomes "12,15" and then ["12","15"]. A null value becomes
                        // [""], which parses to 0 and is skipped.
                        List<string> tObj_ForwardEmailList = (result_AutoApprovalProcess[bkGrid].NextApprovalId ?? "").Replace("#", "").Split(',').ToList();
                        for (int bkGrid2 = 0; bkGrid2 < tObj_ForwardEmailList.Count; bkGrid2++)
                        {
                            int.TryParse(tObj_ForwardEmailList[bkGrid2], out forwardUserId);

                            // Only positive ids are forwarded; blanks and non-numeric parts are
                            // dropped.
                            if (forwardUserId > 0)
                            {
                                var lobj_ApproveTR = CommonBL.sp_ApproveTR(result_AutoApprovalProcess[bkGrid].BookingId,
                                                                           1, remarks, forwardUserId, -1, null, 1, false, null);
                            }
                        }
                    }
                    else if (result_AutoApprovalProcess[bkGrid].AutoActionId == 2)
                    {
                        // Action 2 collects the valid approver ids and mails them, instead of
                        // approving.
                        List<string> tObj_ForwardEmailList = (result_AutoApprovalProcess[bkGrid].NextApprovalId ?? "").Replace("#", "").Split(',').ToList();
                        List<int> tObj_ForwardEmailList_native = new List<int>();

                        for (int bkGrid2 = 0; bkGrid2 < tObj_ForwardEmailList.Count; bkGrid2++)
                        {
                            int.TryParse(tObj_ForwardEmailList[bkGrid2], out forwardUserId);

                            if (forwardUserId > 0)
                            {
                                tObj_ForwardEmailList_native.Add(forwardUserId);
                            }
                        }

                        if (tObj_ForwardEmailList_native.Count > 0)
                        {
                            // Turns the collected ids into email addresses. The mail goes out only
                            // if at least one address comes back.
                            List<string> tObj_TREmail = UsersBL.fetchUserEmailByUserIdList(tObj_ForwardEmailList_native);

                            if (forwardUserId > 0 && tObj_TREmail.Count > 0)
                            {
                                var lobj_EmailState = new EmailState()
                                {
                                    bookingId = result_AutoApprovalProcess[bkGrid].BookingId,
                                    BookingType = (En_STP_Module)Enum.Parse(typeof(En_STP_Module), result_AutoApprovalProcess[bkGrid].BookingType),
                                    TREmailList = tObj_TREmail,
                                    Remarks = remarks
                                };

                                CommonBL.SendOrderStatusMail(lobj_EmailState);
                            }
                        }
                        // Runs whether or not a mail was sent for this row.
                        OrderApproveBL.EmptyAutoForwardTimeStampInBookmaster(result_AutoApprovalProcess[bkGrid].BookingId);
                    }
                    else if ((result_AutoApprovalProcess[bkGrid].AutoEmailtoRequester ?? false) == true)
                    {
                        // With no requester address nothing is mailed, but the timestamp below is
                        // still cleared.
                        if (!string.IsNullOrEmpty(result_AutoApprovalProcess[bkGrid].RequesterEmail))
                        {
                            List<string> tObj_ForwardEmailList = new List<string>();
                            tObj_ForwardEmailList.Add(result_AutoApprovalProcess[bkGrid].RequesterEmail);

                            var lobj_EmailState = new EmailState()
                            {
                                bookingId = result_AutoApprovalProcess[bkGrid].BookingId,
                                BookingType = (En_STP_Module)Enum.Parse(typeof(En_STP_Module), result_AutoApprovalProcess[bkGrid].BookingType),
                                TREmailList = tObj_ForwardEmailList,
                                Remarks = remarks
                            };

                            CommonBL.SendOrderStatusMail(lobj_EmailState);
                        }
                        OrderApproveBL.EmptyAutoForwardTimeStampInBookmaster(result_AutoApprovalProcess[bkGrid].BookingId);
                    }
                }

                return "Successfully executed";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Fetch Trip Plan Details
        /// </summary>
        /// <param name="TRId"></param>
        /// <returns></returns>
        public MColl.ActionResult TripPlanner(long TRId = 0)
        {
            var result = GetTripPlanner(TRId, true, true);

            // Check if Trip Planner policy version is active
            var corporateIdStr = HttpContext.Session.GetString(En_Session.UserCorporateIdSession.ToString());
            // A missing or non-numeric corporate id in session stores "true" for IsPolicyActive.
            // Otherwise the flag reflects the database.
            if (!string.IsNullOrEmpty(corporateIdStr) && int.TryParse(corporateIdStr, out int corporateId))
            {
                using (var db = new STPEntities())
                {
                    // True when any TP_Version row for this corporate has IsActivate set.
                    bool isActive = db.TP_Version.Any(x => x.Corporateid == corporateId && x.IsActivate == true);
                    HttpContext.Session.SetString("IsPolicyActive", isActive ? "true" : "false");
                }
            }
            else
            {
                HttpContext.Session.SetString("IsPolicyActive", "true");
            }

            return RenderView("Home", "TripPlanner", result);
        }
    }
}
