/*
 * Admin actions for hotel filter rules and hotel service rules. Filter-rule editing runs through
 * three steps. LoadSelectRuleList renders the rule partial, either blank or filled from a stored
 * rule. GetCheckBoxesForSelectedRule builds the country or city checkbox list for the chosen rule
 * type. SaveFilterRule validates the posted checkboxes, joins them into comma-separated lists,
 * checks for an existing rule, then inserts or updates it. The service-rule actions load lookup
 * lists for the page, return grid data, and toggle or delete single rules, answering "true" on
 * success or the exception message on failure.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using VALDEDOR;
using ZendeFen.Areas.Admin.Classes;
using TalviNex;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using TalviNex.AdminModel;
using System.Xml.Serialization;
using ZendeFen.Classes;
using MELTAFEN.Models;
using VALDEDOR.Hotel;
using VALDEDOR.Users;
using Hangfire;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class HotelController: AdminBaseController
    {
        /// <summary>
        /// Returns the checkbox list for a rule type: country boxes for Country, city boxes of
        /// countryid for the two city types, null for a city type when countryid is 0 or negative,
        /// and an empty string for every other type.
        /// </summary>
        public string GetCheckBoxesForSelectedRule(string Selectdata, En_Hotel_FilterRuleTypes type, int countryid)
        {
            if (type == En_Hotel_FilterRuleTypes.Country)
            {
              
                // When Selectdata is given it is resolved into the selected countries, so those
                // boxes come back pre-checked; otherwise all countries are listed unchecked.
                if (Selectdata != null)
                {
                   var list = Helper.GetCheckBoxListForHotel("countrycheckbox", HotelCommonBL.FetchHotelAllCountry(), HotelCommonBL.GetSelectedHotelCountryList(Selectdata));
                    return list;
                }
                else
                {

                    var list = Helper.GetCheckBoxListForHotel("countrycheckbox", HotelCommonBL.FetchHotelAllCountry());
                    return list;
                }
            }
            if (type == En_Hotel_FilterRuleTypes.DisplayCity || type == En_Hotel_FilterRuleTypes.MandatoryCity)
            {
                // City lists need a chosen country, because cities are fetched by country id.
                if (countryid > 0)
                {
                    if (Selectdata != null)
                    {
                        // The two null arguments skip the country slots of the helper, so only the
                        // city list and its selected subset are used.
                        return Helper.GetCheckBoxListForHotel("citycheckbox", null, null, VALDEDOR.Hotel.HotelCommonBL.FetchHotelCityByCountryId(countryid), HotelCommonBL.GetSelectedCityList(Selectdata));
                    }
                    else
                    {
                        return Helper.GetCheckBoxListForHotel("citycheckbox", null, null, VALDEDOR.Hotel.HotelCommonBL.FetchHotelCityByCountryId(countryid));
                    }
                }
                else
                {
                    return null;
                }

            }

            return "";

        }

        /// <summary>
        /// Picks one of three forms of the rule partial from how the caller sent filterid,
        /// SelectedRule and SelectedList.
        /// </summary>
        public ActionResult LoadSelectRuleList(string SelectedRule, int? filterid, string SelectedList)
        {
            // New rule: filterid is 0, a rule type is named and nothing is selected yet, so an
            // empty model is shown with only the type remembered.
            if (filterid==0 && SelectedRule != null && SelectedList == null)
            {
                ViewBag.Selected = SelectedRule;
                // City rules need a country dropdown in the partial, so the country list is added
                // only for these two type names.
                if (SelectedRule == En_Hotel_FilterRuleTypes.DisplayCity.ToString() || SelectedRule == En_Hotel_FilterRuleTypes.MandatoryCity.ToString())
                {
                    ViewBag.Country = VALDEDOR.Hotel.HotelCommonBL.FetchHotelAllCountry();
                }
                return PartialView("FilterRule/_SelectedFilterRule", new TalviNex.AdminModel.HotelFilterRule());
            }
            else if (filterid != 0 && SelectedRule != null && SelectedList != null)
            {
                ViewBag.Selected = SelectedRule;
                if (SelectedRule == En_Hotel_FilterRuleTypes.DisplayCity.ToString() || SelectedRule == En_Hotel_FilterRuleTypes.MandatoryCity.ToString())
                {
                    ViewBag.Country = VALDEDOR.Hotel.HotelCommonBL.FetchHotelAllCountry();
                }
                ViewBag.SelectedList = SelectedList;
                Hotel_FilterRule filterrule = VALDEDOR.Hotel.HotelFilterRuleBL.FetchHotelFilterRuleById(Convert.ToInt32(filterid));
                // Copies the stored rule onto the admin view model field by field, with the type
                // id narrowed to a short.
                TalviNex.AdminModel.HotelFilterRule obj = new TalviNex.AdminModel.HotelFilterRule();
                obj.FilterRuleId = filterrule.FilterRuleId;
                obj.FilterRuleTypeId = Convert.ToInt16(filterrule.FilterRuleTypeId);
               
                obj.CountryList = filterrule.CountryList;
                obj.CityList = filterrule.CityList;
                obj.AirportList = filterrule.AirportList;
                obj.MandatoryAirportList = filterrule.MandatoryAirportList;
                obj.MandatoryCityList = filterrule.MandatoryCityList;
                obj.IsActive = filterrule.IsActive;
                obj.IsRuleInclude = filterrule.IsRuleInclude;
           

                return PartialView("FilterRule/_SelectedFilterRule", obj);
            }
            else
            {
                // Any other mix of arguments, such as a missing rule type, falls back to an empty
                // model.
                return PartialView("FilterRule/_SelectedFilterRule", new TalviNex.AdminModel.HotelFilterRule());
            }
        }

        /// <summary>
        /// Returns "true" when the rule is saved, or a message for the user: a validation error, a
        /// duplicate notice or an exception message.
        /// </summary>
        public string SaveFilterRule(TalviNex.AdminModel.HotelFilterRule obj, List<string> countrycheckbox,
          List<string> citycheckbox, List<string> airportcheckbox)
        {
            try
            {
                Hotel_FilterRule filterrule = new Hotel_FilterRule();
                filterrule.FilterRuleId = obj.FilterRuleId;
                filterrule.FilterRuleTypeId = Convert.ToInt16(obj.FilterRuleTypeId);
                
                filterrule.IsActive = obj.IsActive;
                filterrule.IsRuleInclude = obj.IsRuleInclude;
                                
               
                string filterruletype;
                bool isExist = false;
                // The rule type is matched by name, so each check below compares this fetched name
                // with enum member names.
                filterruletype = HotelFilterRuleBL.FetchHotelFilterRulesTypesbyId((int)filterrule.FilterRuleTypeId).FilterRuleName;
               

                if (filterruletype == En_Hotel_FilterRuleTypes.Country.ToString())
                {
                    if (countrycheckbox == null)
                    {
                        return "Please select at least one country.";
                    }
                }
                else
                    if (filterruletype == En_Hotel_FilterRuleTypes.DisplayCity.ToString() || filterruletype == En_Hotel_FilterRuleTypes.MandatoryCity.ToString())
                {
                    if (obj.CountryList == null)
                    {
                        return "Please select country.";
                    }
                    else
                    {
                        filterrule.CountryList = obj.CountryList;
                    }
                    if (citycheckbox == null&& obj.CountryList!=null)
                    {
                        return "Please select at least one city.";
                    }
                }

               
                
                // Checked boxes are joined into one comma-separated string, e.g. ["5","12"] gives
                // "5,12", and written to both the view model and the entity.
                if (countrycheckbox!=null&&countrycheckbox.Count>0)
                {
                    obj.CountryList = String.Join(",", countrycheckbox);
                    filterrule.CountryList = obj.CountryList;
                }
               
               
                // City and airport selections are exclusive here: airport boxes are read only when
                // no city boxes were posted.
                if (citycheckbox != null && citycheckbox.Count > 0)
                {
                    // The same city boxes go to CityList for DisplayCity and to MandatoryCityList
                    // for MandatoryCity; any other type leaves both lists unset.
                    if (filterruletype == En_Hotel_FilterRuleTypes.DisplayCity.ToString())
                    {
                        obj.CityList = String.Join(",", citycheckbox);
                        filterrule.CityList = obj.CityList;
                    }
                    else
                    if (filterruletype == En_Hotel_FilterRuleTypes.MandatoryCity.ToString())
                    {
                        obj.MandatoryCityList = String.Join(",", citycheckbox);
                        filterrule.MandatoryCityList = obj.MandatoryCityList;
                    }
                }
                else if (airportcheckbox != null && airportcheckbox.Count > 0)
                {
                    if (filterruletype == En_Hotel_FilterRuleTypes.DisplayAirport.ToString())
                    {
                        obj.AirportList = String.Join(",", airportcheckbox);
                        filterrule.AirportList = obj.AirportList;
                    }
                    else
                    {
                        obj.MandatoryAirportList = String.Join(",", airportcheckbox);
                        filterrule.MandatoryAirportList = obj.MandatoryAirportList;
                    }
                }
                // Country rules are checked for duplicates by id and type only, while the listed
                // city and mandatory-airport names also pass the country list; for other type
                // names isExist stays false.
                if (filterruletype == En_Hotel_FilterRuleTypes.Country.ToString())
                {
                    isExist = HotelFilterRuleBL.IsExistHotelFilterRule(filterrule.FilterRuleId, (int)filterrule.FilterRuleTypeId,null);
                }
              
                else
                if (filterruletype == En_Air_FilterRuleTypes.DisplayCity.ToString() || filterruletype == En_Air_FilterRuleTypes.MandatoryCity.ToString() || filterruletype == En_Air_FilterRuleTypes.MandatoryAirport.ToString())
                {
                    isExist = HotelFilterRuleBL.IsExistHotelFilterRule(filterrule.FilterRuleId, (int)filterrule.FilterRuleTypeId, filterrule.CountryList);
                }
               
                // A positive FilterRuleId marks an existing rule to update; 0 or less means a new
                // rule to insert, and both paths refuse to save when isExist is true.
                if (obj.FilterRuleId > 0)// update
                {
                    if (isExist)
                    {
                        return "Rule is already exists.";
                    }
                    else
                    {
                        HotelFilterRuleBL.Update(filterrule);
                        return "true";
                    }
                }
                else //save
                {
                    if (isExist)
                    {
                        return "Rule is already exists.";
                    }
                    else
                    {
                        HotelFilterRuleBL.Insert(filterrule);
                        return "true";
                    }
                }


            }

            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }



        #region Service Rule

        /// <summary>
        /// Fills the ViewBag with sub-agencies, corporates, service rule types and customer groups,
        /// which the service-rule page reads for its selectors.
        /// </summary>
        public ActionResult ServiceRule()
        {
            ViewBag.subAgency = SubAgencyBL.FetchSubAgencyList();
            ViewBag.Corporate = CorporateBL.FetchCorporateList();
            ViewBag.ServiceRule = HotelServiceRuleBL.FetchAllServiceRuleType();
            ViewBag.CustomerGroup = CorporateAgencyGroupBL.FetchAll();
            return View("ServiceRule/ServiceRule");
        }

        /// <summary>
        /// Grid paging and filtering are handled by the business layer; AppliedTo and CustomerId
        /// are passed through unchanged.
        /// </summary>
        public JsonResult GetServiceRuleData(GridSettings grid, string AppliedTo, string CustomerId)
        {
            return HotelServiceRuleBL.FetchGridData(grid, AppliedTo, CustomerId);
        }
        /// <summary>
        /// Sets the active flag of one service rule to Status; returns "true" or the exception
        /// message.
        /// </summary>
        public string ChangeServiceRuleActivation(bool Status, int ServiceRuleId)
        {
            try
            {
                HotelServiceRuleBL.ChangeServiceRuleActivation(Status, ServiceRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Sets the retain flag of one service rule to Status, with the same "true" or
        /// error-message reply.
        /// </summary>
        public string ChangeServiceRuleIsRetainStatus(bool Status, int ServiceRuleId)
        {
            try
            {
                HotelServiceRuleBL.ChangeServiceRuleIsRetainSatus(Status, ServiceRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// Removes a service rule by id; if the delete throws, its message is returned in place of
        /// "true".
        /// </summary>
        public string DeleteServiceRule(int ServiceRuleId)
        {
            try
            {
                HotelServiceRuleBL.Delete(ServiceRuleId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        #endregion
    }
}
