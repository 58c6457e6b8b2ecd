/*
 * Admin actions for air filter rules, manual flight templates and location or client autocomplete
 * lookups, most of which hand their work to static business-layer classes. SaveAirFilterRule looks
 * up the rule type's name, validates the posted lists for that type, joins each selection into a
 * comma-separated string on an Air_FilterRule, runs a duplicate check and then inserts or updates.
 * The string-returning actions use "true" (or "Success") for success and otherwise return a
 * message, including caught exception text, so callers must compare the body rather than rely on
 * the HTTP status. CopyManualFlight either copies an A2A template in one call or expands a date
 * range into the weekdays the user ticked. ChangeTemplateActive reloads the process-wide manual
 * search details held in OBVATOStaticData after each status change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using VALDEDOR.Users;
using TalviNex;
using MELTAFEN.Models;
using VALDEDOR.Air;
using TalviNex.AdminModel;
using Microsoft.Extensions.Configuration;
using VALDEDOR;
using System.Web;
using Microsoft.Extensions.Caching.Memory;
using ZendeFen.Classes;
using Microsoft.AspNetCore.Localization;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController : ZendeFen.Areas.Admin.Classes.AdminBaseController
    {
        /// <summary>
        /// Builds the "applied to" picker for either corporates or sub-agencies, chosen by
        /// comparing type with the enum member names. It returns all options plus the ids already
        /// chosen, and both branches use the same JSON key CarFilterRuleAppliedToList so one client
        /// handler can read either.
        /// </summary>
        public IActionResult GetDropDownsForCustomerAppliedToList(string Selectdata, string type)
        {
            try
            {
                // The comparison is ordinal and case-sensitive, so type must carry the exact enum
                // member name.
                if (type == En_ServiceFeeType_Applied_Type.Coporate_Applied_Type.ToString())
                {
                    List<vw_Corporate> corr = CorporateBL.FetchCorporateList();
                    var items = corr.Select(s => new { value = s.CorporateId, name = s.CompanyName });
                    List<int> Selectedlist = new List<int>();
                    // With no Selectdata the selection stays an empty list rather than null, so
                    // the client always receives an array.
                    if (!string.IsNullOrEmpty(Selectdata))
                    {
                        var ss = CommonBL.GetSelectedCorporateList(Selectdata);
                        Selectedlist = ss.Select(s => s.CorporateId).ToList();
                    }
                    return Json(new { CarFilterRuleAppliedToList = items, SelectedList = Selectedlist });
                }
                else if (type == En_ServiceFeeType_Applied_Type.SubAgency_Applied_Type.ToString())
                {
                    List<vw_SubAgency> subagency = SubAgencyBL.FetchSubAgencyList();
                    var items = subagency.Select(s => new { value = s.SubAgencyId, name = s.AgencyName });
                    List<int> Selectedlist = new List<int>();
                    if (!string.IsNullOrEmpty(Selectdata))
                    {
                        var ss = CommonBL.GetSelectedSubagencyList(Selectdata);
                        Selectedlist = ss.Select(s => s.SubAgencyId).ToList();
                    }
                    return Json(new { CarFilterRuleAppliedToList = items, SelectedList = Selectedlist });
                }
                else
                {
                    // Any other type returns a bare JSON string instead of an object, so the
                    // client has to tell the two shapes apart.
                    return Json("Save Failed");
                }
            }
            catch (Exception ex)
            {
                // A caught exception is sent back as a JSON string with the default 200 status.
                return Json(ex.Message);
            }
        }
        /// <summary>
        /// Returns "true" when the rule is saved, otherwise a user-facing message. All validation
        /// runs before any list is joined or any duplicate check or write, so an early return
        /// leaves storage untouched.
        /// </summary>
        public string SaveAirFilterRule(AirFilterRule obj)
        {
            try
            {
                Air_FilterRule objair_FilterRule = new Air_FilterRule();
                objair_FilterRule.FilterRuleId = obj.FilterRuleId;
                // The type id is narrowed to Int16 here and widened again for each lookup; a value
                // outside the Int16 range throws, and the catch returns the exception message.
                objair_FilterRule.FilterRuleTypeId = Convert.ToInt16(obj.FilterRuleTypeId);
                objair_FilterRule.IsActive = obj.IsActive;
                objair_FilterRule.IsRuleInclude = obj.IsRuleInclude;

                bool fr;
                // The rule type's name, not its id, drives every branch below. If the lookup
                // returns null, the property access throws and the caught message is returned.
                var stpname = AirFilterRuleBL.FetchAirFilterRulesTypesbyId(Convert.ToInt32(objair_FilterRule.FilterRuleTypeId)).FilterRuleName;

                if (stpname == En_Air_FilterRuleTypes.Airline.ToString())
                {
                    // A null list and an empty list are both rejected with the same message.
                    if ((obj.SelectedAirlineList == null) || (obj.SelectedAirlineList != null && obj.SelectedAirlineList.Count() == 0))
                    {
                        return "Please select at least one airlines.";
                    }
                    // Airline rules also need a supplier, which later scopes the duplicate check
                    // and fills Remark.
                    if (obj.Supplier == null)
                    {
                        return "Please select Supplier";
                    }
                }
                else if (stpname == En_Air_FilterRuleTypes.Country.ToString())
                {
                    if ((obj.ActivatedCountryList == null) || (obj.ActivatedCountryList != null && obj.ActivatedCountryList.Count() == 0))
                    {
                        return "Please select at least one country.";
                    }
                }
                else if (stpname == En_Air_FilterRuleTypes.FromAirport.ToString() || (stpname == En_Air_FilterRuleTypes.MandatoryFromAirport.ToString()))
                {
                    // FromAirport and MandatoryFromAirport share this validation; a country is
                    // required before airports are considered.
                    if (obj.CountryList == null)
                    {
                        return "Please select country.";
                    }
                    else
                    {
                        objair_FilterRule.CountryList = obj.CountryList;
                    }
                    // When no airports were posted, every airport code for the country is
                    // concatenated with a trailing comma, e.g. "AAA," then "AAA,BBB,", and Remove
                    // drops the last character to give "AAA,BBB". If the country has no airports
                    // the string is empty, Remove(-1, 1) throws, and the caught message is
                    // returned.
                    if (obj.AvailableAirportList == null)
                    {

                        List<Air_Airport> airportlist = CommonBL.FetchAirportByCountryCode(obj.CountryList.ToString(), OBVATOStaticData.ST_Language_English_Id);
                        string autoairportlist = "";
                        foreach (Air_Airport airport in airportlist)
                        {
                            autoairportlist += airport.AirportCode + ",";
                        }
                        if (stpname == En_Air_FilterRuleTypes.FromAirport.ToString())
                        {
                            objair_FilterRule.AirportList = autoairportlist.Remove(autoairportlist.Length - 1, 1);
                        }
                        else
                        {
                            objair_FilterRule.MandatoryAirportList = autoairportlist.Remove(autoairportlist.Length - 1, 1);
                        }
                    }
                    // CountryList is known to be non-null at this point, so a null or empty
                    // airport selection always returns this message.
                    if ((obj.AvailableAirportList == null || (obj.AvailableAirportList != null && obj.AvailableAirportList.Count() == 0)) && obj.CountryList != null)
                    {
                        return "Please select at least one airport.";
                    }
                }
                else if (stpname == En_Air_FilterRuleTypes.FromCity.ToString() || (stpname == En_Air_FilterRuleTypes.MandatoryFromCity.ToString()) || stpname == En_Air_FilterRuleTypes.Air_MandatoryFromCityList.ToString())
                {
                    // The three city-based types share the airport-style country requirement, but
                    // nothing is filled in automatically.
                    if (obj.CountryList == null)
                    {
                        return "Please select country.";
                    }
                    else
                    {
                        objair_FilterRule.CountryList = obj.CountryList;
                    }
                    // A null or empty city selection is rejected; the inner CountryList check
                    // always holds here because of the return above.
                    if ((obj.AvailableCityList == null) || (obj.AvailableCityList != null && obj.AvailableCityList.Count() == 0))
                    {
                        if (obj.CountryList != null)
                        {
                            return "Please select at least one city.";
                        }
                    }
                }
                // Second pass: each selection becomes a comma-separated string with no spaces,
                // e.g. two selected codes X and Y give "X,Y". The string is written to obj as well
                // as the entity.
                if (stpname == En_Air_FilterRuleTypes.Airline.ToString())
                {
                    obj.AirlineList = string.Join(",", obj.SelectedAirlineList);

                    objair_FilterRule.AirlineList = obj.AirlineList;
                    objair_FilterRule.Supplier = obj.Supplier;
                    objair_FilterRule.AppliedTo_Type = obj.AppliedTo_Type;
                    objair_FilterRule.CustomerGroupID = obj.CustomerGroupID;
                    // For Airline rules Remark holds the supplier, not the posted Remark.
                    objair_FilterRule.Remark = obj.Supplier;
                }
                else if (stpname == En_Air_FilterRuleTypes.Country.ToString())
                {
                    obj.CountryList = string.Join(",", obj.ActivatedCountryList);
                    objair_FilterRule.CountryList = obj.CountryList;
                    objair_FilterRule.Remark = obj.Remark;
                }
                else if (stpname == En_Air_FilterRuleTypes.FromAirport.ToString())
                {
                    obj.AirportList = string.Join(",", obj.AvailableAirportList);
                    objair_FilterRule.AirportList = obj.AirportList;
                    objair_FilterRule.Remark = obj.Remark;
                }
                else if (stpname == En_Air_FilterRuleTypes.MandatoryFromAirport.ToString())
                {
                    obj.MandatoryAirportList = string.Join(",", obj.AvailableAirportList);
                    objair_FilterRule.MandatoryAirportList = obj.MandatoryAirportList;
                    objair_FilterRule.Remark = obj.Remark;
                }
                else if (stpname == En_Air_FilterRuleTypes.FromCity.ToString())
                {
                    obj.CityList = string.Join(",", obj.AvailableCityList);
                    objair_FilterRule.CityList = obj.CityList;
                    objair_FilterRule.Remark = obj.Remark;
                }
                else if (stpname == En_Air_FilterRuleTypes.MandatoryFromCity.ToString())
                {
                    obj.MandatoryCityList = string.Join(",", obj.AvailableCityList);
                    objair_FilterRule.MandatoryCityList = obj.MandatoryCityList;
                    objair_FilterRule.Remark = obj.Remark;
                }
                else if (stpname == En_Air_FilterRuleTypes.Air_MandatoryFromCityList.ToString())
                {
                    obj.MandatoryFromCityList = string.Join(",", obj.AvailableCityList);
                    objair_FilterRule.MandatoryFromCityList = obj.MandatoryFromCityList;
                    objair_FilterRule.Remark = obj.Remark;
                }

                // The third argument to the duplicate check varies by type: null for Country
                // rules, the country list for the airport and city types, and the supplier for
                // Airline.
                if (stpname == En_Air_FilterRuleTypes.Country.ToString())
                {
                    fr = AirFilterRuleBL.IsExistAirFilterRule(objair_FilterRule.FilterRuleId, Convert.ToInt32(objair_FilterRule.FilterRuleTypeId), null);
                }
                else if (stpname == En_Air_FilterRuleTypes.FromAirport.ToString() || stpname == En_Air_FilterRuleTypes.FromCity.ToString() || stpname == En_Air_FilterRuleTypes.MandatoryFromAirport.ToString()
                    || stpname == En_Air_FilterRuleTypes.MandatoryFromCity.ToString() || stpname == En_Air_FilterRuleTypes.Air_MandatoryFromCityList.ToString())
                {
                    fr = AirFilterRuleBL.IsExistAirFilterRule(objair_FilterRule.FilterRuleId, Convert.ToInt32(objair_FilterRule.FilterRuleTypeId), objair_FilterRule.CountryList);
                }
                else if (stpname == En_Air_FilterRuleTypes.Airline.ToString())
                {
                    fr = AirFilterRuleBL.IsExistAirFilterRule(objair_FilterRule.FilterRuleId, Convert.ToInt32(objair_FilterRule.FilterRuleTypeId), objair_FilterRule.Supplier);
                }
                else
                {
                    // Types matched by no branch skip validation, list joining and the duplicate
                    // check, and are saved with only the base fields copied at the top.
                    fr = false;
                }

                // A positive FilterRuleId means update; zero or negative means insert. A found
                // duplicate blocks either, and Airline rules get a supplier-specific message.
                if (obj.FilterRuleId > 0)
                {
                    if (stpname == En_Air_FilterRuleTypes.Airline.ToString())
                    {
                        if (fr)
                        { return "Rule is already exists for this Supplier"; }
                        else
                        {
                            AirFilterRuleBL.Update(objair_FilterRule);
                            return "true";
                        }
                    }
                    else
                    {
                        if (fr)
                        {
                            return "Rule is already exists.";
                        }
                        else
                        {
                            AirFilterRuleBL.Update(objair_FilterRule);
                            return "true";
                        }
                    }

                }
                else
                {
                    if (stpname == En_Air_FilterRuleTypes.Airline.ToString())
                    {
                        if (fr)
                        { return "Rule is already exists for this Supplier"; }
                        else
                        {
                            AirFilterRuleBL.Insert(objair_FilterRule);
                            return "true";
                        }
                    }
                    else
                    {
                        if (fr)
                        {
                            return "Rule is already exists.";
                        }
                        else
                        {
                            AirFilterRuleBL.Insert(objair_FilterRule);
                            return "true";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from lookups or writes surface to the caller as their message text.
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Passes the status change straight to the business layer; OperationStatus is forwarded
        /// untouched and Status is the new flag value.
        /// </summary>
        public string ChangeAirFilterRuleActivation_Includeaction(En_Air_FilterRuleStatus OperationStatus, bool Status, int FilterRuleId)
        {
            try
            {
                AirFilterRuleBL.ChangeAirFilterRuleActivation_Includeaction(OperationStatus, Status, FilterRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Same "true" or exception-message contract as the activation change.
        /// </summary>
        public string DeleteFilterRule(int FilterRuleId)
        {
            try
            {
                AirFilterRuleBL.Delete(FilterRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        public string SetCacheClear(List<string> cachekeychkbox)
        {
            return "Success";
        }
        /// <summary>
        /// Splits on commas only, with no trimming, so "US, GB" yields the codes "US" and " GB".
        /// Only CountryCode is set on each Country, and a null argument throws.
        /// </summary>
        public List<Country> GetCountyList(string CountryCodelist)
        {
            List<Country> lCountry = new List<Country>();

            List<string> ss = CountryCodelist.Split(',').ToList();

            foreach (var item in ss)
            {
                Country cou = new Country();
                cou.CountryCode = item;
                lCountry.Add(cou);
            }
            return lCountry;
        }
        /// <summary>
        /// The autocomplete endpoints below return the business layer's JsonResult as is; term
        /// filtering happens there.
        /// </summary>
        public JsonResult GetAirlinesList(string term)
        {
            return AirlinesBL.FetchAirlinesAutocomplete(term);
        }

        /// <summary>
        /// ClientType is forwarded unchanged to choose which kind of client the autocomplete
        /// searches.
        /// </summary>
        public JsonResult GetClientNameList(string ClientType, string term)
        {
            return UsersBL.FetchClientAutocomplete(ClientType, term);
        }
        /// <summary>
        /// This and the following location lookups accept GET only, unlike the autocomplete actions
        /// above them.
        /// </summary>
        [HttpGet]
        public JsonResult GetLocationList(string term)
        {
            return AirportBL.FetchLocationList(term);
        }
        [HttpGet]
        public JsonResult GetLocationListForDealCode(string term)
        {
            return AirportBL.FetchLocationListCountryorCity(term);
        }
        [HttpGet]
        public JsonResult GetLocationListMessagingDetail(string term)
        {
            return AirportBL.FetchLocationListMessagingDetail(term);
        }

        [HttpGet]
        public JsonResult GetManageDestinationCity(string term)
        {
            return AirportBL.FetchManageDestinationCity(term);
        }
        [HttpGet]
        public JsonResult GetDestinationListCrossSaleCountry(string term)
        {
            return AirportBL.FetchDestinationListCrossSaleCountry(term);
        }
        /// <summary>
        /// The view path is relative to the controller's view folder in the Admin area.
        /// </summary>
        public ActionResult ManualFlight()
        {
            return View("ManualFlight/Index");
        }
        /// <summary>
        /// With TemplateId 0 the dialog gets an empty detail; otherwise it is prefilled with the
        /// template id and type so the copy request posted back from it names its source template.
        /// </summary>
        public ActionResult CopySelectDate(int TemplateId = 0, string TemplateType = "")
        {
            if (TemplateId == 0)
                return PartialView("ManualFlight/CopySelectDate", new ManualCopyDetail());
            else
            {
                ManualCopyDetail copyDetail = new ManualCopyDetail();
                copyDetail.TemplateType = TemplateType;
                copyDetail.TemplateId = TemplateId;
                return PartialView("ManualFlight/CopySelectDate", copyDetail);
            }
        }
        /// <summary>
        /// Always answers with flag, Message and CopiedId; CopiedId stays 0 unless an A2A copy
        /// returns a new id.
        /// </summary>
        public JsonResult CopyManualFlight(ManualCopyDetail manualCopyDetail)
        {
            bool copied = false;
            string msg = "";
            int lastcopyid = 0;
            try
            {
                // TemplateId 0 means no template was chosen and returns flag false with "Error".
                if (manualCopyDetail.TemplateId != 0)
                {
                    // A2A templates are copied in one call; a returned id of 0 is treated as
                    // failure.
                    if (manualCopyDetail.TemplateType == "A2A")
                    {
                        lastcopyid = CommonSearchDetailsBL.CopyA2AFlight(manualCopyDetail);
                        if (lastcopyid != 0)
                        {
                            copied = true;
                            msg = "Success";
                        }
                        else
                        {
                            copied = false;
                            msg = "Something wrong in copy!";
                        }
                    }
                    else
                    {
                        // Every day from FromDate to ToDate inclusive is visited and kept if its
                        // weekday flag is true; each day matches one weekday, so no date is added
                        // twice. Example: FromDate a Monday the 1st, ToDate Sunday the 14th,
                        // Monday and Friday ticked gives the 1st, 5th, 8th and 12th. FromDate
                        // after ToDate yields an empty list.
                        List<DateTime> dates = new List<DateTime>();
                        for (DateTime startDate = manualCopyDetail.FromDate; startDate <= manualCopyDetail.ToDate; startDate = startDate.AddDays(1))
                        {
                            if (manualCopyDetail.Sunday == true)
                            {
                                if (startDate.DayOfWeek == DayOfWeek.Sunday)
                                {
                                    dates.Add(startDate);
                                }
                            }
                            if (manualCopyDetail.Monday == true)
                            {
                                if (startDate.DayOfWeek == DayOfWeek.Monday)
                                {
                                    dates.Add(startDate);
                                }
                            }
                            if (manualCopyDetail.Tuesday == true)
                            {
                                if (startDate.DayOfWeek == DayOfWeek.Tuesday)
                                {
                                    dates.Add(startDate);
                                }
                            }
                            if (manualCopyDetail.Wednesday == true)
                            {
                                if (startDate.DayOfWeek == DayOfWeek.Wednesday)
                                {
                                    dates.Add(startDate);
                                }
                            }
                            if (manualCopyDetail.Thursday == true)
                            {
                                if (startDate.DayOfWeek == DayOfWeek.Thursday)
                                {
                                    dates.Add(startDate);
                                }
                            }
                            if (manualCopyDetail.Friday == true)
                            {
                                if (startDate.DayOfWeek == DayOfWeek.Friday)
                                {
                                    dates.Add(startDate);
                                }
                            }
                            if (manualCopyDetail.Saturday == true)
                            {
                                if (startDate.DayOfWeek == DayOfWeek.Saturday)
                                {
                                    dates.Add(startDate);
                                }
                            }
                        }
                        // Success is reported whenever this call returns, even with an empty date
                        // list; only an exception sets flag false.
                        CommonSearchDetailsBL.CopyManualFlight(dates, manualCopyDetail.TemplateId);
                        copied = true;
                        msg = "Success";
                    }
                }
                else
                {
                    copied = false;
                    msg = "Error";
                }
            }
            catch (Exception ex)
            {
                copied = false;
                msg = ex.Message;
            }
            return Json(new { flag = copied, Message = msg, CopiedId = lastcopyid });
        }
        /// <summary>
        /// A whitespace-only DepartureOn is treated as no date filter after trimming.
        /// Convert.ToDateTime parses with the current culture, and a bad date throws here, outside
        /// any try block.
        /// </summary>
        public JsonResult GetManualFlight(GridSettings grid, String TemplateType, String DepartureOn)
        {
            DateTime? DepartureDate = null;
            if (!string.IsNullOrEmpty(DepartureOn))
            {
                DepartureOn = DepartureOn.Trim();
                if (!string.IsNullOrEmpty(DepartureOn))
                {
                    DepartureDate = Convert.ToDateTime(DepartureOn);
                }
            }
            return ManualTemplateBL.FetchManualTemplate(grid, TemplateType, DepartureDate);
        }
        /// <summary>
        /// Updates the template's status, then reloads the shared manual search details so other
        /// requests see the change. If the update throws, the reload is skipped and the exception
        /// message is returned.
        /// </summary>
        public string ChangeTemplateActive(int SearchId, bool Status)
        {
            try
            {
                ManualTemplateBL.ChangeTemplateActive(SearchId, Status);
                OBVATOStaticData.ObvatoManualSearchDetails = CommonBL.LoadManualSearchDetails();
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

    }
}
