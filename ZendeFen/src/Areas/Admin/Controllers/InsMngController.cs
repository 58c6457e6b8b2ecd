/*
 * Admin-area MVC endpoints for managing service rules for the insurance and lounge modules. The
 * page action, the JSON grid action and the edit form share lookup data through ViewBag.
 * ManageFilterRule copies a stored INS_MNG_ServiceRule into the InsMngFilterRule view model.
 * SaveFilterRule maps the posted model back, packs checked ids into "#a#,#b#" strings, and picks
 * update or insert from FilterRuleId. Every mutating action returns the text "true" on success or
 * the exception message on failure, so client script must compare the response text rather than
 * rely on the HTTP status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using TalviNex;
using ZendeFen.Areas.Admin.Classes;
using MELTAFEN.Models;
using ZentaVik;
using System.Data;
using VALDEDOR.Users;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using System.Security.Claims;
using ZendeFen.Classes;
using STPSessionHelper;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.Insurance;
using TalviNex.AdminModel;

namespace ZendeFen.Areas.Admin.Controllers
{
    [Area("Admin")]
    public class InsMngController : AdminBaseController
    {
        #region Filter Rule

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Fills the subagency, corporate and customer-group lists used by the page's filters, and
        /// echoes ServiceName so the page can scope its grid and form requests to one module.
        /// </summary>
        public ActionResult FilterRule(string ServiceName)
        {
            ViewBag.subAgency =  SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate =  CorporateBL.FetchCorporateList();
            ViewBag.CustomerGroup =  CorporateAgencyGroupBL.FetchAll();
            ViewBag.ServiceName = ServiceName;
            return View("~/Areas/Admin/Views/InsMng/FilterRule.cshtml");
        }
        /// <summary>
        /// Paging and sorting come from the grid settings; all filtering by service, applied-to
        /// type and customer is left to the business layer.
        /// </summary>
        public JsonResult GetFilterRuleData(GridSettings grid, string ServiceName, string AppliedTo, string CustomerId)
        {
            return InsMngServiceRuleBL.FetchGridData(grid, ServiceName, AppliedTo, CustomerId);
        }

        /// <summary>
        /// OperationStatus selects which flag the business layer changes on the rule. Any exception
        /// is caught and its message becomes the response body in place of "true".
        /// </summary>
        public string ChangeInsMngFilterRuleActivation_Includeaction(En_Hotel_FilterRuleStatus OperationStatus, bool Status, int FilterRuleId)
        {
            try
            {
                InsMngServiceRuleBL.ChangeInsMngFilterRuleActivation_Includeaction(OperationStatus, Status, FilterRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Sets only the IsRetain flag, with the same "true" or error-message response contract as
        /// the activation toggle.
        /// </summary>
        public string ChangeServiceRuleIsRetainStatus(bool Status, int FilterRuleId)
        {
            try
            {
                InsMngServiceRuleBL.ChangeServiceRuleIsRetainSatus(Status, FilterRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        /// <summary>
        /// Builds the add/edit partial; the ViewBag lists must be set on both branches because the
        /// same partial view renders either case.
        /// </summary>
        public ActionResult ManageFilterRule(int FilterRuleId, string ServiceName)
        {
            ViewBag.ServiceName = ServiceName;
            ViewBag.ServiceFeeDiscountType =  VALDEDOR.CommonBL.FetchAllServiceFeeDiscountType_Active();
            ViewBag.ServiceFeeDiscountType =  VALDEDOR.CommonBL.FetchAllServiceFeeDiscountType_Active();
            ViewBag.ApplyOn =  STPFunctions.ApplyOnServiceRule(En_STP_Module.Insurance, VALDEDOR.CommonBL.Is_GSAAdmin());
            ViewBag.ExecutionSequence =  STPFunctions.FetchIntegerList(1, 10);
            ViewBag.CorporateAgencyGroup =  VALDEDOR.CorporateAgencyGroupBL.GetCorporateAgencySelectList();
            // An id of 0 means a new rule, so an empty model is rendered with no stored values.
            if (FilterRuleId == 0)
            {
                FillDropdown(new INS_MNG_ServiceRule());
                return PartialView("~/Areas/Admin/Views/InsMng/_ManageFilterRule.cshtml", new InsMngFilterRule());
            }
            else
            {
                INS_MNG_ServiceRule ObjFilterRule = InsMngServiceRuleBL.FetchInsMngFilterRuleById(FilterRuleId);
                FillDropdown(ObjFilterRule);

                ViewBag.FilterRuleid =  FilterRuleId;
                InsMngFilterRule model = new InsMngFilterRule();
                model.FilterRuleId = ObjFilterRule.FilterRuleId;
                model.ServiceType = ObjFilterRule.ServiceType;
                model.Provider = ObjFilterRule.Provider;
                model.ApplyType = ObjFilterRule.ApplyType;
                model.SFType = ObjFilterRule.SFType;
                model.ApplyWay = ObjFilterRule.ApplyWay;
                model.ApplyTo = ObjFilterRule.ApplyTo;
                model.ApplyToId = ObjFilterRule.ApplyToId;
                // Rounds the stored amount to two decimals by formatting and re-parsing, for
                // example 12.3456 becomes "12.35" and then 12.35, and 7 becomes 7.00; both steps
                // use the current culture, so the round trip is consistent.
                model.Amount = Convert.ToDecimal(Convert.ToDecimal(ObjFilterRule.Amount).ToString("0.00"));
                // A null IsActive in storage is shown as false.
                model.IsActive = (ObjFilterRule.IsActive).GetValueOrDefault();
                // Passes the raw "#id#,#id#" string written by SaveFilterRule to the view, which
                // preselects trip types from it.
                ViewBag.SelectedTripType =  ObjFilterRule.TripTypeRuleId_List;
                ViewBag.AppliedTo_List =  ObjFilterRule.ApplyToId;
                ViewBag.ServiceName =  ObjFilterRule.ServiceType;

                // The coupon ViewBag entry is set only when the rule has coupon codes, so the view
                // finds no entry for rules without them.
                if (ObjFilterRule.CouponCode != null)
                {
                    ViewBag.SelectedCouponCodeValues =  ObjFilterRule.CouponCode;
                }
                model.ApplyOn = ObjFilterRule.ApplyOn;

                // Null IsRetain shows as false and a null ExecutionSequence as 0, which lies
                // outside the 1 to 10 list built above.
                model.IsRetain = (ObjFilterRule.IsRetain).GetValueOrDefault();
                model.ExecutionSequence = (ObjFilterRule.ExecutionSequence).GetValueOrDefault();
                model.Product_Name = ObjFilterRule.Product_Name;
                model.CustomerGroupID = ObjFilterRule.CustomerGroupID;

                return PartialView("~/Areas/Admin/Views/InsMng/_ManageFilterRule.cshtml", model);
            }

        }

        /// <summary>
        /// Deletes by id and reports the outcome with the same string protocol as the other
        /// mutating actions.
        /// </summary>
        public string DeleteFilterRule(int ServiceRuleId)
        {
            try
            {
                InsMngServiceRuleBL.Delete(ServiceRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        public void FillDropdown(INS_MNG_ServiceRule objFilterRule)
        {

        }

        /// <summary>
        /// Key becomes the option value and Value the option text; an unrecognised service name
        /// yields an empty list.
        /// </summary>
        public JsonResult GetProvider(string id)
        {
            return Json(new SelectList(IngMngProvider(id), "Key", "Value"));
        }
        public JsonResult GetApplyWay(string id)
        {
            return Json(new SelectList(IngMngApplyWay(id), "Key", "Value"));
        }

        /// <summary>
        /// Compares the incoming text with enum names: "Insurance" yields the GIC provider,
        /// "Lounge" yields AIRPORTLOUNGE, and any other text yields an empty dictionary. Key and
        /// text are identical.
        /// </summary>
        public static Dictionary<string, string> IngMngProvider(string Service)
        {
            Dictionary<string, string> ProviderList = new Dictionary<string, string>();
            {
                if (Service == En_STP_Module.Insurance.ToString())
                {
                    ProviderList.Add(En_Provider.GIC.ToString(), En_Provider.GIC.ToString());
                }
                if (Service == En_STP_Module.Lounge.ToString())
                {
                    ProviderList.Add(En_Provider.AIRPORTLOUNGE.ToString(), En_Provider.AIRPORTLOUNGE.ToString());
                }
            }
            return ProviderList;
        }

        /// <summary>
        /// Insurance rules allow FixedAmount and Percentage; Lounge rules also allow PerItem. Any
        /// other service name gets no options.
        /// </summary>
        public static Dictionary<string, string> IngMngApplyWay(string Service)
        {
            Dictionary<string, string> ApplyWayList = new Dictionary<string, string>();
            {
                if (Service == En_STP_Module.Insurance.ToString())
                {
                    ApplyWayList.Add("FixedAmount", "FixedAmount");
                    ApplyWayList.Add("Percentage", "Percentage");
                }
                if (Service == En_STP_Module.Lounge.ToString())
                {
                    ApplyWayList.Add("PerItem", "PerItem");
                    ApplyWayList.Add("FixedAmount", "FixedAmount");
                    ApplyWayList.Add("Percentage", "Percentage");
                }
            }
            return ApplyWayList;
        }

        /// <summary>
        /// Argument order matters: SelectedList becomes the preselected data and SelectedCoupon is
        /// used as the applied type. The call returns markup only when SelectedCoupon is
        /// "CouponCode".
        /// </summary>
        public string SelectedCouponCodeList(string SelectedCoupon, string SelectedList, string ServiceName)
        {
            return GetCheckBoxes(SelectedList, SelectedCoupon, ServiceName);
        }

        public string SaveFilterRule(InsMngFilterRule obj, List<string> corporatecheckbox, List<string> subagencycheckbox, List<string> triptypecheckbox)
        {
            try
            {
                // A commission rule is always a percentage, and its targeting fields and
                // corporate/subagency selections are cleared before mapping, so it is saved with
                // no ApplyTo, ApplyToId or SFType.
                if (obj.ApplyType == "Commission")
                {
                    obj.ApplyWay = "Percentage";
                    obj.ApplyTo = "";
                    obj.ApplyToId = "";
                    obj.SFType = "";
                    corporatecheckbox = null;
                    subagencycheckbox = null;
                }

                INS_MNG_ServiceRule objServiceRule = new INS_MNG_ServiceRule();
                objServiceRule.FilterRuleId = obj.FilterRuleId;
                objServiceRule.ServiceType = obj.ServiceType;
                objServiceRule.Provider = obj.Provider;
                objServiceRule.ApplyType = obj.ApplyType;
                objServiceRule.SFType = obj.SFType;
                objServiceRule.ApplyWay = obj.ApplyWay;
                objServiceRule.ApplyTo = obj.ApplyTo;
                // A null ApplyToId becomes "" here; the branch below then decides the final value.
                objServiceRule.ApplyToId = String.IsNullOrEmpty(obj.ApplyToId) ? "" : obj.ApplyToId;
                objServiceRule.Amount = obj.Amount;
                objServiceRule.IsActive = obj.IsActive;
                objServiceRule.ApplyOn = obj.ApplyOn;
                objServiceRule.IsRetain = obj.IsRetain;
                objServiceRule.ExecutionSequence = obj.ExecutionSequence;
                objServiceRule.Remarks = obj.Remarks;
                objServiceRule.ApplyTo = obj.ApplyTo;
                objServiceRule.CustomerGroupID = obj.CustomerGroupID;

                // A posted ApplyToId wins; otherwise the checked subagency ids are joined below.
                if (!String.IsNullOrEmpty(obj.ApplyToId))
                {
                    objServiceRule.ApplyToId = obj.ApplyToId;
                }
                else
                if (subagencycheckbox != null)
                {
                    // Checked ids ["5","9"] become "#5#,#9#"; wrapping each id in # keeps "#5#"
                    // from appearing inside "#15#".
                    objServiceRule.ApplyToId = "#" + string.Join("#,#", subagencycheckbox) + "#";
                }
                else
                {
                    objServiceRule.ApplyToId = "";
                }


                // Trip types use the same #-wrapped format. When nothing is posted, the field
                // keeps the new object's default.
                if (triptypecheckbox != null)
                {
                    objServiceRule.TripTypeRuleId_List = "#" + string.Join("#,#", triptypecheckbox) + "#";
                }

                if (obj.CouponCode != null)
                {
                    objServiceRule.CouponCode = obj.CouponCode;
                }
                // A positive id updates the existing rule; 0 or a negative id inserts a new one.
                if (obj.FilterRuleId > 0)
                {
                    InsMngServiceRuleBL.Update(objServiceRule);
                    return "true";
                }
                else
                {
                    objServiceRule.CreatedOn = DateTime.Now;
                    // Creation audit data comes from the signed-in user's name and the client IP,
                    // and is set only on insert.
                    objServiceRule.CreatedBy = HttpContextHelper.Current.User.Identity.Name;
                    objServiceRule.CreatedIPAddress = Utility.GetClientIPAddress();
                    InsMngServiceRuleBL.Insert(objServiceRule);
                    return "true";

                }
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }

        }

        /// <summary>
        /// Used for corporate and subagency targets; ServiceName keeps its empty default because
        /// only the coupon branch reads it.
        /// </summary>
        public string SelectedAppliedList(string AppliedType, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, AppliedType);
        }

        /// <summary>
        /// Returns checkbox markup for the chosen target type, with Selectdata marking which boxes
        /// start checked. The corporate and subagency field names match SaveFilterRule's list
        /// parameters, so checked values bind to them on save.
        /// </summary>
        public string GetCheckBoxes(string Selectdata, string Applied_Type = "", string ServiceName = "")
        {
            if (Applied_Type == En_ServiceFeeType_Applied_Type.Corporate.ToString())
            {
                List<vw_Corporate> ObjList = CorporateBL.FetchCorporateList();
                return ZendeFen.Classes.Helper.GetCorporateList("corporatecheckbox", ObjList, null, Selectdata);
            }
            else
            if (Applied_Type == En_ServiceFeeType_Applied_Type.SubAgent.ToString() || Applied_Type == En_ServiceFeeType_Applied_Type.Sub_Agent.ToString())
            {
                List<vw_SubAgency> ObjList = SubAgencyBL.FetchSubAgencyList();
                return ZendeFen.Classes.Helper.GetSubAgencyList("subagencycheckbox", ObjList, null, Selectdata);
            }
            else
            if (Applied_Type == "CouponCode")
            {
                // Active coupon codes are fetched for the given service name.
                List<Usp_GetActiveCouponCode_Result> ObjList = CouponCodeMasterBL.GetActiveFlightCouponCode(ServiceName, true, "Admin");
                return ZendeFen.Classes.Helper.GetCouponCodeList("couponcheckbox", ObjList, null, Selectdata);
            }

            // Any other applied type returns null, and the calling action passes that straight
            // back as its response.
            return null;
        }

        #endregion Filter Rule

    }
}
