/*
 * Builds the admin partial view for creating or editing a hotel service rule. The single action
 * first fills ViewBag with the dropdown sources the form needs, then branches on the rule id. An
 * id of 0 gets a blank model; any other id loads the stored rule, picks which stored code list to
 * preselect from the rule type's name, and copies the stored fields into the form model before
 * rendering the same partial view.
 */
#region Using
using VALDEDOR;
using VALDEDOR.Hotel;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using ZentaVik;
using System;
using System.Data;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Microsoft.Extensions.Primitives;
using System.Net.Http;
using Microsoft.AspNetCore.Http.Features;
#endregion

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class HotelController : AdminBaseController
    {
        #region Hotel Service Rule

        /// <summary>
        /// Only an id of exactly 0 takes the blank-form path; a null id falls into the edit branch,
        /// where Convert.ToInt32 turns it into 0 before the fetch.
        /// </summary>
        public ActionResult ManageServiceRule(int? ServiceRuleId)
        {
            // The dropdown sources set below are filled on both paths, so the new and edit forms
            // render the same choices.
            ViewBag.SelectedAllCustomer = null;
            ViewBag.ServiceRule = HotelServiceRuleBL.FetchAllServiceRuleType();
            ViewBag.ServiceFeeDiscountType = CommonBL.FetchAllServiceFeeDiscountType_Active();
            ViewBag.ApplyOn = STPFunctions.ApplyOnServiceRule(TalviNex.En_STP_Module.Hotel, CommonBL.Is_GSAAdmin());
            ViewBag.ExecutionSequence = STPFunctions.FetchIntegerList(1, 10);
            ViewBag.Zone = ZoneMasterBL.FetchAll();
            ViewBag.Supplier = ConfigSettingBL.GetActiveSupplier("Hotel");
            ViewBag.CorporateAgencyGroup = CorporateAgencyGroupBL.GetCorporateAgencySelectList();

            if (ServiceRuleId == 0)
            {
                TalviNex.AdminModel.HotelServiceRule _HotelServiceRule = new TalviNex.AdminModel.HotelServiceRule();
                return PartialView("ServiceRule/_ManageServiceRule", _HotelServiceRule);
            }
            else
            {
                TalviNex.AdminModel.HotelServiceRule _HotelServiceRule = new TalviNex.AdminModel.HotelServiceRule();

                Hotel_ServiceRule _ServiceRule = HotelServiceRuleBL.FetchById(Convert.ToInt32(ServiceRuleId));

                ViewBag.CorporateAgencyGroup = CorporateAgencyGroupBL.GetCorporateAgencySelectList();
                // The rule type's stored name is compared below with enum member names, so it must
                // match a member name exactly to preselect anything.
                ViewBag.Selected = HotelServiceRuleBL.FetchHotelServiceRulesTypeById(Convert.ToInt32(_ServiceRule.ServiceRuleTypeId)).ServiceRuleName;

                // Each known type preselects its own list: Chain uses chain codes, Nation the
                // country code, City city codes and Category categories. A matching type with a
                // null list leaves SelectedValues unset, which the view sees as null, the same as
                // an unknown type.
                if (ViewBag.Selected == TalviNex.En_Hotel_ServiceRuleTypes.Chain.ToString())
                {
                    if (_ServiceRule.HotelChainCodeList != null)
                    {
                        ViewBag.SelectedValues = _ServiceRule.HotelChainCodeList;
                    }
                }
                else if (ViewBag.Selected == TalviNex.En_Hotel_ServiceRuleTypes.Nation.ToString())
                {
                    if (_ServiceRule.CountryCode != null)
                    {
                        ViewBag.SelectedValues = _ServiceRule.CountryCode;
                    }
                }
                else if (ViewBag.Selected == TalviNex.En_Hotel_ServiceRuleTypes.City.ToString())
                {
                    if (_ServiceRule.CityCodeList != null)
                    {
                        ViewBag.SelectedValues = _ServiceRule.CityCodeList;
                    }
                }
                else if (ViewBag.Selected == TalviNex.En_Hotel_ServiceRuleTypes.Category.ToString())
                {
                    if (_ServiceRule.CategoryList != null)
                    {
                        ViewBag.SelectedValues = _ServiceRule.CategoryList;
                    }
                }
                else
                {
                    ViewBag.SelectedValues = null;
                }
                if (_ServiceRule.CouponCode != null)
                {
                    ViewBag.SelectedCouponCodeValues = _ServiceRule.CouponCode;
                }
                ViewBag.ServiceId = _ServiceRule.ServiceRuleId;

                _HotelServiceRule.ServiceRuleId = (int)_ServiceRule.ServiceRuleId;
                _HotelServiceRule.ServiceRuleTypeId = _ServiceRule.ServiceRuleTypeId;
                _HotelServiceRule.BookFromDays = _ServiceRule.BookFromDays;
                _HotelServiceRule.BookToDays = _ServiceRule.BookToDays;
                _HotelServiceRule.CustomerGroupID = _ServiceRule.CustomerGroupID;
                // A non-null Amount takes priority over Percentage. For example, Amount 12.5 gives
                // "12.50" with "Amount". When both are null, Convert.ToDecimal(null) yields 0, so
                // the form shows "0.00" as a percentage.
                if (_ServiceRule.Amount != null)
                {
                    _HotelServiceRule.TxtAmountPercentage = Convert.ToDecimal(_ServiceRule.Amount).ToString("0.00");
                    _HotelServiceRule.IsAmountPercentage = "Amount";
                }
                else
                {
                    _HotelServiceRule.TxtAmountPercentage = Convert.ToDecimal(_ServiceRule.Percentage).ToString("0.00");
                    _HotelServiceRule.IsAmountPercentage = "Percentage";
                }
                if (_ServiceRule.FromAmount != null)
                {
                    // Formatting to two places and parsing back rounds the bound. For example,
                    // 10.456 becomes "10.46" and then 10.46.
                    _HotelServiceRule.FromAmount = Convert.ToDecimal(string.Format("{0:0.00}", _ServiceRule.FromAmount));
                }
                if (_ServiceRule.ToAmount != null)
                {
                    _HotelServiceRule.ToAmount = Convert.ToDecimal(string.Format("{0:0.00}", _ServiceRule.ToAmount));
                }
                _HotelServiceRule.SlabApplyOn = _ServiceRule.SlabApplyOn;
                _HotelServiceRule.IsActive = _ServiceRule.IsActive;
                _HotelServiceRule.AppliedTo_Type = _ServiceRule.AppliedTo_Type;
                _HotelServiceRule.AppliedTo_List = _ServiceRule.AppliedTo_List;
                _HotelServiceRule.Category = _ServiceRule.CategoryList;
                _HotelServiceRule.CityCodeList = _ServiceRule.CityCodeList;
                _HotelServiceRule.CountryCode = _ServiceRule.CountryCode;
                _HotelServiceRule.SFType = _ServiceRule.SFType;
                _HotelServiceRule.ApplyOn = _ServiceRule.ApplyOn;
                // Null retain and sequence values become false and 0, so the non-nullable form
                // fields always get a value.
                _HotelServiceRule.IsRetain = _ServiceRule.IsRetain ?? false;
                _HotelServiceRule.ExecutionSequence = _ServiceRule.ExecutionSequence ?? 0;
                // Convert.ToString turns a null zone id into an empty string rather than null.
                _HotelServiceRule.ZoneId = Convert.ToString(_ServiceRule.ZoneId);
                _HotelServiceRule.Supplier = _ServiceRule.Supplier;
                _HotelServiceRule.Remarks = _ServiceRule.Remarks;
                // These ViewBag entries carry the stored trip types, targets and chain codes for
                // the view's multi-selects. SelectedList holds chain codes whatever the rule type.
                ViewBag.SelectedTripType = _ServiceRule.TripTypeRuleId_List;
                ViewBag.AppliedTo_List = _ServiceRule.AppliedTo_List;
                ViewBag.SelectedList = _ServiceRule.HotelChainCodeList;
                return PartialView("ServiceRule/_ManageServiceRule", _HotelServiceRule);
            }
        }
        #endregion

    }
}
