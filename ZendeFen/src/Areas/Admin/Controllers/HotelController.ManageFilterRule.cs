/*
 * Prepares the admin partial view for creating or editing a hotel filter rule. An id of zero
 * yields a blank model. Otherwise the stored rule is loaded and its type name is resolved. That
 * name, compared with enum names, decides which lookup data and previously chosen values reach the
 * view through ViewBag. The rule's fields are then copied into a new view model.
 */
#region Using
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using TalviNex;
using TalviNex.AdminModel;
using MELTAFEN.Models;
using ZendeFen.Areas.Admin.Classes;
using VALDEDOR.Hotel;
using Newtonsoft.Json;
#endregion

namespace ZendeFen.Areas.Admin.Controllers
{
    public partial class HotelController : AdminBaseController
    {
        public ActionResult ManageFilterRule(int FilterRuleId)
        {
            // Rule types are loaded before the zero check, so both the create and edit forms get
            // them.
            ViewBag.FilterRuleTypes = HotelFilterRuleBL.FetchHotelFilterRulesTypes();
            if (FilterRuleId == 0)
            {
                return PartialView("FilterRule/_ManageFilterRule", new HotelFilterRule());

            }
            Hotel_FilterRule rule = HotelFilterRuleBL.FetchHotelFilterRuleById(FilterRuleId);
            // The type is matched by its name string, so each comparison below relies on the
            // stored FilterRuleName equalling the enum member's name.
            ViewBag.Selected = HotelFilterRuleBL.FetchHotelFilterRulesTypesbyId((int)rule.FilterRuleTypeId).FilterRuleName;

            if (ViewBag.Selected == En_Hotel_FilterRuleTypes.City.ToString() || ViewBag.Selected == En_Hotel_FilterRuleTypes.Airport.ToString() || ViewBag.Selected == En_Hotel_FilterRuleTypes.AirportOriginDestination.ToString() || ViewBag.Selected == En_Hotel_FilterRuleTypes.CityOriginDestination.ToString())
            {
                // Only the city- and airport-based types receive the country lookup.
                ViewBag.Country = HotelCommonBL.FetchHotelAllCountry();
            }
            ViewBag.SelectedValues = null;
            if (ViewBag.Selected == En_Hotel_FilterRuleTypes.Country.ToString())
            {
                if (rule.CountryList != null)
                {
                    ViewBag.SelectedValues = rule.CountryList;
                }
            }
            if (ViewBag.Selected == En_Hotel_FilterRuleTypes.City.ToString() || ViewBag.Selected == En_Hotel_FilterRuleTypes.CityOriginDestination.ToString())
            {

                if (rule.CityList != null)
                {
                    ViewBag.SelectedValues = rule.CityList;
                }
                // When both lists are present, the mandatory list is assigned last and is the one
                // the view receives. For example, with CityList and MandatoryCityList both set,
                // SelectedValues ends up as MandatoryCityList.
                if (rule.MandatoryCityList != null)
                {
                    ViewBag.SelectedValues = rule.MandatoryCityList;
                }
            }
            if (ViewBag.Selected == En_Hotel_FilterRuleTypes.Airport.ToString() || ViewBag.Selected == En_Hotel_FilterRuleTypes.AirportOriginDestination.ToString())
            {
                if (rule.AirportList != null)
                {
                    ViewBag.SelectedValues = rule.AirportList;
                }
                // The same order applies here: a non-null mandatory airport list replaces
                // AirportList.
                if (rule.MandatoryAirportList != null)
                {
                    ViewBag.SelectedValues = rule.MandatoryAirportList;
                }

            }
            ViewBag.FilterRuleid = FilterRuleId;
            // The stored entity is copied field by field into a new HotelFilterRule rather than
            // passed to the view directly.
            HotelFilterRule model = new HotelFilterRule();
            model.FilterRuleId = rule.FilterRuleId;
            model.FilterRuleTypeId = rule.FilterRuleTypeId;
            model.IsActive = rule.IsActive;
            model.IsRuleInclude = rule.IsRuleInclude;
            model.CountryList = rule.CountryList;
            model.CityList = rule.CityList;
            model.CountryList = rule.CountryList;
            model.AirportList = rule.AirportList;
            model.MandatoryAirportList = rule.MandatoryAirportList;
            model.MandatoryCityList = rule.MandatoryCityList;
            return PartialView("FilterRule/_ManageFilterRule", model);
        }
    }
}
