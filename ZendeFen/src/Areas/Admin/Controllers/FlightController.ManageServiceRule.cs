/*
 * Builds the admin form for creating or editing an air service rule. It first fills ViewBag with
 * option lists for fee types, zones, suppliers, countries, fare classes, coupon codes and agency
 * groups, narrowing the fee types for GSA admins. It then returns either a blank model or a stored
 * rule mapped into the view model. When a stored rule is loaded for a GSA admin, its amounts are
 * multiplied by the exchange rate into the sub-agency's currency, and its dates become
 * day/month/year strings. Both paths render the same partial view.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.Users;
using VALDEDOR.WebService;
using MELTAFEN.Models;
using ZendeFen.Areas.Admin.Classes;
using TalviNex;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Mapster;
using TalviNex.AdminModel;
using ObbeMex;
using VALDEDOR.MultiSupplier;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController : AdminBaseController
    {

        #region "ServiceRule"

        public ActionResult ManageServiceRule(int? ServiceRuleId)
        {
            MELTAFEN.Models.Air_ServiceRule obj = new MELTAFEN.Models.Air_ServiceRule();
            // An empty setting counts as "0"; any other value must be numeric, or Convert.ToInt32
            // throws.
            int iSuplierStatus = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("MISC_DisplayMarkupFeeforGSAAdmin")) ? "0" : Shared.Value("MISC_DisplayMarkupFeeforGSAAdmin").ToString());
            ViewBag.SelectedAllCustomer = null;
            ViewBag.ServiceRule = VALDEDOR.WebService.AirSearchBL.FetchAll();

            //****Fetch List for Service Fee/Discount Type
            List<ServiceFeeDiscountTypes> objGetResult = VALDEDOR.CommonBL.FetchAllServiceFeeDiscountType_Active();
            // With the setting at 1, a GSA admin is offered only the MarkupFee and VoidServiceFee
            // types.
            if (VALDEDOR.CommonBL.Is_GSAAdmin() && iSuplierStatus == 1)
            {
                objGetResult = objGetResult.Where(s => s.ServiceFeeDiscount_Name == "MarkupFee" || s.ServiceFeeDiscount_Name == "VoidServiceFee").ToList();
            }
            else
            {
                if (VALDEDOR.CommonBL.Is_GSAAdmin())
                {
                    // The list is narrowed only when at least one of the two names is present. If
                    // the active list has neither GrossServiceFee nor VoidServiceFee, a GSA admin
                    // keeps the full list rather than getting an empty dropdown.
                    bool isTypeHave = objGetResult.Any(s => s.ServiceFeeDiscount_Name == "GrossServiceFee" || s.ServiceFeeDiscount_Name == "VoidServiceFee");
                    if (isTypeHave)
                        objGetResult = objGetResult.Where(s => s.ServiceFeeDiscount_Name == "GrossServiceFee" || s.ServiceFeeDiscount_Name == "VoidServiceFee").ToList();
                }
            }
            ViewBag.ServiceFeeDiscountType = objGetResult;
            ViewBag.ApplyOn = STPFunctions.ApplyOnServiceRule(En_STP_Module.En_Air, VALDEDOR.CommonBL.Is_GSAAdmin());
            ViewBag.ExecutionSequence = STPFunctions.FetchIntegerList(1, 10);
            ViewBag.Zone = VALDEDOR.ZoneMasterBL.FetchAll();
            ViewBag.Supplier = VALDEDOR.ConfigSettingBL.GetActiveSupplier("Flight");
            // Starts empty and is replaced only when an edited rule has a supplier set, so new
            // rules show no sub-supplier choices.
            ViewBag.MultiSupplier = new List<SelectListItem>();
            ViewBag.Country = VALDEDOR.Air.AirportBL.FetchCountryList();
            ViewBag.FareClass = VALDEDOR.CommonListsBL.FetchList_String(En_CommonListType.Air_RBD.ToString(), false);
            ViewBag.couponcodelist = VALDEDOR.CouponCodeMasterBL.GetActiveFlightCouponCode("flight", true, "");
            ViewBag.CorporateAgencyGroup = VALDEDOR.CorporateAgencyGroupBL.GetCorporateAgencySelectList();

            // Only an id of exactly 0 gives a blank rule, with IsCustomerIncluded preset to true.
            // A null id does not equal 0, so it takes the edit branch, where Convert.ToInt32 turns
            // it into 0.
            if (ServiceRuleId == 0)
            {
                return PartialView("AirServiceRule/ManageServiceRule", new TalviNex.AdminModel.ServiceRule() { IsCustomerIncluded = true });
            }
            else
            {
                obj = VALDEDOR.Air.AirServiceRuleBL.FetchById(Convert.ToInt32(ServiceRuleId));
                TalviNex.AdminModel.ServiceRule model = new TalviNex.AdminModel.ServiceRule();
                // Adapt copies the properties whose names match. The assignments below then set
                // specific fields explicitly, and the later assignments win.
                model = obj.Adapt<TalviNex.AdminModel.ServiceRule>();

                ViewBag.CorporateAgencyGroup = VALDEDOR.CorporateAgencyGroupBL.GetCorporateAgencySelectList();
                // Each selection is handed to the view only when the stored list is non-null.
                // Otherwise the ViewBag entry stays unset and the view shows nothing selected.
                if (obj.AirlineCodeList != null)
                    ViewBag.SelectedAirlineValues = obj.AirlineCodeList;
                if (obj.ValidatingAirlineList != null)
                    ViewBag.SelectedValidatingAirlineValues = obj.ValidatingAirlineList;
                if (obj.CountryCode != null)
                    ViewBag.SelectedCountryValues = obj.CountryCode;
                if (obj.CityCodeList != null)
                    ViewBag.SelectedCityValues = obj.CityCodeList;
                if (obj.FareClassList != null)
                    ViewBag.SelectedFareClassValues = obj.FareClassList;
                if (obj.SourceCountryCode != null)
                    ViewBag.SelectedSourceCountryValues = obj.SourceCountryCode;
                if (obj.SourceCityCode != null)
                    ViewBag.SelectedSourceCityValues = obj.SourceCityCode;
                if (obj.Deal_Code != null)
                    ViewBag.SelectedDealCodeValues = obj.Deal_Code;
                ViewBag.ServiceId = obj.ServiceRuleId;

                model.ServiceRuleId = (int)obj.ServiceRuleId;
                model.FareBasisCode = obj.FareBasisCode;
                model.JourneyType = obj.JourneyType;
                if (!string.IsNullOrEmpty(obj.Supplier))
                {
                    // MultiSupplierId is copied only when the rule has one; otherwise the mapped
                    // value is left as is.
                    if (obj.MultiSupplierId != null) { model.MultiSupplierId = obj.MultiSupplierId ?? 0; }
                    List<SelectListItem> objSelListForSupplier = new List<SelectListItem>();
                    // The sub-supplier dropdown is rebuilt for the rule's own supplier. Each item
                    // uses the master id as its value and the display name as its text.
                    List<MultiSupplierMaster> objGetResultForSupplier = MultiSupplierBL.ActivatedMultiSupplierMastersFromSupplier(obj.Supplier);
                    foreach (var objForSupplier in objGetResultForSupplier)
                    {
                        objSelListForSupplier.Add(new SelectListItem()
                        {
                            Value = Convert.ToString(objForSupplier.id),
                            Text = objForSupplier.DisplaySupplierName
                        });
                    }
                    ViewBag.MultiSupplier = objSelListForSupplier;

                }

                // Formatting with "0.00" and parsing back rounds the bound to two decimal places,
                // so 12.3456 becomes 12.35.
                if (obj.FromAmount != null)
                    model.FromAmount = Convert.ToDecimal(string.Format("{0:0.00}", obj.FromAmount));

                if (obj.ToAmount != null)
                    model.ToAmount = Convert.ToDecimal(string.Format("{0:0.00}", obj.ToAmount));

                if (obj.CouponCode != null)
                    ViewBag.SelectedCouponCodeValues = obj.CouponCode;
                model.AppliedTo_Type = obj.AppliedTo_Type;
                model.AppliedTo_List = obj.AppliedTo_List;
                model.BookFromDays = obj.BookFromDays;
                model.BookToDays = obj.BookToDays;
                ViewBag.AppliedTo_List = obj.AppliedTo_List;
                ViewBag.SelectedTripType = obj.TripTypeRuleId_List;

                #region Price Component
                // Defaults are the configured currency and a rate of 1, so non-GSA admins see the
                // stored amounts unchanged.
                string CurrencyCode = Shared.Value("Currency_Default");
                decimal decExchangeRate = 1;
                if (VALDEDOR.CommonBL.Is_GSAAdmin())
                {
                    // GetString returns null when the session has no GSA agency id, and that skips
                    // the conversion.
                    object sessionGSA_Agency_ID = Request.HttpContext.Session.GetString(En_Session.GSA_Agency_ID.ToString());
                    if (sessionGSA_Agency_ID != null)
                    {
                        int GSA_Agency_ID = Convert.ToInt32(sessionGSA_Agency_ID);
                        if (GSA_Agency_ID > 0)
                        {
                            string SubagencyCurrencyCode = VALDEDOR.Users.SubAgencyBL.FetchCurrencyCode(GSA_Agency_ID);
                            if (!string.IsNullOrEmpty(SubagencyCurrencyCode))
                            {
                                var objExchange = VALDEDOR.CurrencyMasterBL.FetchConversionRateFromBaseCurrencyNew();
                                // The first rate from the default currency to the sub-agency's
                                // currency is used. If no rate is found, the rate stays 1 and the
                                // currency stays the default.
                                CurrencyMaster objExchangeResult = objExchange.Where(c => c.FromCurrency == CurrencyCode && c.ToCurrency == SubagencyCurrencyCode).FirstOrDefault();
                                if (objExchangeResult != null)
                                {
                                    // A stored rate of 0 is treated as 1, so amounts are never
                                    // shown as zero because of a missing rate.
                                    decExchangeRate = Convert.ToDecimal(objExchangeResult.Rate) == 0 ? 1 : Convert.ToDecimal(objExchangeResult.Rate);
                                    CurrencyCode = SubagencyCurrencyCode;
                                }
                            }
                        }
                    }
                }
                // If any one amount field is set, the form opens in Amount mode and all four
                // amounts are shown. A null amount multiplies to null, and Convert.ToDecimal turns
                // that into 0, so it shows "0.00". For example, Amount 10 at rate 3.5 shows
                // "35.00".
                if (obj.Amount != null || obj.ADTAmount != null || obj.CHDAmount != null || obj.INFAmount != null)
                {
                    model.TxtAmountPercentage = Convert.ToDecimal(obj.Amount * decExchangeRate).ToString("0.00");
                    model.ADTAmountPercentage = Convert.ToDecimal(obj.ADTAmount * decExchangeRate).ToString("0.00");
                    model.CHDAmountPercentage = Convert.ToDecimal(obj.CHDAmount * decExchangeRate).ToString("0.00");
                    model.INFAmountPercentage = Convert.ToDecimal(obj.INFAmount * decExchangeRate).ToString("0.00");
                    model.IsAmountPercentage = "Amount";
                }
                else
                {
                    // Percentages are shown without currency conversion; a null percentage shows
                    // "0.00".
                    model.TxtAmountPercentage = Convert.ToDecimal(obj.Percentage).ToString("0.00");
                    model.ADTAmountPercentage = Convert.ToDecimal(obj.ADTPercentage).ToString("0.00");
                    model.CHDAmountPercentage = Convert.ToDecimal(obj.CHDPercentage).ToString("0.00");
                    model.INFAmountPercentage = Convert.ToDecimal(obj.INFPercentage).ToString("0.00");
                    model.IsAmountPercentage = "Percentage";
                }
                #endregion


                model.IsActive = obj.IsActive;
                // A null IsDealcode converts to false.
                model.IsDealcode = Convert.ToBoolean(obj.IsDealcode);
                model.SFType = obj.SFType;
                model.PCC = obj.PCC;
                model.TourCode = obj.TourCode;
                model.ViaCityCode = obj.ViaCityCode;
                model.ViaCountryCode = obj.ViaCountryCode;
                model.PricingType = obj.PricingType;
                model.ApplyOn = obj.ApplyOn;
                model.SlabApplyOn = obj.SlabApplyOn;
                // Null IsRetain and ExecutionSequence default to false and 0, so the form always
                // has a value to show.
                model.IsRetain = obj.IsRetain ?? false;
                model.ExecutionSequence = obj.ExecutionSequence ?? 0;
                model.ZoneId = Convert.ToString(obj.ZoneId);
                model.Supplier = obj.Supplier;
                model.Deal_Code = obj.Deal_Code;
                model.RBD_Code = obj.RBD_Code;

                // A null date converts to DateTime.MinValue, which formats as 01/01/0001. That
                // string is sent as null so the date box stays empty; any other date is sent as a
                // dd/MM/yyyy string.
                model.SaleDateFrom = Convert.ToDateTime(obj.SaleDateFrom).ToString("dd/MM/yyyy") == "01/01/0001" ? null : Convert.ToDateTime(obj.SaleDateFrom).ToString("dd/MM/yyyy");
                model.SaleDateTo = Convert.ToDateTime(obj.SaleDateTo).ToString("dd/MM/yyyy") == "01/01/0001" ? null : Convert.ToDateTime(obj.SaleDateTo).ToString("dd/MM/yyyy");
                model.TravelDateFrom = Convert.ToDateTime(obj.TravelDateFrom).ToString("dd/MM/yyyy") == "01/01/0001" ? null : Convert.ToDateTime(obj.TravelDateFrom).ToString("dd/MM/yyyy");
                model.TravelDateTo = Convert.ToDateTime(obj.TravelDateTo).ToString("dd/MM/yyyy") == "01/01/0001" ? null : Convert.ToDateTime(obj.TravelDateTo).ToString("dd/MM/yyyy");

                // Convert.ToString gives an empty string for a null zone, not null.
                model.SourceZone = Convert.ToString(obj.SourceZone);


                model.Remarks = obj.Remarks;
                model.ApplicableType = obj.ApplicableType;

                // A missing template group id is shown as 0, not null.
                model.A2AManualTemplateGroupID = (int?)(obj.A2AManualTemplateGroupID ?? 0);

                // The model goes to the same partial view used for a new rule, with the ViewBag
                // lists filled above.
                return PartialView("AirServiceRule/ManageServiceRule", model);
            }
        }
        #endregion "ServiceRule"
    }
}
