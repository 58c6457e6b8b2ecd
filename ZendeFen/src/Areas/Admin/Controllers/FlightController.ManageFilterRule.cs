/*
 * Renders the add/edit dialog for an air filter rule as a partial view. An id of zero gets a blank
 * rule. Any other id loads the stored rule and looks up its type name. That name is compared with
 * enum member names to decide which lookup data and pre-selected values go into ViewBag. The
 * rule's fields are then copied into a new model for the same view.
 */
using VALDEDOR.Air;
using VALDEDOR;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.AdminModel;
using Microsoft.AspNetCore.Mvc;
using ZendeFen.Areas.Admin.Classes;
using System.Web;
using System.Linq;
using System;
using Microsoft.AspNetCore.Http;

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class FlightController : AdminBaseController
    {
        /// <summary>
        /// A FilterRuleId of 0 means a new rule; any other value is treated as the id of an
        /// existing rule.
        /// </summary>
        public ActionResult ManageFilterRule(int FilterRuleId)
        {

            // Set before branching, so the type list is available in both add and edit mode.
            ViewBag.FilterRuleTypes = AirFilterRuleBL.FetchAirFilterRulesTypes();
            if (FilterRuleId == 0)
            {

                return PartialView("AirFilterRule/_AddFilterRule", new AirFilterRule());
            }
            else
            {
                var FilterRule = AirFilterRuleBL.FetchAirFilterRuleById(FilterRuleId);

                // Rule types are matched by name: FilterRuleName is compared with enum member
                // names via ToString. A stored name that differs from the enum name matches no
                // branch below.
                ViewBag.Selected = AirFilterRuleBL.FetchAirFilterRulesTypesbyId((int)FilterRule.FilterRuleTypeId).FilterRuleName;
                string selectedType = ViewBag.Selected;
                if (selectedType == En_Air_FilterRuleTypes.Flight_Exclude_Airline_Group.ToString()
                    || selectedType == En_Air_FilterRuleTypes.Exclude_Airport.ToString()
                    || selectedType == En_Air_FilterRuleTypes.Airport_Total_Exclusion.ToString()
                    || selectedType == En_Air_FilterRuleTypes.Mandatory_City.ToString()
                    || selectedType == En_Air_FilterRuleTypes.Mandatory_From_City.ToString())
                {
                    // Only these five types get the country lookup; for every other type
                    // ViewBag.Country is left unset.
                    ViewBag.Country = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
                }
               
                // Set explicitly so the view gets null when no branch matches or every relevant
                // list is null.
                ViewBag.SelectedValues = null;
                if (selectedType == En_Air_FilterRuleTypes.Include_Country.ToString())
                {
                    if (FilterRule.CountryList != null)
                    {
                        ViewBag.SelectedValues = FilterRule.CountryList;
                    }
                }
                else if (selectedType == En_Air_FilterRuleTypes.Flight_Exclude_Airline_Group.ToString()
                    || selectedType == En_Air_FilterRuleTypes.Mandatory_City.ToString()
                    || selectedType == En_Air_FilterRuleTypes.Mandatory_From_City.ToString())
                {
                    // Each later non-null list overwrites the earlier one. If CityList and
                    // MandatoryCityList are both set, MandatoryCityList is selected, and
                    // MandatoryFromCityList beats both.
                    if (FilterRule.CityList != null)
                    {
                        ViewBag.SelectedValues = FilterRule.CityList;
                    }
                    if (FilterRule.MandatoryCityList != null)
                    {
                        ViewBag.SelectedValues = FilterRule.MandatoryCityList;
                    }
                    if (FilterRule.MandatoryFromCityList != null)
                    {
                        ViewBag.SelectedValues = FilterRule.MandatoryFromCityList;
                    }
                }

                else if (selectedType == En_Air_FilterRuleTypes.Exclude_Airport.ToString() || En_Air_FilterRuleTypes.Airport_Total_Exclusion.ToString() == selectedType)
                {
                    // Same overwrite order: a non-null MandatoryAirportList replaces AirportList.
                    if (FilterRule.AirportList != null)
                    {
                        ViewBag.SelectedValues = FilterRule.AirportList;
                    }
                    if (FilterRule.MandatoryAirportList != null)
                    {
                        ViewBag.SelectedValues = FilterRule.MandatoryAirportList;
                    }


                }
             
                else if (selectedType == En_Air_FilterRuleTypes.Exclude_Airline.ToString())
                {
                    if (FilterRule.AirlineList != null)
                    {
                        ViewBag.SelectedValues = FilterRule.AirlineList;
                    }
                    // A non-null Supplier replaces AirlineList as the pre-selected value.
                    if (FilterRule.Supplier != null)
                    {
                        ViewBag.SelectedValues = FilterRule.Supplier;
                    }


                }
                ViewBag.FilterRuleid = FilterRuleId;
                // Only the properties assigned below carry over from the stored rule; every other
                // property keeps the new model's default.
                var model = new AirFilterRule();
                model.FilterRuleId = FilterRule.FilterRuleId;
                model.FilterRuleTypeId = FilterRule.FilterRuleTypeId;
                model.IsActive = FilterRule.IsActive;
                model.IsRuleInclude = FilterRule.IsRuleInclude;
                model.CountryList = FilterRule.CountryList;
                model.CityList = FilterRule.CityList;
                model.CountryList = FilterRule.CountryList;
                model.AirlineList = FilterRule.AirlineList;
                model.Supplier = FilterRule.Supplier;
                model.CustomerGroupID = FilterRule.CustomerGroupID;
                model.AppliedTo_Type = FilterRule.AppliedTo_Type;
                model.Remark = FilterRule.Remark;
                // The comma-separated string is split for the multi-select without trimming. For
                // example, "AA,BA" becomes ["AA","BA"], but "AA, BA" becomes ["AA"," BA"]. A null
                // or empty string leaves the list at its default.
                if (!String.IsNullOrEmpty(FilterRule.AirlineList))
                {
                    model.SelectedAirlineList = FilterRule.AirlineList.Split(',').ToList();
                }
                if (!String.IsNullOrEmpty(FilterRule.CountryList))
                {
                    model.ActivatedCountryList = FilterRule.CountryList.Split(',').ToList();
                }
                model.AirportList = FilterRule.AirportList;
                model.MandatoryAirportList = FilterRule.MandatoryAirportList;
                model.MandatoryCityList = FilterRule.MandatoryCityList;
                model.MandatoryFromCityList = FilterRule.MandatoryFromCityList;

                // The same partial view serves both cases; here the filled model and
                // ViewBag.FilterRuleid put it in edit mode.
                return PartialView("AirFilterRule/_AddFilterRule", model);



            }
        }
    }
}
