/*
 * Admin-area management of trip type service rules. It covers a listing and grid, activation
 * toggling, deletion guarded by existing bookings, and an edit form rendered as a partial view.
 * Save, status and delete actions return plain strings ("true" on success, otherwise a status word
 * or the exception message), so the calling script must compare the text. The form is backed by
 * JSON lookups for approval processes per corporate and for corporate traveller autocomplete. The
 * reporting-to user round-trips as a "name-id" string that SaveServiceRule parses back to an id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELTAFEN.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using TalviNex;
using TalviNex.AdminModel;
using VALDEDOR;
using VALDEDOR.Admin;
using VALDEDOR.TripType;
using VALDEDOR.Users;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class TripTypeController : ZendeFen.Areas.Admin.Classes.AdminBaseController
    {
        public ActionResult ServiceRule()
        {

            // Active rules are passed to the view through ViewBag; the grid rows come from
            // GetServiceRuleData.
            ViewBag.ServiceRule = TripTypeServiceRuleBL.FetchAllActive();
            return View("ServiceRule/ServiceRule");
        }

        public JsonResult GetServiceRuleData(GridSettings grid)
        {
            return TripTypeServiceRuleBL.FetchGridData(grid);
        }

        /// <summary>
        /// Returns "true" on success, or the exception text, instead of letting the error reach the
        /// caller.
        /// </summary>
        public string ChangeServiceRuleActivation(bool Status, int ServiceRuleId)
        {
            try
            {
                TripTypeServiceRuleBL.ChangeServiceRuleActivation(Status, ServiceRuleId);
                return "true";
            }
            catch (Exception exp)
            {
                return exp.Message.ToString();
            }
        }

        /// <summary>
        /// Three outcomes: "true" when deleted, "false" when any booking still references this
        /// rule, or the exception message.
        /// </summary>
        public string DeleteServiceRule(int ServiceRuleId)
        {
            try
            {
                // Bookings are looked up by the rule id, and any match blocks the delete.
                var _Books = BookingBL.FetchBookMasterByTripType(ServiceRuleId);
                if(_Books.Count > 0)
                {
                    return "false";
                }
                TripTypeServiceRuleBL.Delete(ServiceRuleId);
                return "true";
            }
            catch(Exception exp)
            {
                return exp.Message.ToString();
            }
        }

        public ActionResult ManageServiceRule(int? ServiceRuleId)
        {
            ViewBag.SelectedAllCustomer = null;
            ViewBag.ServiceFeeDiscountType = CommonBL.FetchAllServiceFeeDiscountType_Active().ToList();

            // A missing session value becomes an empty string, which never matches CRC, so the
            // full corporate list is used.
            var CustomerType = HttpContext.Session.GetString(En_Session.CustomerTypeCode.ToString()) != null ? (HttpContext.Session.GetString(En_Session.CustomerTypeCode.ToString())).ToString() : "";
            if (CustomerType.ToUpper() == Convert.ToString(En_CustomerTypeCode.CRC))
            {
                // CRC users only see the corporates linked to the user id stored in their session.
                var UserId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.UserId.ToString()));
                ViewBag.Corporate = CorporateBL.FetchCorporateListByUserId(UserId);
            }
            else
            {
                ViewBag.Corporate = CorporateBL.FetchCorporateList();
            }


            // Id 0 returns an empty rule for the create form; only edits load stored values.
            if (ServiceRuleId == 0)
            {
                TripTypeServiceRule _TripTypeServiceRule = new TripTypeServiceRule();
                return PartialView("ServiceRule/_ManageServiceRule", _TripTypeServiceRule);
            }

            var objService = TripTypeServiceRuleBL.FetchById(Convert.ToInt32(ServiceRuleId));
            var model = new TripTypeServiceRule();
            ViewBag.ServiceId = objService.TripTypeRuleId;
            model.ServiceRuleId = objService.TripTypeRuleId;
            // Null flags fall back to defaults: IsActive becomes true, AllowLPO and
            // AllowDirectIssue become false, and ReportingTo becomes 0.
            model.IsActive = (bool)(objService.IsActive == null ? true : objService.IsActive);
            model.TripType = objService.TripType;
            model.CorporateId = Convert.ToInt32(objService.CorporateId);
            model.ApprovalProcessId = Convert.ToInt32(objService.ApprovalProcessId);
            model.AllowLPO = (bool)(objService.AllowLPO == null ? false : objService.AllowLPO);
            model.AllowDirectIssue = (bool)(objService.AllowDirectIssue == null ? false : objService.AllowDirectIssue);
            model.ReportingTo = (int)(objService.ReportingTo == null ? 0 : objService.ReportingTo);
            string ReportingToName = "";

            if(model.ReportingTo > 0)
            {
                // Uses the same "name-id" format that SaveServiceRule parses, e.g. "Ops Lead-42".
                ReportingToName = UsersBL.FetchUserByUserId(model.ReportingTo).DisplayName + "-" + model.ReportingTo;
            }

            model.ReportingToName = ReportingToName;

            return PartialView("ServiceRule/_ManageServiceRule", model);
        }

        public ActionResult GetApprovalProcessName(string Cid)
        {
            // An empty Cid becomes corporate 0 before the lookup.
            int CorporateId = Cid == "" ? 0 : Convert.ToInt32(Cid);
            var _lstapproval = ApprovalProcessBL.FetchApprovalProcessForDropDown(Convert.ToInt32(CorporateId));
            // Each option's value is ApprovalProcessId and its text is ApprovalProcessName.
            return Json(new SelectList(_lstapproval, "ApprovalProcessId", "ApprovalProcessName"));
        }

        public string GetCheckBoxes(string Selectdata, En_Hotel_ServiceRuleTypes? type,int countryid, string Applied_Type = "")
        {
            // Applied_Type is compared with the enum member names, so "Corporate" yields corporate
            // checkboxes, "SubAgency" yields subagency checkboxes, and anything else returns null.
            if(Applied_Type == Convert.ToString(En_ServiceFeeType_Applied_Type.Corporate))
            {
            var lstCorporate = CorporateBL.FetchCorporateList();
            return Helper.GetCorporateCheckBoxList("corporatecheckbox", lstCorporate, null, Selectdata);
            }
            else if (Applied_Type == Convert.ToString(En_ServiceFeeType_Applied_Type.SubAgency))
            {
                var lstSubAgency = SubAgencyBL.FetchSubAgencyList();
                return Helper.GetSubAgencyCheckBoxList("subagencycheckbox", lstSubAgency, Selectdata);
            }

            return null;
        }

        public string SelectedAppliedList(string AppliedType,int? ServiceId, string SelectedList)
        {
            // Maps the posted parameter names onto GetCheckBoxes so the same markup is produced
            // for a stored selection.
            return GetCheckBoxes(SelectedList, null, 0, AppliedType);
        }

        public string SaveServiceRuleOld(TripTypeServiceRule objServiceRule, List<string> citycheckbox, List<string> countrycheckbox, List<string> customerchkbox, List<string> hotelchaincheckbox, List<int> categorycheckbox, List<string> corporatecheckbox, List<string> subagencycheckbox)
        {
            try
            {
                TripType_ServiceRule dc = new TripType_ServiceRule();
                dc.TripTypeRuleId = Convert.ToInt32(objServiceRule.ServiceRuleId);
                dc.IsActive = objServiceRule.IsActive;
                dc.TripType = objServiceRule.TripType;

                // A rule aimed at corporates or subagencies needs a selection; a null list returns
                // a prompt instead of saving.
                if (objServiceRule.AppliedTo_Type == Convert.ToString(En_ServiceFeeType_Applied_Type.Corporate))
                {
                    if (corporatecheckbox == null)
                        return "Please select at least one Corporate.";
                }
                else if (objServiceRule.AppliedTo_Type == Convert.ToString(En_ServiceFeeType_Applied_Type.SubAgency))
                {
                    if (subagencycheckbox == null)
                        return "Please select at least one SubAgency.";
                }

                dc.AppliedTo_Type = objServiceRule.AppliedTo_Type;
                if (corporatecheckbox != null)
                {
                    // Each id is wrapped in hashes and joined by commas: ["3","7"] becomes
                    // "#3#,#7#". Corporate selections win when both lists arrive.
                    dc.AppliedTo_List = "#" + string.Join("#,#", corporatecheckbox) + "#";
                }
                else if (subagencycheckbox != null)
                {
                    dc.AppliedTo_List = "#" + string.Join("#,#", subagencycheckbox) + "#";
                }
                else
                {
                    dc.AppliedTo_List = null;
                }


                // ServiceRuleId 0 inserts a new rule; any other id updates that rule.
                if (objServiceRule.ServiceRuleId == 0)
                {
                    TripTypeServiceRuleBL.Insert(dc);
                    return "true";
                }
                else
                {
                    TripTypeServiceRuleBL.Update(dc);
                    return "true";
                }
            }
            catch (Exception exp)
            {
                return exp.Message;
            }
        }

        /// <summary>
        /// Copies only the fields on the current form; unlike SaveServiceRuleOld, no applied-to
        /// list is set here.
        /// </summary>
        public string SaveServiceRule(TripTypeServiceRule objServiceRule)
        {
            try
            {
                TripType_ServiceRule dc = new TripType_ServiceRule();
                dc.TripTypeRuleId = Convert.ToInt32(objServiceRule.ServiceRuleId);
                dc.IsActive = objServiceRule.IsActive;
                dc.TripType = objServiceRule.TripType;
                dc.AllowLPO = objServiceRule.AllowLPO;
                dc.AllowDirectIssue = objServiceRule.AllowDirectIssue;
                dc.CorporateId = objServiceRule.CorporateId;
                dc.ApprovalProcessId = objServiceRule.ApprovalProcessId;

                int ResportintTo = 0;

                // Parses the id after the last hyphen of the "name-id" text; blank or non-numeric
                // text leaves dc.ReportingTo unset.
                if (objServiceRule.ReportingToName != null && objServiceRule.ReportingToName.Trim().Length > 0 && int.TryParse(objServiceRule.ReportingToName.Split('-').Last(), out ResportintTo))
                {
                    dc.ReportingTo = ResportintTo;
                }

                // ServiceRuleId 0 inserts; any other id updates the existing rule.
                if (objServiceRule.ServiceRuleId == 0)
                {
                    TripTypeServiceRuleBL.Insert(dc);
                    return "true";
                }
                else
                {
                    TripTypeServiceRuleBL.Update(dc);
                    return "true";
                }
            }
            catch (Exception exp)
            {
                // The caller receives the message text in place of "true" and must treat any other
                // string as failure.
                return exp.Message;
            }
        }
        public JsonResult GetCRTUserByCorporate(string term, string crpId)
        {
            // An empty crpId is mapped to "0" before conversion; term is the search text passed on
            // to the user lookup.
            string CorporateId = crpId == "" ? "0" : crpId;
            return UsersBL.FetchCorporateTravellerUserByCorporate(Convert.ToInt32(CorporateId), term);

        }
    }
}
