/*
 * Serves the admin screens that create and edit air service rules. SelectedServiceRule renders the
 * rule editor as a partial view, either blank or filled from a stored rule, and fills ViewBag with
 * the lookup lists the view needs. The many Selected* and VisaType* actions each return checkbox
 * markup for one list type by passing the posted selection to the shared GetCheckBoxes helper.
 * SaveServiceRule validates the posted form, converts amounts into the default currency for GSA
 * admins working under a subagency, parses dates, and then inserts or updates the record. It
 * returns the text "true" on success or a message the page can show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.Users;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using static VALDEDOR.Air.AirportBL;
using static ZentaVik.Utility;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController : ZendeFen.Areas.Admin.Classes.AdminBaseController
    {
        /// <summary>
        /// The three arguments choose the mode. A zero ServiceId with a rule and no selection gives
        /// a blank editor. A non-zero ServiceId with both a rule and a selection gives an editor
        /// filled from the stored rule. A null ServiceId is not equal to zero, so it can only reach
        /// the second branch. Any other mix returns null and renders no editor.
        /// </summary>
        public ActionResult SelectedServiceRule(string SelectedRule, int? ServiceId, string SelectedList)
        {
            if (ServiceId == 0 && SelectedRule != null && SelectedList == null)
            {
                // Add mode loads both the country list and the fare classes, because the chosen
                // rule type is not yet tied to a stored record.
                ViewBag.Selected = SelectedRule;
                ViewBag.Country = FetchCountryList();
                List<string> fareclass = CommonListsBL.FetchList_String(En_CommonListType.FareClass.ToString(), false);
                ViewBag.FareClass = fareclass;
                return PartialView("AirServiceRule/_SelectedServiceRule", new ServiceRule());
            }
            else if (ServiceId != 0 && SelectedRule != null && SelectedList != null)
            {
                ViewBag.Selected = SelectedRule;
                // In edit mode only the lookup list that matches the rule type is loaded. Other
                // rule types get neither list.
                if (SelectedRule == En_Air_ServiceRuleTypes.City.ToString())
                {
                    ViewBag.Country = FetchCountryList();

                }
                else if (SelectedRule == En_Air_ServiceRuleTypes.FareClass.ToString())
                {
                    List<string> fareclass = CommonListsBL.FetchList_String(En_CommonListType.FareClass.ToString(), false);
                    ViewBag.FareClass = fareclass;
                }
                ViewBag.SelectedList = SelectedList;
                // Copies the stored entity field by field into the view model that the partial
                // view binds to. Fields not listed here stay at their defaults in the editor.
                MELTAFEN.Models.Air_ServiceRule objairservicerule = AirServiceRuleBL.FetchById(Convert.ToInt32(ServiceId));
                ServiceRule objservicerule = new ServiceRule();
                objservicerule.ServiceRuleId = (int)objairservicerule.ServiceRuleId;
                objservicerule.CountryCode = objairservicerule.CountryCode;
                objservicerule.CityCodeList = objairservicerule.CityCodeList;
                objservicerule.AirlineCodeList = objairservicerule.AirlineCodeList;
                objservicerule.ValidatingAirlineList = objairservicerule.ValidatingAirlineList;
                objservicerule.FareClassList = objairservicerule.FareClassList;
                objservicerule.FareBasisCode = objairservicerule.FareBasisCode;
                objservicerule.JourneyType = objairservicerule.JourneyType;
                objservicerule.IsActive = objairservicerule.IsActive;
                objservicerule.IsDealcode = Convert.ToBoolean(objairservicerule.IsDealcode);
                if (objairservicerule.CouponCode != null)
                {
                    objservicerule.CouponCode = objairservicerule.CouponCode;
                }
                // A stored Amount means the rule is a fixed amount; otherwise it is shown as a
                // percentage. If Percentage is also null, Convert.ToString gives an empty string,
                // so the text box shows blank. These two labels must match the "Amount" test in
                // SaveServiceRule, which treats anything else as a percentage.
                if (objairservicerule.Amount.HasValue)
                {
                    objservicerule.IsAmountPercentage = "Amount";
                    objservicerule.TxtAmountPercentage = Convert.ToString(objairservicerule.Amount);
                }
                else
                {
                    objservicerule.IsAmountPercentage = "Percentage";
                    objservicerule.TxtAmountPercentage = Convert.ToString(objairservicerule.Percentage);
                }
                return PartialView("AirServiceRule/_SelectedServiceRule", objservicerule);
            }
            return null;
        }

        /// <summary>
        /// Unlike the other checkbox actions, this one passes no rule type and hands the applied-to
        /// type through as the fifth argument instead.
        /// </summary>
        public string SelectedAppliedList(string AppliedType, int? ServiceId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, null, "", "", AppliedType);
        }

        public string SelectedAirlineServiceRule(string SelectedRule, int? ServiceId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.Airline, "", "");
        }

        public string SelectedValidatingAirlineServiceRule(string SelectedRule, int? ServiceId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.ValidatingAirline, "", "");
        }

        public string SelectedCountryServiceRule(string SelectedRule, int? ServiceId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.Country, "", "");
        }

        public string SelectedSupliersPricealert(string SelectedList)     
        {
            // Uses the same rule type as SelectedSupliersmultiSupplier, so both actions produce
            // the same checkbox list for the same selection.
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.pricealertSuplier, "", "");  
        }

        public string SelectedFareClassServiceRule(string SelectedRule, int? ServiceId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.FareClass, "", "");
        }

        public string SelectedCityServiceRule(string SelectedRule, int? ServiceId, string CountryCode, string SelectedList)
        {
            // The country code goes in the third argument so the city checkboxes can be narrowed
            // to that country.
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.City, CountryCode, "");
        }

        public string SelectedViaCityServiceRule(string SelectedRule, int? ServiceId, string CountryCode, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.ViaCity, CountryCode, "");
        }

        public string SelectedViaCountryServiceRule(string SelectedRule, int? ServiceId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.ViaCountry, "", "");
        }

        public string SelectedSourceCountryServiceRule(string SelectedRule, int? ServiceId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.SourceCountry, "", "");
        }

        public string SelectedAirportWebServiceRule(string SelectedRule, int? ServiceId, string SourceCountryCode, string SelectedList)
        {
            // Source-side lists pass the country in the fourth argument, not the third one used
            // for destination cities.
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.SKY_AirportList, "", SourceCountryCode);
        }

        public string SelectedSourceCityServiceRule(string SelectedRule, int? ServiceId, string SourceCountryCode, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.SourceCity, "", SourceCountryCode);
        }

        public string SelectedCouponCodeList(string SelectedCoupon, int? ServiceId, string SelectedList)
        {
            // The chosen coupon travels in the third argument, the slot the city lists use for a
            // country code.
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.CouponCode, SelectedCoupon, "");
        }

        public string SelectedDealCodeList(string SelectedDealCode, int? ServiceId, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.DealCode, "", "");
        }

        public string SelectedVisaTypeList(string SelectedValue, int? ServiceId, string SelectedCountry, string SelectedList)
        {
            // The selected country is passed in the fourth argument so the visa list matches that
            // country.
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.Visa, "", SelectedCountry);
        }

        public string SelectedBrandList(string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.Brand, "", "");
        }

        public string VisaTypeListWithCountry(string SelectedValue, int? ServiceId, string SelectedCountry, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.VisaTypeWithCountry, "", SelectedCountry);
        }

        public string VisaTypeListVisaCode(string SelectedValue, int? ServiceId, string SelectedCountry, string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.VisaTypeForVisaCode, "", SelectedCountry);
        }
        public string Selectedgdfra_Status(string SelectedList)
        {
            // These last list actions take only the current selection and pass an explicit empty
            // fifth argument.
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.gdfra_Status, "", "", "");

        }

        public string SelectedVisaDocumentTypes(string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.gdfra_VisaDocumentTypes, "", "", "");

        }
        public string SelectedBranch(string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.Branch, "", "", "");

        }           
        public string SelectedSupliersmultiSupplier(string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.pricealertSuplier, "", "");
        }

        public string SelectedMultiSupplier(string SelectedList)
        {
            return GetCheckBoxes(SelectedList, En_Air_ServiceRuleTypes.MultiSupplier, "", "");
        }

        /// <summary>
        /// Returns the text "true" when the rule is stored. Any other return value is a message for
        /// the user, whether it comes from a validation failure or from an exception caught at the
        /// end. The checkbox lists arrive as posted form values, and a list is null when nothing
        /// was ticked.
        /// </summary>
        public string SaveServiceRule(ServiceRule objServiceRule, List<string> citycheckbox,
            List<string> airlinescheckbox, List<string> countrycheckbox, List<string> customerchkbox,
            List<string> fareclasscheckbox, List<string> corporatecheckbox, List<string> subagencycheckbox, List<string> triptypecheckbox)
        {
            try
            {
                // A slab range needs a basis. A non-zero From or To Amount without SlabApplyOn is
                // rejected before anything is built.
                if (objServiceRule.SlabApplyOn == null)
                {
                    if (objServiceRule.FromAmount != 0 || objServiceRule.ToAmount != 0)
                    {
                        return "Please select Slab Apply On";
                    }
                }
                MELTAFEN.Models.Air_ServiceRule objdbservicerule = new MELTAFEN.Models.Air_ServiceRule();
                // Convert.ToInt16 throws OverflowException for ids above 32767. The catch turns
                // that into the returned message, so no save happens.
                objdbservicerule.ServiceRuleId = Convert.ToInt16(objServiceRule.ServiceRuleId);
                objdbservicerule.ServiceRuleTypeId = null;
                objdbservicerule.IsActive = objServiceRule.IsActive;
                objdbservicerule.IsDealcode = objServiceRule.IsDealcode;
                objdbservicerule.Supplier = objServiceRule.Supplier;
                objdbservicerule.FareBasisCode = objServiceRule.FareBasisCode;
                objdbservicerule.JourneyType = objServiceRule.JourneyType;
                objdbservicerule.FromAmount = objServiceRule.FromAmount;
                objdbservicerule.ToAmount = objServiceRule.ToAmount;
                objdbservicerule.CustomerGroupID = objServiceRule.CustomerGroupID;
                string ServiceType = "";
                if (ServiceType == En_Air_ServiceRuleTypes.Country.ToString())
                {
                    if (countrycheckbox == null)
                    {
                        return "Please select at least one country.";
                    }
                }
                else if (ServiceType == En_Air_ServiceRuleTypes.City.ToString())
                {
                    if (objServiceRule.CountryCode == null)
                    {
                        return "Please select country.";
                    }
                    objdbservicerule.CountryCode = objServiceRule.CountryCode;
                    if (citycheckbox == null && objServiceRule.CountryCode != null)
                    {
                        return "Please select at least one city.";
                    }
                }
                else if (ServiceType == En_Air_ServiceRuleTypes.Airline.ToString())
                {
                }
                else if (ServiceType == En_Air_ServiceRuleTypes.FareClass.ToString())
                {
                    if (fareclasscheckbox == null)
                    {
                        return "Please select at least one Fareclass.";
                    }
                }
                else if (ServiceType == En_Air_ServiceRuleTypes.FareBasisCode.ToString())
                {
                    if (objServiceRule.FareBasisCode == null)
                    {
                        return "Please enter Fare Basis Code.";
                    }
                }
                // The order check runs only when both bounds are non-zero, so zero acts as an open
                // end. For example, From 500 with To 200 is rejected, but From 500 with To 0
                // passes.
                if (objServiceRule.FromAmount != 0 && objServiceRule.ToAmount != 0)
                {
                    if (objServiceRule.ToAmount < objServiceRule.FromAmount)
                    {
                        return "Please enter To Amount greater than From Amount.";
                    }
                }
                objServiceRule.IsCustomerIncluded = true;
                // The entity is freshly built, so each of these null checks leaves the entity
                // field null whenever the form left it empty.
                if (objServiceRule.CountryCode != null)
                {
                    objdbservicerule.CountryCode = objServiceRule.CountryCode;
                }
                if (objServiceRule.CityCodeList != null)
                {
                    objdbservicerule.CityCodeList = objServiceRule.CityCodeList;
                }

                if (objServiceRule.AirlineCodeList != null)
                {
                    objdbservicerule.AirlineCodeList = objServiceRule.AirlineCodeList;
                }
                if (objServiceRule.ValidatingAirlineList != null)
                {
                    objdbservicerule.ValidatingAirlineList = objServiceRule.ValidatingAirlineList;
                }

                if (objServiceRule.FareClassList != null)
                {
                    objdbservicerule.FareClassList = objServiceRule.FareClassList;
                }
                if (objServiceRule.SourceCountryCode != null)
                {
                    objdbservicerule.SourceCountryCode = objServiceRule.SourceCountryCode;
                }
                if (objServiceRule.SourceCityCode != null)
                {
                    objdbservicerule.SourceCityCode = objServiceRule.SourceCityCode;
                }
                if (objServiceRule.ViaCountryCode != null)
                {
                    objdbservicerule.ViaCountryCode = objServiceRule.ViaCountryCode;
                }
                if (objServiceRule.ViaCityCode != null)
                {
                    objdbservicerule.ViaCityCode = objServiceRule.ViaCityCode;
                }
                objdbservicerule.AppliedTo_Type = objServiceRule.AppliedTo_Type;
                // An explicit AppliedTo_List takes priority over ticked subagencies. Ticked
                // subagencies are joined with each id wrapped in hashes: ["12","40"] becomes
                // "#12#,#40#". With neither, the list is cleared.
                if (objServiceRule.AppliedTo_List != null)
                {
                    objdbservicerule.AppliedTo_List = objServiceRule.AppliedTo_List;
                }
                else if (subagencycheckbox != null && subagencycheckbox.Count > 0)
                {
                    objdbservicerule.AppliedTo_List = "#" + string.Join("#,#", subagencycheckbox) + "#";
                }
                else
                {
                    objdbservicerule.AppliedTo_List = null;
                }

                // Trip types use the same hash-wrapped format. When none are ticked, the field is
                // simply left unset rather than explicitly cleared.
                if (triptypecheckbox != null && triptypecheckbox.Count > 0)
                {
                    objdbservicerule.TripTypeRuleId_List = "#" + string.Join("#,#", triptypecheckbox) + "#";
                }
                // By default the rule is priced in the configured default currency at rate 1. Only
                // a GSA admin working under a subagency, as recorded in the session, can change
                // the currency and the rate.
                string CurrencyCode = ObbeMex.Shared.Value("Currency_Default");
                string SubagencyCurrencyCode = CurrencyCode;
                decimal Rate = 1;
                if (CommonBL.Is_GSAAdmin())
                {
                    if (STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.GSA_ADMIN_Subagency_Current.ToString()) != null)
                    {
                        // A session value that is not numeric makes Convert.ToInt32 throw. The
                        // catch then returns that message instead of saving.
                        int _intsubagencyid = Convert.ToInt32(STPSessionHelper.HttpContextHelper.Current.Session.GetString(En_Session.GSA_ADMIN_Subagency_Current.ToString()));
                        if (_intsubagencyid > 0)
                        {
                            SubagencyCurrencyCode = SubAgencyBL.FetchCurrencyCode(_intsubagencyid);
                            if (!string.IsNullOrEmpty(SubagencyCurrencyCode))
                            {
                                List<CurrencyMaster> lstCurrencyMaster = CurrencyMasterBL.FetchConversionRateFromBaseCurrencyNew();
                                // Looks for the rate from the subagency currency to the default
                                // currency. With no match, Rate stays 1.
                                var _currencyMaster = lstCurrencyMaster.Where(c => c.FromCurrency == SubagencyCurrencyCode && c.ToCurrency == CurrencyCode).FirstOrDefault();
                                if (_currencyMaster != null)
                                {
                                    // A zero rate is replaced by 1. Rate is therefore never zero,
                                    // which keeps the 1 / Rate division below from failing.
                                    Rate = Convert.ToDecimal(_currencyMaster.Rate) == 0 ? 1 : Convert.ToDecimal(_currencyMaster.Rate);
                                }
                            }
                        }
                    }
                }
                // Fixed amounts are multiplied by Rate into the default currency; percentages are
                // stored unchanged. With Rate 0.25, an entered 40 is stored as 10. Text that
                // Convert.ToDecimal cannot parse under the current culture throws, and the catch
                // returns that message. An empty box leaves both fields null.
                if (!string.IsNullOrEmpty(objServiceRule.TxtAmountPercentage))
                {
                    if (objServiceRule.IsAmountPercentage == "Amount")
                    {
                        objdbservicerule.Amount = (Convert.ToDecimal(objServiceRule.TxtAmountPercentage) * Rate);
                        objdbservicerule.Percentage = null;
                    }
                    else
                    {
                        objdbservicerule.Amount = null;
                        objdbservicerule.Percentage = Convert.ToDecimal(objServiceRule.TxtAmountPercentage);
                    }
                }

                // Passenger-type rules are priced per passenger, so the overall amount and
                // percentage are cleared even if they were filled in.
                if (objServiceRule.ApplicableType == "PassengerType")
                {
                    objdbservicerule.Amount = null;
                    objdbservicerule.Percentage = null;
                }

                // The adult, child and infant values all follow the same Amount/Percentage switch
                // as the overall value. Each one is converted with the same Rate.
                if (!string.IsNullOrEmpty(objServiceRule.ADTAmountPercentage))
                {
                    if (objServiceRule.IsAmountPercentage == "Amount")
                    {
                        objdbservicerule.ADTAmount = (Convert.ToDecimal(objServiceRule.ADTAmountPercentage) * Rate);
                        objdbservicerule.ADTPercentage = null;
                    }
                    else
                    {
                        objdbservicerule.ADTAmount = null;
                        objdbservicerule.ADTPercentage = Convert.ToDecimal(objServiceRule.ADTAmountPercentage);
                    }
                }

                if (!string.IsNullOrEmpty(objServiceRule.CHDAmountPercentage))
                {
                    if (objServiceRule.IsAmountPercentage == "Amount")
                    {
                        objdbservicerule.CHDAmount = (Convert.ToDecimal(objServiceRule.CHDAmountPercentage) * Rate);
                        objdbservicerule.CHDPercentage = null;
                    }
                    else
                    {
                        objdbservicerule.CHDAmount = null;
                        objdbservicerule.CHDPercentage = Convert.ToDecimal(objServiceRule.CHDAmountPercentage);
                    }
                }

                if (!string.IsNullOrEmpty(objServiceRule.INFAmountPercentage))
                {
                    if (objServiceRule.IsAmountPercentage == "Amount")
                    {
                        objdbservicerule.INFAmount = (Convert.ToDecimal(objServiceRule.INFAmountPercentage) * Rate);
                        objdbservicerule.INFPercentage = null;
                    }
                    else
                    {
                        objdbservicerule.INFAmount = null;
                        objdbservicerule.INFPercentage = Convert.ToDecimal(objServiceRule.INFAmountPercentage);
                    }
                }
                // Stores the subagency currency together with the inverse rate, which turns stored
                // amounts back into that currency. With Rate 0.25, CurrencyRate is 4, so the
                // stored 10 maps back to the entered 40.
                objdbservicerule.CurrencyCode = SubagencyCurrencyCode;
                objdbservicerule.CurrencyRate = 1 / Rate;
                if (objServiceRule.CouponCode != null)
                {
                    objdbservicerule.CouponCode = objServiceRule.CouponCode;
                }
                objdbservicerule.BookFromDays = objServiceRule.BookFromDays;
                objdbservicerule.BookToDays = objServiceRule.BookToDays;
                objdbservicerule.SFType = objServiceRule.SFType;
                objdbservicerule.PCC = objServiceRule.PCC;
                objdbservicerule.TourCode = objServiceRule.TourCode;
                // PricingType is kept only when the supplier text equals the WINGS provider name;
                // for every other supplier it is cleared.
                if (objServiceRule.Supplier == En_Provider.WINGS.ToString())
                {
                    objdbservicerule.PricingType = objServiceRule.PricingType;
                }
                else
                {
                    objdbservicerule.PricingType = null;
                }
                objdbservicerule.ApplyOn = objServiceRule.ApplyOn;
                objdbservicerule.SlabApplyOn = objServiceRule.SlabApplyOn;
                objdbservicerule.IsRetain = objServiceRule.IsRetain;
                objdbservicerule.ExecutionSequence = (objServiceRule.ExecutionSequence);
                // For GSA admins this overrides the form: IsRetain is forced to true and
                // ExecutionSequence to 11.
                if (CommonBL.Is_GSAAdmin())
                {
                    objdbservicerule.IsRetain = true;
                    objdbservicerule.ExecutionSequence = 11;
                }

                objdbservicerule.ZoneId = Convert.ToInt16(objServiceRule.ZoneId);
                objdbservicerule.Deal_Code = objServiceRule.Deal_Code;
                objdbservicerule.RBD_Code = objServiceRule.RBD_Code;
                // A null value or the literal "01/01/0001" means no date. Any other text must be
                // day, month and four-digit year. With a null provider, the current culture
                // supplies the date separator. An empty string or a badly formed date throws, and
                // the catch returns that message. The same handling applies to all four dates.
                if (objServiceRule.SaleDateFrom == "01/01/0001" || objServiceRule.SaleDateFrom == null)
                {
                    objdbservicerule.SaleDateFrom = null;
                }
                else
                {
                    DateTime dt;
                    dt = DateTime.ParseExact(objServiceRule.SaleDateFrom, "dd/MM/yyyy", null);
                    objdbservicerule.SaleDateFrom = dt;
                }
                if (objServiceRule.SaleDateTo == "01/01/0001" || objServiceRule.SaleDateTo == null)
                {
                    objdbservicerule.SaleDateTo = null;
                }
                else
                {
                    DateTime dt;
                    dt = DateTime.ParseExact(objServiceRule.SaleDateTo, "dd/MM/yyyy", null);
                    objdbservicerule.SaleDateTo = dt;
                }
                if (objServiceRule.TravelDateFrom == "01/01/0001" || objServiceRule.TravelDateFrom == null)
                {
                    objdbservicerule.TravelDateFrom = null;
                }
                else
                {
                    DateTime dt;
                    dt = DateTime.ParseExact(objServiceRule.TravelDateFrom, "dd/MM/yyyy", null);
                    objdbservicerule.TravelDateFrom = dt;
                }
                if (objServiceRule.TravelDateTo == "01/01/0001" || objServiceRule.TravelDateTo == null)
                {
                    objdbservicerule.TravelDateTo = null;
                }
                else
                {
                    DateTime dt;
                    dt = DateTime.ParseExact(objServiceRule.TravelDateTo, "dd/MM/yyyy", null);
                    objdbservicerule.TravelDateTo = dt;
                }
                // Like ServiceRuleId and ZoneId, this is narrowed with Convert.ToInt16, so a value
                // out of range ends in the caught exception.
                objdbservicerule.SourceZone = Convert.ToInt16(objServiceRule.SourceZone);
                objdbservicerule.Remarks = objServiceRule.Remarks;
                objdbservicerule.ApplicableType = objServiceRule.ApplicableType;
                objdbservicerule.A2AManualTemplateGroupID = objServiceRule.A2AManualTemplateGroupID;
                objdbservicerule.MultiSupplierId = objServiceRule.MultiSupplierId;
                // An id of 0 marks a new rule. Only new rules get the creation time, user and
                // client IP. Updates send the entity without those fields.
                if (objServiceRule.ServiceRuleId == 0)
                {
                    objdbservicerule.CreatedOn = DateTime.Now;
                    objdbservicerule.CreatedBy = STPSessionHelper.HttpContextHelper.Current.User.Identity.Name;
                    objdbservicerule.CreatedIPAddress = GetClientIPAddress();
                    AirServiceRuleBL.Insert(objdbservicerule);
                    return "true";
                }
                else
                {
                    AirServiceRuleBL.UpdateServiceRule(objdbservicerule);
                    return "true";
                }
            }
            catch (Exception ex)
            {
                // Every failure, including parse, overflow and storage errors, is returned as its
                // message text. The caller must check for exactly "true" to know that the rule was
                // saved.
                return ex.Message;
            }

        }
    }
}
