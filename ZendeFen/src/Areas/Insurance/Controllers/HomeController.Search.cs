/*
 * Runs an insurance search for a posted request and returns a plain string: the Success status
 * name when results are ready, or a localized error message. It first gates the call on an
 * optional reCAPTCHA v3 check and on a sub-agency switch that can turn insurance off. It then
 * picks one supplier, either from the request or from the first active supplier setting. Session
 * values from the edit-booking and back-search flows decide whether a new search record is
 * inserted and whether validation runs. Quotations are then fetched, priced, filtered by user role
 * and saved to session under the raw-result, modify-search-result and search-request keys, which
 * later steps read back.
 */
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Insurance;
using TalviNex.TripPlanner;
using STPSessionHelper;
using ZentaVik;
using VALDEDOR.Insurance;
using VALDEDOR.Users;
using VALDEDOR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Classes;
using Newtonsoft.Json;
using static ZentaVik.Utility;
using ObbeMex;

namespace ZendeFen.Areas.Insurance.Controllers
{
    [Area("Insurance")]
    public partial class HomeController:BaseController
    {
        //
        // GET: /Insurance/Search/    
        public string Search(Ins_Search_RQ objIns_Search_RQ)
        {
            // This stays false when reCAPTCHA v3 is off and is only read inside the active branch.
            // Searches therefore go ahead without a token whenever the setting is anything but 1.
            var IsCaptchaSuccess = false;
            // A missing setting falls back to "0", so the captcha check is opt-in through
            // configuration.
            int recaptchaV3Active = Shared.Value<int>("GoogleCaptcha_recaptchaV3IsActive", "0");
            if (recaptchaV3Active == 1)
            {
                // The captcha helper returns a string, and only the exact text "True" counts as
                // success. Any other reply stops the search and returns the captcha error message
                // instead of a status.
                IsCaptchaSuccess = (CommonBL.AuthenticateCaptchaV3(objIns_Search_RQ.GoogleCaptchaToken, objIns_Search_RQ.GoogleCaptchaAction) == "True") ? true : false;
                if (!IsCaptchaSuccess) { return Resources.GetResourceString("Common.CaptchaError"); }
            }

            // At most one of these flags ends up true, because both selection branches below use
            // else-if chains. The flags steer the supplier-specific validation and code mapping
            // further down.
            bool Is_AXA = false;
            bool Is_AIG = false;
            bool Is_ISA = false;
            bool Is_GIG = false;
            bool Is_ORI = false;
            bool Is_QIC = false;

            // A missing or empty setting is treated as 0, so the per-customer service switch stays
            // off unless it is configured. A non-numeric value would make Convert.ToInt32 throw
            // here, before the try block begins.
            int featureActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("POS_CustomerWiseServiceFeature")) ? "0" : (Shared.Value("POS_CustomerWiseServiceFeature")).ToString());
            // A back-end login keeps the sub-agency id in session as a string. Without it, the
            // sub-agency check is skipped entirely.
            if (!string.IsNullOrEmpty(HttpContext.Session.GetString(En_Session.BackEndLogin.ToString())))
            {
                int subagencyId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.BackEndLogin.ToString()));
                // If no sub-agency is found for the id, the disable check is skipped and the
                // search carries on.
                var A = SubAgencyBL.FetchById(subagencyId);
                if (A != null)
                {
                    // Insurance is blocked only when the sub-agency has it disabled and the
                    // service feature is on. The message is also put in TempData so a following
                    // view can show it.
                    if (A.DisableInsurance == true && featureActive ==1)
                    {
                        var DisableMessage = Resources.GetResourceString("Insurance.Error.DisableInsurance", true, En_ReservationType.B2B.ToString());
                        TempData["errormsg"] = DisableMessage;
                        return DisableMessage;
                    }
                }
            }
            // A supplier named in the request takes priority. A name matching none of the six
            // listed suppliers leaves every flag false, so no supplier-specific rules or code
            // mapping run for that search.
            if (objIns_Search_RQ != null && !string.IsNullOrEmpty(objIns_Search_RQ.Supplier))
            {
                if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.AXA.ToString())
                {
                    Is_AXA = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.AIG.ToString())
                {
                    Is_AIG = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.ISA.ToString())
                {
                    Is_ISA = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.ORITAVEL.ToString())
                {
                    Is_ORI = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.GIG.ToString())
                {
                    Is_GIG = true;
                }
                else if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.QIC.ToString())
                {
                    Is_QIC = true;
                }
            }
            else
            {
                // With no supplier in the request, the first active supplier in this fixed order
                // is chosen: AXA, AIG, ISA, Oriental, GIG, QIC. For example, if both AIG and GIG
                // are active, only the AIG rules apply.
                if (Convert.ToString(Shared.Value("AXA_IsActive")) == "1") { Is_AXA = true; }
                else if (Convert.ToString(Shared.Value("AIG_IsActive")) == "1") { Is_AIG = true; }
                else if (Convert.ToString(Shared.Value("ISA_IsActive")) == "1") { Is_ISA = true; }
                else if (Convert.ToString(Shared.Value("Oriental_IsActive")) == "1") { Is_ORI = true; }
                else if (Convert.ToString(Shared.Value("GIG_IsActive")) == "1") { Is_GIG = true; }
                else if (Convert.ToString(Shared.Value("QIC_IsActive")) == "1") { Is_QIC = true; }
            }
            // Any exception thrown inside this block, including conversion and lookup errors, is
            // turned into the generic unable-to-process message by the catch at the end.
            try
            {
                // sr and searchId stay null and 0 unless an edit-booking flow is found. searchId
                // then decides whether a back search is honoured.
                Ins_Search_RQ sr = null;
                int searchId = 0;

                //----Check for Editbooking Flow ----//
                if (SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString()) != null && HttpContext.Session.GetString(En_Session.EditBooking.ToString()) != null)
                {
                    // Both the saved request and the edit-booking flag must be in session. The
                    // incoming request then takes over the earlier search id and duration.
                    sr = SessionHelper.GetObjectFromJson<Ins_Search_RQ>(En_Session.InsSearchRQ.ToString());
                    searchId = sr.SearchId;

                    //Set Duration value same as that of In Edit booking process   
                    objIns_Search_RQ.Duration = sr.Duration;

                    //Remove this from session because this is no longer required once the Search RQ is updated.
                    HttpContext.Session.Remove(En_Session.EditBooking.ToString());
                    objIns_Search_RQ.SearchId = sr.SearchId;
                }


                // IsQuoteUpdatedFromBackEnd becomes true only when a back search is honoured. In
                // that case the insert and all validation and code mapping below are skipped.
                bool IsQuoteUpdatedFromBackEnd = false;
                bool IsBackSearchDone = false;
                string message = string.Empty;

                #region Insurance Enhancement for SearchId
                if (HttpContext.Session.GetString(En_Session.BackSearch.ToString()) != null)
                {
                    // The back-search flag from session is honoured only when an edit-booking
                    // search id was found above. With searchId 0 it is reset to false, so the flag
                    // alone cannot skip the insert.
                    IsBackSearchDone = Convert.ToBoolean(HttpContext.Session.GetString(En_Session.BackSearch.ToString()));

                    if (IsBackSearchDone && searchId == 0)
                    {
                        IsBackSearchDone = false;
                    }
                }
                // A SearchFrom supplied by the caller is kept as it is; only an empty one is
                // derived here. For example, with the display-summary flag and the back-login flag
                // both true, it becomes BackLoginDisplaySummary. With display-summary true and
                // back-login false or absent, it becomes DisplaySummary. In every other case it
                // stays Normal.
                if (string.IsNullOrEmpty(objIns_Search_RQ.SearchFrom))
                {
                    objIns_Search_RQ.SearchFrom = En_Search_RQ_Type.Normal.ToString();

                    if (HttpContext.Session.GetString(En_Session.SearchForDisplaySummary.ToString()) != null)
                    {
                        bool IsSearchForDisplaySummary = Convert.ToBoolean(HttpContext.Session.GetString(En_Session.SearchForDisplaySummary.ToString()));

                        if (IsSearchForDisplaySummary)
                        {
                            if (HttpContext.Session.GetString(En_Session.Backend_BackLogin.ToString()) != null)
                            {
                                bool IsFlightBackLogin = Convert.ToBoolean(HttpContext.Session.GetString(En_Session.Backend_BackLogin.ToString()));
                                if (IsFlightBackLogin)
                                {
                                    objIns_Search_RQ.SearchFrom = En_Search_RQ_Type.BackLoginDisplaySummary.ToString();
                                }
                                else
                                {
                                    objIns_Search_RQ.SearchFrom = En_Search_RQ_Type.DisplaySummary.ToString();
                                }
                            }
                            else
                            {
                                objIns_Search_RQ.SearchFrom = En_Search_RQ_Type.DisplaySummary.ToString();
                            }
                        }
                    }
                }
                #endregion Insurance Enhancement for SearchId

                // A new search is always inserted unless a back search is already done. When a
                // back search is done, the request counts as updated from the back end, and the
                // validation block below is skipped.
                if (!IsBackSearchDone)
                {
                    // The insert reports back as a string. The check below treats either an empty
                    // string or the Success status name as success, and any other text becomes the
                    // error message returned to the caller.
                    message = SearchDetailsInsert(objIns_Search_RQ);
                }
                else
                {
                    IsQuoteUpdatedFromBackEnd = true;
                }

                if (string.IsNullOrEmpty(message) || message == En_Status.Success.ToString())
                {
                    // Traveller-mix rules, supplier code mapping and departure-date limits run
                    // for every search not already updated from the back end.
                    if (!IsQuoteUpdatedFromBackEnd)
                    {
                        if (Is_AXA)
                        {
                            // AXA refuses seniors only for inbound destinations, so outbound
                            // searches with seniors pass this check.
                            if (CommonBL.GetCoutryType(objIns_Search_RQ.Destination) == En_CountryType.Inbound)
                            {
                                if (objIns_Search_RQ.NumberOfSenior > 0)
                                {
                                    // Returning here leaves the inserted search record in place
                                    // but writes no results to session.
                                    return Resources.GetResourceString("Ins.Error.InboundSenior");
                                }
                            }
                            
                        }
                        else if (Is_AIG)
                        {

                            // The AIG checks run in order and the first match returns its message,
                            // so the order decides which message a given mix receives. For
                            // example, 1 senior, 1 adult and 1 child without a family policy match
                            // this rule, while the same mix with a family policy matches the next
                            // one.
                            if (objIns_Search_RQ.NumberOfSenior > 0 && objIns_Search_RQ.NumberOfAdult > 0 && objIns_Search_RQ.NumberOfChildren > 0 && objIns_Search_RQ.IsFamilyPolicy == false)
                            {
                                return Resources.GetResourceString("Ins.Error_Adult_Senior_Child_Policy_NotAllow", true, En_ReservationType.B2C.ToString());
                            }
                            if (objIns_Search_RQ.NumberOfSenior > 0 && objIns_Search_RQ.NumberOfAdult > 0 && objIns_Search_RQ.NumberOfChildren > 0 && objIns_Search_RQ.IsFamilyPolicy == true)
                            {
                                return Resources.GetResourceString("Ins.Error_Family_Policy_Not_Allow", true, En_ReservationType.B2C.ToString());
                            }
                            // For a family policy without adults, exactly 2 seniors pass, while 1
                            // or 3 seniors are refused. A family policy with neither adults nor
                            // seniors is also refused here, because 0 seniors meets the first
                            // condition.
                            if ((objIns_Search_RQ.NumberOfSenior <= 1 || objIns_Search_RQ.NumberOfSenior > 2) && objIns_Search_RQ.IsFamilyPolicy == true && objIns_Search_RQ.NumberOfAdult == 0)
                            {
                                return Resources.GetResourceString("Ins.Error_Family_Policy_Not_Allow", true, En_ReservationType.B2C.ToString());
                            }
                            // Any mix of seniors and adults is refused here, whatever the family
                            // flag, so an AIG search that reaches this point never combines the
                            // two.
                            if (objIns_Search_RQ.NumberOfSenior > 0 && objIns_Search_RQ.NumberOfAdult > 0)
                            {
                                return Resources.GetResourceString("ins.error_1_adult_1_senior_policy_notallowed", true, En_ReservationType.B2C.ToString());
                            }
                            // Seniors travelling with children need a family policy. By this point
                            // no adults are present.
                            if (objIns_Search_RQ.NumberOfSenior > 0 && objIns_Search_RQ.NumberOfChildren > 0 && objIns_Search_RQ.IsFamilyPolicy == false)
                            {
                                return Resources.GetResourceString("Ins.Error_Senior_Child_Policy_NotAllow", true, En_ReservationType.B2C.ToString());
                            }
                            // For a family policy without seniors, one adult needs at least one
                            // child, and the next rule allows only 1 or 2 adults. For example, 2
                            // adults with 0 children pass both rules, 1 adult with 0 children is
                            // refused here, and 3 adults are refused by the next rule.
                            if (objIns_Search_RQ.NumberOfAdult <= 1 && objIns_Search_RQ.NumberOfChildren <= 0 && objIns_Search_RQ.NumberOfSenior == 0 && objIns_Search_RQ.IsFamilyPolicy == true)
                            {
                                return Resources.GetResourceString("Ins.Error_Family_Policy_Not_Allow", true, En_ReservationType.B2C.ToString());
                            }
                            if ((objIns_Search_RQ.NumberOfAdult < 1 || objIns_Search_RQ.NumberOfAdult > 2) && objIns_Search_RQ.NumberOfSenior == 0 && objIns_Search_RQ.IsFamilyPolicy == true)
                            {
                                return Resources.GetResourceString("Ins.Error_Family_Policy_Not_Allow", true, En_ReservationType.B2C.ToString());
                            }
                            if (objIns_Search_RQ.NumberOfChildren > 1 && objIns_Search_RQ.IsFamilyPolicy == true && objIns_Search_RQ.NumberOfAdult == 0 && objIns_Search_RQ.NumberOfSenior == 0)
                            {
                                return Resources.GetResourceString("Ins.Error_Family_Policy_Not_Allow", true, En_ReservationType.B2C.ToString());
                            }
                        }
                        else if (Is_ISA)
                        {
                            // ISA needs its own destination and residence codes. They are looked
                            // up for the current language from the country values in the request.
                            int languageId = CommonBL.GetLanguageId();

                            objIns_Search_RQ.DestinationCode = CommonBL.ISA_CountryCode(objIns_Search_RQ.Destination, languageId);
                            objIns_Search_RQ.RecidenceCode = CommonBL.ISA_CountryCode(objIns_Search_RQ.RecidenceCountry, languageId);
                        }
                        else if (Is_ORI)
                        {
                            // Oriental also needs a nationality code, and it is derived from the
                            // residence country, not from a separate nationality field.
                            int languageId = CommonBL.GetLanguageId();

                            objIns_Search_RQ.DestinationCode = CommonBL.Oriental_CountryCode(objIns_Search_RQ.Destination, languageId);
                            objIns_Search_RQ.RecidenceCode = CommonBL.Oriental_CountryCode(objIns_Search_RQ.RecidenceCountry, languageId);
                            objIns_Search_RQ.NationalityCode = CommonBL.Oriental_Nationality_Code(objIns_Search_RQ.RecidenceCountry, languageId);

                        }
                        else if (Is_GIG)
                        {
                            // GIG uses UN country codes plus plain country names. Nationality is
                            // taken from the residence country.
                            objIns_Search_RQ.DestinationCode = CommonBL.FetchUNCountryCodeByCode(objIns_Search_RQ.Destination);
                            objIns_Search_RQ.NationalityCode = CommonBL.FetchUNCountryCodeByCode(objIns_Search_RQ.RecidenceCountry);
                            objIns_Search_RQ.DestinationName = CommonBL.FetchCountryNameByCode(objIns_Search_RQ.Destination);
                            objIns_Search_RQ.NationalityName = CommonBL.FetchCountryNameByCode(objIns_Search_RQ.RecidenceCountry);

                        }
                        else if (Is_QIC)
                        {
                            // QIC gets residence and nationality codes and a nationality name, all
                            // taken from the residence country. The destination code is left as it
                            // was.
                            int languageId = CommonBL.GetLanguageId();

                            objIns_Search_RQ.RecidenceCode = CommonBL.QIC_Country_Code(objIns_Search_RQ.RecidenceCountry, languageId);
                            objIns_Search_RQ.NationalityCode = CommonBL.QIC_Nationality_Code(objIns_Search_RQ.RecidenceCountry, languageId);
                            objIns_Search_RQ.NationalityName = CommonBL.FetchCountryNameByCode(objIns_Search_RQ.RecidenceCountry);

                        }

                        // Departure-date limits apply only to single trips, with the day counts
                        // read from portal settings. A null or zero setting switches that limit
                        // off.
                        if (objIns_Search_RQ.IsAnualTrip == false)
                        {
                            // Both the minimum and maximum limits come from this one settings
                            // object, which is fetched with an empty argument.
                            var dt = PortalSettingsBL.PortalSettings_User("");
                            if (dt.Ins_Search_Departure_MinDaysFromToday != null)
                            {
                                if (dt.Ins_Search_Departure_MinDaysFromToday != null && dt.Ins_Search_Departure_MinDaysFromToday > 0)
                                {
                                    // GRANGE is not one of the six supplier flags, so it is
                                    // matched on the raw supplier string. It only needs a
                                    // departure of today or later, provided the minimum-day
                                    // setting is above 0.
                                    if (objIns_Search_RQ.Supplier == En_InsuranceSupplier.GRANGE.ToString())
                                    {
                                        if (objIns_Search_RQ.DepartureDate < DateTimeUtil.GetCurrentDate())
                                        {
                                            // The date placeholder is filled with fixed text here
                                            // instead of a day count.
                                            return Resources.GetResourceString("Ins.Error.MinimumDepartureDate").Replace("#Date#", "today or later"); ;
                                        }
                                    }
                                    else
                                    {
                                        // For example, with a minimum of 3 days and today being
                                        // the 10th, a departure on the 12th falls before the 13th
                                        // and is refused, and #Date# becomes "3 days ". A minimum
                                        // of 1 produces "1 day ".
                                        if (objIns_Search_RQ.DepartureDate < DateTimeUtil.GetCurrentDate().AddDays(Convert.ToInt32(dt.Ins_Search_Departure_MinDaysFromToday)))
                                        {
                                            return Resources.GetResourceString("Ins.Error.MinimumDepartureDate").Replace("#Date#", Convert.ToInt32(dt.Ins_Search_Departure_MinDaysFromToday) + (Convert.ToInt32(dt.Ins_Search_Departure_MinDaysFromToday) == 1 ? " day " : " days "));
                                        }
                                    }
                                }
                            }
                            if (dt.Ins_Search_Departure_MaxDaysFromToday != null)
                            {
                                if (dt.Ins_Search_Departure_MaxDaysFromToday != null && dt.Ins_Search_Departure_MaxDaysFromToday > 0)
                                {
                                    // For example, with a maximum of 180 days, a departure later
                                    // than today plus 180 days is refused and the message shows
                                    // 180. A departure on exactly that day passes, because the
                                    // test is strictly later.
                                    if (objIns_Search_RQ.DepartureDate > DateTimeUtil.GetCurrentDate().AddDays(Convert.ToInt32(dt.Ins_Search_Departure_MaxDaysFromToday)))
                                    {
                                        return Resources.GetResourceString("Ins.Error.MaximunFromDepartureDate").Replace("#Date#", Convert.ToInt32(dt.Ins_Search_Departure_MaxDaysFromToday).ToString());
                                    }
                                }
                            }
                        }
                    }

                    //Get Quotation
                    var listInsProductQuotations = InsSearchBL.GetQuotation(objIns_Search_RQ);

                    //Insurance Cheapest Price Calculation
                    foreach (var item in listInsProductQuotations)
                    {
                        // Each quotation gets a price from the request with zero and empty extras,
                        // before any role filtering. A null list from GetQuotation would throw in
                        // this loop and end in the catch.
                        var Price = InsSearchBL.GetPrice(objIns_Search_RQ, item, 0, "", false);
                        item.Price = Price;
                    }


                    // The priced list is saved before any filtering. The unfiltered result
                    // therefore stays in session even when role filters later drop items or the
                    // search ends with the no-policy error.
                    SessionHelper.SetObjectAsJson(En_Session.SearchResult.ToString(), listInsProductQuotations);//Search result should be stored seperately

                    // This flag tracks whether a role-specific filter has already run, so the
                    // general SetPolicy filter further down is applied at most once.
                    var IsProductFiltered = false;
                    // A null or empty quotation list skips all filtering and the later session
                    // writes, and the search returns the no-policy error.
                    if (listInsProductQuotations != null && listInsProductQuotations.Count > 0)
                    {
                        // Corporate travellers with a user group in session are filtered by
                        // approval rules. Travel-consultant users with a booking in session get
                        // the policy filter, and the first quotation may be repriced. All other
                        // users fall through to the general filter below.
                        if (CommonBL.IsUsergroup())
                        {
                            if (CommonBL.Is_CorporateTraveler())
                            {

                                if (HttpContext.Session.GetString(En_Session.User_Usergroup.ToString()) != null)
                                {
                                    int userGroupID = Convert.ToInt32(HttpContext.Session.GetString(En_Session.User_Usergroup.ToString()));
                                    // The user-group id from session selects which approval rules
                                    // apply, and the filtered list replaces the original one.
                                    listInsProductQuotations =CommonFilterRuleBL.Ins_FilterByApprovalRule(listInsProductQuotations, objIns_Search_RQ, userGroupID);
                                   
                                    // Min/max summary details are set only while no insurance
                                    // summary object is in session.
                                    if (HttpContext.Session.GetString(En_Session.Ins_SummaryObject.ToString()) == null)//Insurance
                                    {
                                        CommonFilterRuleBL.SetMinMaxDetailTPSummary(listInsProductQuotations, En_Product.Insurance.ToString());
                                    }
                                   
                                    IsProductFiltered = true;
                                    // If the approval rules remove every quotation, the search
                                    // stops with the no-policy error, and nothing is saved under
                                    // the modify-search key.
                                    if (listInsProductQuotations.Count <= 0)
                                    {
                                        return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Insurance_SearchInsurance_SearchInsurance, MethodInfo.GetCurrentMethod(), new Exception(Resources.GetResourceString("Ins.Error.NoPolicy")), ""), true);
                                    }
                                }
                            }
                            else if (CommonBL.Is_TCUser())
                            {
                                if (HttpContext.Session.GetString(En_Session.BookMaster.ToString()) != null)
                                {
                                    if (!IsProductFiltered)
                                    {
                                        // IsProductFiltered can only be false here, because it is
                                        // set true only in the corporate branch, which excludes
                                        // this one. Setting it makes the general filter below skip
                                        // this list.
                                        listInsProductQuotations = (List<Ins_Product_Quotation>)CommonFilterRuleBL.SetPolicy(listInsProductQuotations, En_Product.Insurance.ToString());
                                        IsProductFiltered = true;
                                    }
                                    // For Insurance Add Summary Wise Min Max Quotation
                                    if (HttpContext.Session.GetString(En_Session.Ins_SummaryObject.ToString()) == null)
                                    {
                                        CommonFilterRuleBL.SetMinMaxDetailTPSummary(listInsProductQuotations, En_Product.Insurance.ToString());
                                    }

                                    // The list returned by QuotationList replaces the filtered
                                    // list, and that replacement is what the emptiness check and
                                    // the repricing below use.
                                    listInsProductQuotations = InsSearchBL.QuotationList(listInsProductQuotations);


                                    if (listInsProductQuotations.Count <= 0)
                                    {
                                        return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Insurance_SearchInsurance_SearchInsurance, MethodInfo.GetCurrentMethod(), new Exception(Resources.GetResourceString("Ins.Error.NoPolicy")), ""), true);
                                    }
                                    if (SessionHelper.GetObjectFromJson<BookMaster>(En_Session.BookMaster.ToString()) != null)
                                    {
                                        var BookMaster = SessionHelper.GetObjectFromJson<BookMaster>(En_Session.BookMaster.ToString());

                                        // The booking's trip-planner summary is read as JSON. When
                                        // it yields an object, the first quotation is repriced
                                        // from the options of the product selected in that
                                        // summary.
                                        TripPlanner_InsuranceSummary insSummary = JsonConvert.DeserializeObject<TripPlanner_InsuranceSummary>(BookMaster.TripPlanner_Summary);
                                        if (insSummary != null)
                                        {
                                            //Check if selected product is from back end and used in Unified insurance get quote service
                                            var Markup = 0.0M;
                                            string sign = "+";
                                            string productType = "";
                                            string subSelectCountry = "";
                                            string isEHPlus = "";
                                            string isChangeToLessPlan = "";
                                            string isTraveColtype = "";
                                            string isAdventureSports = "";
                                            string isAdvntSportsType = null;
                                            string areaOfCoverType = "";
                                            string COVERED_COUNTRIES = "";
                                            string TRIP_DESCRIPTION = "";
                                            string GROUPPOLICY = "";
                                            string DEPARTURE_DATE = "";
                                            string RETURN_DATE = "";
                                            string DESTINATION = "";
                                            string INSURED_PERSON1_DATE_OF_BIRTH = "";
                                            string INSURED_PERSON2_DATE_OF_BIRTH = "";
                                            string ADULTS = "";
                                            string SENIOR_CITIZEN = "";
                                            string ECONOMYTRIP = "";
                                            string PASSPORT_NO = "";

                                            // For the Saver product, the four optional-cover flags
                                            // start as "false" instead of empty. Any flag set to
                                            // "true" further down still overrides this.
                                            if (listInsProductQuotations[0].ProductName == En_Ins_Product.SaverInsurance.ToString())
                                            {
                                                string isEHP = "false";
                                                isEHPlus = isEHP;
                                                isChangeToLessPlan = isEHP;
                                                isTraveColtype = isEHP;
                                                isAdventureSports = isEHP;
                                            }

                                            //Area of Cover
                                            if (insSummary.InsuranceResult.SelectedProduct.AreaOfCover.ToString() == En_Ins_AreaCovered.DestinationSubSelect.ToString())
                                            {
                                                // The selected area maps to a key:
                                                // DestinationSubSelect is 0, Asean is 1,
                                                // SchengenCountries is 2 and EuropeAndUnitedKingdom
                                                // is 3. Any other area leaves areaOfCoverType empty
                                                // and the dictionary unchanged.
                                                areaOfCoverType = "0";
                                                // The first quotation's AreaOfCover is cut down to
                                                // the single matching key. If the dictionary has no
                                                // such key, it becomes empty instead of causing an
                                                // error.
                                                listInsProductQuotations[0].AreaOfCover = listInsProductQuotations[0].AreaOfCover.Where(a => a.Key == "0").ToDictionary(p => p.Key, p => p.Value);
                                            }
                                            else if (insSummary.InsuranceResult.SelectedProduct.AreaOfCover.ToString() == En_Ins_AreaCovered.Asean.ToString())
                                            {
                                                areaOfCoverType = "1";
                                                listInsProductQuotations[0].AreaOfCover = listInsProductQuotations[0].AreaOfCover.Where(a => a.Key == "1").ToDictionary(p => p.Key, p => p.Value);
                                            }
                                            else if (insSummary.InsuranceResult.SelectedProduct.AreaOfCover.ToString() == En_Ins_AreaCovered.EuropeAndUnitedKingdom.ToString())
                                            {
                                                areaOfCoverType = "3";
                                                listInsProductQuotations[0].AreaOfCover = listInsProductQuotations[0].AreaOfCover.Where(a => a.Key == "3").ToDictionary(p => p.Key, p => p.Value);
                                            }
                                            else if (insSummary.InsuranceResult.SelectedProduct.AreaOfCover.ToString() == En_Ins_AreaCovered.SchengenCountries.ToString())
                                            {
                                                areaOfCoverType = "2";
                                                listInsProductQuotations[0].AreaOfCover = listInsProductQuotations[0].AreaOfCover.Where(a => a.Key == "2").ToDictionary(p => p.Key, p => p.Value);
                                            }
                                            //Area of Cover

                                            if (insSummary.InsuranceResult.SelectedProduct.AdventureValue != 0)
                                            {
                                                // A non-zero adventure value turns adventure sports
                                                // on and passes the value itself as the sports type.
                                                // At zero, isAdvntSportsType stays null.
                                                isAdventureSports = "true";
                                                isAdvntSportsType = insSummary.InsuranceResult.SelectedProduct.AdventureValue.ToString();
                                            }
                                            // Travel inconvenience maps to isTraveColtype,
                                            // terrorism cover to isChangeToLessPlan and emergency
                                            // medical to isEHPlus. Each is set only when the
                                            // selected product has that option.
                                            if (insSummary.InsuranceResult.SelectedProduct.Is_TravelInconvenienceType == true)
                                            {
                                                isTraveColtype = "true";
                                            }
                                            if (insSummary.InsuranceResult.SelectedProduct.Is_TerrorismCoverages == true)
                                            {
                                                isChangeToLessPlan = "true";
                                            }
                                            if (insSummary.InsuranceResult.SelectedProduct.Is_EmergencyMedicalType == true)
                                            {
                                                isEHPlus = "true";
                                            }

                                            //Insurance Price Calculation
                                            string ins_price = GetPrice(
                                                listInsProductQuotations[0].ProductName,
                                                areaOfCoverType,
                                                isEHPlus,
                                                isTraveColtype,
                                                isChangeToLessPlan,
                                                isAdventureSports,
                                                isAdvntSportsType,
                                                Markup,
                                                sign,
                                                productType,
                                                Convert.ToString(listInsProductQuotations[0].BasePrice),
                                                subSelectCountry,
                                                DESTINATION,
                                                COVERED_COUNTRIES, TRIP_DESCRIPTION,
                                                GROUPPOLICY,
                                                INSURED_PERSON1_DATE_OF_BIRTH,
                                                INSURED_PERSON2_DATE_OF_BIRTH,
                                                DEPARTURE_DATE,
                                                RETURN_DATE,
                                                SENIOR_CITIZEN,
                                                ADULTS,
                                                ECONOMYTRIP,
                                                PASSPORT_NO,
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                ""
                                           );


                                            // GetPrice returns a string that must parse as a
                                            // decimal, otherwise Convert.ToDecimal throws and the
                                            // search ends with the generic error. Only the first
                                            // quotation's price changes; the others keep the price
                                            // set in the earlier loop.
                                            listInsProductQuotations[0].Price = Convert.ToDecimal(ins_price);

                                        }
                                    }
                                }
                            }
                        }

                        // Users outside both role branches, and travel-consultant users without a
                        // booking in session, are filtered here by the general policy rules.
                        if (!IsProductFiltered)
                        {
                            listInsProductQuotations = (List<Ins_Product_Quotation>)CommonFilterRuleBL.SetPolicy(listInsProductQuotations, En_Product.Insurance.ToString());
                            IsProductFiltered = true;
                        }
                        // This runs for every path that reaches this point, as long as no
                        // insurance summary object is in session yet.
                        if (HttpContext.Session.GetString(En_Session.Ins_SummaryObject.ToString()) == null)//Insurance
                        {
                            CommonFilterRuleBL.SetMinMaxDetailTPSummary(listInsProductQuotations, En_Product.Insurance.ToString());
                        }

                        //Insurance
                        objIns_Search_RQ.DestinationName = CommonBL.FetchCountryNameByCode(objIns_Search_RQ.Destination);


                        // The final list and the enriched request, including the supplier codes
                        // and destination name set above, are saved for modify search and later
                        // steps. Only after both writes does the method report Success.
                        SessionHelper.SetObjectAsJson(En_Session.ModifySearchResult.ToString(), listInsProductQuotations); // result should be stored for modify search purpose also
                        SessionHelper.SetObjectAsJson(En_Session.InsSearchRQ.ToString(), objIns_Search_RQ);

                        return En_Status.Success.ToString();
                    }
                    else
                    {
                        // This branch is reached only when the quotation list was null or empty
                        // before filtering.
                        return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Insurance_SearchInsurance_SearchInsurance, MethodInfo.GetCurrentMethod(), new Exception(Resources.GetResourceString("Ins.Error.NoPolicy")), ""), true);
                    }
                }
                else
                {
                    // A failed insert passes its own message through the role-wise error formatter
                    // in place of the no-policy text.
                    return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Insurance_SearchInsurance_SearchInsurance, MethodInfo.GetCurrentMethod(), new Exception(message), ""), true);
                }
            }
            catch (Exception)
            {
                // The caught exception is discarded, so callers only ever see the generic
                // unable-to-process message and not the underlying cause.
                return ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.Insurance_SearchInsurance_SearchInsurance,
                        MethodInfo.GetCurrentMethod(),
                        new Exception(Resources.GetResourceString("Common.Error.UnableToProcess")),
                        ""), true);

            }


        }
        
    }
}
