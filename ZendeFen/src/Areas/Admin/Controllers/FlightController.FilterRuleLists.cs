/*
 * Supports the admin screens that build air filter rules. It returns the country list as JSON,
 * renders the shared rule-selection partial either empty for a new rule or filled from a stored
 * rule, and produces checkbox markup or dropdown JSON for a chosen rule type. The partial-view
 * actions receive the rule type as a string and compare it with En_Air_FilterRuleTypes names,
 * while the checkbox and dropdown actions receive the enum itself. City and airport rule types are
 * narrowed by country, so the partials get the country list in ViewBag and the later option calls
 * take a countryCode. Stored selections travel as comma-separated code strings, which are either
 * split into lists for the view or passed on as Selectdata to mark chosen items.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR.Admin;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using ZendeFen.Areas.Admin.Classes;
using ZendeFen.Classes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController : AdminBaseController
    {
        #region Action Methods

        /// <summary>
        /// Answers GET requests only. Each country becomes an option whose text is the country name
        /// and whose value is the country code converted to text.
        /// </summary>
        [AcceptVerbs("Get")]
        public JsonResult LoadCountry()
        {
            // The English language id selects which names are returned for the option text.
            List<Country> Lst = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);

            IEnumerable<SelectListItem> SelectList = from m in Lst
                                                     select new SelectListItem()
                                                     {

                                                         Text = m.CountryName,
                                                         Value = m.CountryCode.ToString()
                                                     };

            return Json(SelectList);
        }
        /// <summary>
        /// Renders the rule-selection partial for one rule type. A filterid of 0 with no
        /// SelectedList means a new rule and gets an empty model, while a non-zero filterid loads
        /// the stored rule and copies its fields into the admin model. A null filterid takes the
        /// second path, because null != 0 is true for a nullable int and Convert.ToInt32 turns null
        /// into 0. Any other combination, such as a null SelectedRule or a zero filterid that comes
        /// with a SelectedList, returns null.
        /// </summary>
        public ActionResult LoadSelectRuleList(string SelectedRule, int? filterid,string SelectedList)
        {          
            if (filterid==0 &&  SelectedRule != null && SelectedList==null)
            {
                ViewBag.Selected = SelectedRule;
                // Only these five rule types get the country list, because their city and airport
                // choices are built per country through the countryCode argument of the option
                // builders below.
                if (SelectedRule == En_Air_FilterRuleTypes.City.ToString() || SelectedRule == En_Air_FilterRuleTypes.Airport.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryAirport.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryCity.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryFromCity.ToString())
                {
                    ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                }

                return PartialView("AirFilterRule/_SelectAirFilterRule", new AirFilterRule());
            }

            if (filterid != 0 && SelectedRule != null)
            {
                ViewBag.Selected = SelectedRule;
                if (SelectedRule == En_Air_FilterRuleTypes.City.ToString() || SelectedRule == En_Air_FilterRuleTypes.Airport.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryAirport.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryCity.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryFromCity.ToString())
                {
                    ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                }
                ViewBag.SelectedList = SelectedList;
                // The nullable id is converted before the lookup, so a null id requests rule 0.
                Air_FilterRule filterRule = VALDEDOR.Air.AirFilterRuleBL.FetchAirFilterRuleById(Convert.ToInt32(filterid));
                TalviNex.AdminModel.AirFilterRule model = new TalviNex.AdminModel.AirFilterRule();
                model.FilterRuleId = filterRule.FilterRuleId;
                // The stored type id is narrowed to a short for the admin model, and the
                // conversion throws if the value does not fit a short.
                model.FilterRuleTypeId = Convert.ToInt16(filterRule.FilterRuleTypeId);
                model.CountryList = filterRule.CountryList;
                model.CityList = filterRule.CityList;
                model.AirportList = filterRule.AirportList;
                model.AirlineList = filterRule.AirlineList;
                model.Supplier = filterRule.Supplier;
                model.CustomerGroupID = filterRule.CustomerGroupID;
                model.AppliedTo_Type = filterRule.AppliedTo_Type;
                model.Remark = filterRule.Remark;
                model.MandatoryAirportList = filterRule.MandatoryAirportList;
                model.MandatoryCityList = filterRule.MandatoryCityList;
                model.MandatoryFromCityList = filterRule.MandatoryFromCityList;
                // Each comma-separated list is split only when it is non-empty, so a null or empty
                // list leaves the matching list property unset. For example, "AI,BA" becomes two
                // entries. The split does not trim spaces, so "AI, BA" yields " BA".
                if (!string.IsNullOrEmpty(filterRule.AirlineList))
                {
                    model.SelectedAirlineList = filterRule.AirlineList.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(filterRule.CountryList))
                {
                    model.ActivatedCountryList = filterRule.CountryList.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(filterRule.AirportList))
                {
                    model.AvailableAirportList = filterRule.AirportList.Split(',').ToList();
                }
                // Both airport sources fill AvailableAirportList. When a rule has airport and
                // mandatory airport codes, this later assignment replaces the first, so the view
                // receives the mandatory codes.
                if (!string.IsNullOrEmpty(filterRule.MandatoryAirportList))
                {
                    model.AvailableAirportList = filterRule.MandatoryAirportList.Split(',').ToList();
                }
                // Three sources share AvailableCityList. The last non-empty one, in the order
                // city, mandatory city, mandatory from-city, is what the view receives.
                if (!string.IsNullOrEmpty(filterRule.CityList))
                {
                    model.AvailableCityList = filterRule.CityList.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(filterRule.MandatoryCityList))
                {
                    model.AvailableCityList = filterRule.MandatoryCityList.Split(',').ToList();
                }
                if (!string.IsNullOrEmpty(filterRule.MandatoryFromCityList))
                {
                    model.AvailableCityList = filterRule.MandatoryFromCityList.Split(',').ToList();
                }
                model.IsActive = filterRule.IsActive;
                model.IsRuleInclude = filterRule.IsRuleInclude;
                return PartialView("AirFilterRule/_SelectAirFilterRule", model);
            }

            return null;
 
        }

        /// <summary>
        /// Takes the same two paths as LoadSelectRuleList, but the stored-rule path also requires a
        /// non-null SelectedList. Here the comma-separated lists are copied as raw strings and are
        /// not split, so the selection list properties keep whatever the model starts with.
        /// </summary>
        public ActionResult LoadTripTypeRuleList(string SelectedRule, int? filterid, string SelectedList)
        {
            if (filterid == 0 && SelectedRule != null && SelectedList == null)
            {
                ViewBag.Selected = SelectedRule;
                if (SelectedRule == En_Air_FilterRuleTypes.City.ToString() || SelectedRule == En_Air_FilterRuleTypes.Airport.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryAirport.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryCity.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryFromCity.ToString())
                {
                    ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                }

                return PartialView("AirFilterRule/_SelectAirFilterRule", new AirFilterRule());
            }

            // A zero filterid with a SelectedList, or any call with a null SelectedRule, matches
            // neither branch and returns null.
            if (filterid != 0 && SelectedRule != null && SelectedList != null)
            {
                ViewBag.Selected = SelectedRule;
                if (SelectedRule == En_Air_FilterRuleTypes.City.ToString() || SelectedRule == En_Air_FilterRuleTypes.Airport.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryAirport.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryCity.ToString() || SelectedRule == En_Air_FilterRuleTypes.MandatoryFromCity.ToString())
                {
                    ViewBag.Country = VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                }
                ViewBag.SelectedList = SelectedList;
                Air_FilterRule filterRule = VALDEDOR.Air.AirFilterRuleBL.FetchAirFilterRuleById(Convert.ToInt32(filterid));
                TalviNex.AdminModel.AirFilterRule model = new TalviNex.AdminModel.AirFilterRule();
                model.FilterRuleId = filterRule.FilterRuleId;
                model.FilterRuleTypeId = Convert.ToInt16(filterRule.FilterRuleTypeId);
                model.CountryList = filterRule.CountryList;
                model.CityList = filterRule.CityList;
                model.AirportList = filterRule.AirportList;
                model.AirlineList = filterRule.AirlineList;
                model.Supplier = filterRule.Supplier;
                model.CustomerGroupID = filterRule.CustomerGroupID;
                model.AppliedTo_Type = filterRule.AppliedTo_Type;
                model.Remark = filterRule.Remark;
                model.MandatoryAirportList = filterRule.MandatoryAirportList;
                model.MandatoryCityList = filterRule.MandatoryCityList;
                model.MandatoryFromCityList = filterRule.MandatoryFromCityList;
                model.IsActive = filterRule.IsActive;
                model.IsRuleInclude = filterRule.IsRuleInclude;
                return PartialView("AirFilterRule/_SelectAirFilterRule", model);
            }

            return null;

        }
        /// <summary>
        /// Returns checkbox markup from Helper.GetCheckBoxList for the given rule type, with
        /// Selectdata holding the stored codes that mark which boxes are checked. Each kind of data
        /// goes into its own argument position, and the earlier positions are filled with null.
        /// </summary>
        public string GetCheckBoxesForSelectedRule(string Selectdata, En_Air_FilterRuleTypes type, string countryCode)
        {
            if (type == En_Air_FilterRuleTypes.Country)
            {
                // With stored codes, the full country list is passed together with the countries
                // matched from Selectdata. Without stored codes, only the full list is passed.
                if (Selectdata != null)
                {
                    return Helper.GetCheckBoxList("countycheckbox", VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id), VALDEDOR.CommonBL.GetSelectedCountryList(Selectdata, OBVATOStaticData.ST_Language_English_Id));
                }
                else
                {
                    return Helper.GetCheckBoxList("countycheckbox", VALDEDOR.CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id));
                }
            }                
            else if (type == En_Air_FilterRuleTypes.City || type == En_Air_FilterRuleTypes.MandatoryCity || type == En_Air_FilterRuleTypes.MandatoryFromCity)
            {
                // City choices are fetched per country, so without a countryCode no markup is
                // built and null is returned.
                if (countryCode != null)
                {

                    if (Selectdata != null)
                    {
                        return Helper.GetCheckBoxList("citycheckbox", null, null, VALDEDOR.CommonBL.FetchCityByCountryCode(countryCode.ToString(), OBVATOStaticData.ST_Language_English_Id, ""), VALDEDOR.CommonBL.GetSelectedCityList(Selectdata, OBVATOStaticData.ST_Language_English_Id));
                    }
                    else
                    {
                        return Helper.GetCheckBoxList("citycheckbox", null, null, VALDEDOR.CommonBL.FetchCityByCountryCode(countryCode.ToString(), OBVATOStaticData.ST_Language_English_Id, ""));
                    }
                }
                return null;
            }
            else if (type == En_Air_FilterRuleTypes.Airport || type == En_Air_FilterRuleTypes.MandatoryAirport)
            {
                // Airport choices are fetched per country as well. Both airport types share the
                // same checkbox name, and a missing countryCode again gives null.
                if (countryCode != null)
                {

                    if (Selectdata != null)
                    {
                        return Helper.GetCheckBoxList("airportcheckbox", null, null, null, null, VALDEDOR.CommonBL.FetchAirportByCountryCode(countryCode.ToString(), OBVATOStaticData.ST_Language_English_Id), VALDEDOR.CommonBL.GetSelectedAirportList(Selectdata, OBVATOStaticData.ST_Language_English_Id));
                    }
                    else
                    {
                        return Helper.GetCheckBoxList("airportcheckbox", null, null, null, null, VALDEDOR.CommonBL.FetchAirportByCountryCode(countryCode.ToString(), OBVATOStaticData.ST_Language_English_Id));
                    }
                }
                return null;
            }


            else
            {
                // Any type not matched above, such as Airline, is handled here and gets the
                // airline checkbox list.
                if (Selectdata != null)
                {
                    var selectedrecord = VALDEDOR.Air.AirlinesBL.GetSelectedAirLinesList(Selectdata);
                    System.Threading.Thread.Sleep(3000);
                    var allrecord = VALDEDOR.Air.AirlinesBL.FetchAirlinesList_New();
                    System.Threading.Thread.Sleep(5000);
                    return Helper.GetCheckBoxList("airlinescheckbox", null, null, null, null, null, null, allrecord, selectedrecord);
                }

                else
                {
                    return Helper.GetCheckBoxList("airlinescheckbox", null, null, null, null, null, null, VALDEDOR.Air.AirlinesBL.FetchAirlinesList_New());
                }
            }

        }

        /// <summary>
        /// Returns JSON for dropdown controls. allrecord holds the full fetched list for the
        /// country, and selrecord holds the codes of the entries returned for Selectdata. Any
        /// exception, including a null countryCode failing at ToString, is caught and comes back as
        /// a JSON string of its message.
        /// </summary>
        public IActionResult GetDropDownsForSelectedRule(string Selectdata, En_Air_FilterRuleTypes type, string countryCode)
        {
            try
            {
                if (type == En_Air_FilterRuleTypes.Airport || type == En_Air_FilterRuleTypes.MandatoryAirport)
                {
                    var allrecord = VALDEDOR.CommonBL.FetchAirportByCountryCode(countryCode.ToString(), OBVATOStaticData.ST_Language_English_Id);                   

                    var allrc = allrecord.Select(s => new
                    {
                        key = s.AirportCode,
                        name = s.AirportName                        
                    });

                    // Starts empty so that selrecord is an empty array rather than null when
                    // nothing was stored.
                    var selectRc = new List<string>();                  
                                       
                    if (!string.IsNullOrEmpty(Selectdata))
                    {
                        var selrecord = VALDEDOR.CommonBL.GetSelectedAirportList(Selectdata, OBVATOStaticData.ST_Language_English_Id);
                        // Only the codes are sent back, so the client can match them against the
                        // AirportCode of each allrecord entry.
                        selectRc = selrecord.Select(s => s.AirportCode).ToList();
                    }
                    return Json(new
                    {

                        allrecord = allrecord,
                        selrecord = selectRc                                                 

                    });

                }

                if (type == En_Air_FilterRuleTypes.Supplier)
                {
                    var allrecord = VALDEDOR.ConfigSettingBL.GetActiveSupplier("Flight");
                    
                }
                // City, mandatory city and mandatory from-city share one list source and one
                // selection lookup, passing the same empty third argument as the checkbox builder.
                if (type == En_Air_FilterRuleTypes.City || type == En_Air_FilterRuleTypes.MandatoryCity || type == En_Air_FilterRuleTypes.MandatoryFromCity)
                {
                    var allrecord = VALDEDOR.CommonBL.FetchCityByCountryCode(countryCode.ToString(), OBVATOStaticData.ST_Language_English_Id, "");

                    var allrc = allrecord.Select(s => new
                    {
                        key = s.CityCode,
                        name = s.CityName                        
                    });

                    var selectRc = new List<string>();                    
                   

                    if (!string.IsNullOrEmpty(Selectdata))
                    {
                        var selrecord = VALDEDOR.CommonBL.GetSelectedCityList(Selectdata, OBVATOStaticData.ST_Language_English_Id);
                        // As with airports, only the CityCode values of the matched cities are
                        // returned as the selection.
                        selectRc = selrecord.Select(s => s.CityCode).ToList();
                    }
                    return Json(new
                    {

                        allrecord = allrecord,
                        selrecord = selectRc
                    });
                }
            }
            catch (Exception ex)
            {
                return Json(ex.Message);
            }

            // Only the airport and city kinds return data above, so every other type reaches this
            // fixed message.
            return Json("Save Failed");
        }
        #endregion
    }

}
