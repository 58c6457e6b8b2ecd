/*
 * Prepares option lists for search and registration forms and handles entry points that set
 * session values before redirecting to the route with id "Flight". FillDropdown reads limits and
 * flags from Shared.Value, falls back to defaults when a setting is empty, and stores every list
 * in ViewBag. Those ViewBag entries reach only a view rendered later in the same request.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR;
using VALDEDOR.Hotel;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZendeFen.Controllers
{
    public partial class HomeController : Controller
    {
        // Generate list for dropdown fields
        public void FillDropdown()
        {
            List<SelectListItem> sortstatus = new List<SelectListItem>();

            List<string> names = new List<string>();
            names = Enum.GetNames(typeof(En_HotelSortOrderColumn)).ToList();
            ViewBag.Night = STPFunctions.FetchIntegerList(1, 9);

            // An empty setting falls back to "4". Convert.ToInt16 throws on text that is not
            // numeric or is outside the short range.
            short MaxChildren = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("MISC_MaxChildrenAllow"))
                            ? "4" : Shared.Value("MISC_MaxChildrenAllow").ToString());

            short MaxAdult = Convert.ToInt16(string.IsNullOrEmpty(Shared.Value("MISC_MaxAdultAllow"))
                            ? "4" : Shared.Value("MISC_MaxAdultAllow").ToString());

            ViewBag.Children1 = STPFunctions.FetchInteger16List(0, MaxChildren);
            ViewBag.Adult1 = STPFunctions.FetchInteger16List(1, MaxAdult);
            ViewBag.Rating = STPFunctions.FetchIntegerList(1, 5);
            ViewBag.Rooms = STPFunctions.FetchIntegerList(1, 4);

            // A value of exactly 1 raises the child age upper bound from 12 to 15. An empty
            // setting counts as 0.
            var LOH_IsActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("LOH_IsActive"))
                         ? "0" : Shared.Value("LOH_IsActive"));
            if (LOH_IsActive == 1)
            {
                ViewBag.ChildAge = STPFunctions.FetchInteger16List(1, 15);
            }
            else
            {
                ViewBag.ChildAge = STPFunctions.FetchInteger16List(1, 12);
            }
            ViewBag.Nationality = HotelCommonBL.FetchCountry();
            // Each sort enum name becomes an item whose value is the raw name and whose text is
            // the resource found under "Hotel.Result.Sort." plus that name. For example, a name
            // Price is looked up as "Hotel.Result.Sort.Price".
            sortstatus = names.Select(s => new SelectListItem
            {
                Text = Resources.GetResourceString("Hotel.Result.Sort." + s, true, "B2C"),
                Value = s,
            }).ToList();
            ViewBag.SortCoum = sortstatus;
            ViewBag.Country = CommonBL.FetchInsuranceCountry(CommonBL.GetLanguageId());
            ViewBag.Senior = STPFunctions.FetchIntegerList(0, 6);
            ViewBag.Adult2 = STPFunctions.FetchIntegerList(0, 6);
            ViewBag.Children2 = STPFunctions.FetchIntegerList(0, 6);
            ViewBag.StarRating = STPFunctions.Fetch_StarRating();
        }
        public ActionResult IndexExternalPage(string Page, Int32 LanguageId = 1)
        {
            // Any id other than 2, including 0 or negatives, is stored as 1.
            if (LanguageId != 2)
            {
                LanguageId = 1;
            }
            HttpContextHelper.Current.Session.SetString(En_Session.LanguageId.ToString(), LanguageId.ToString());

            // Both branches redirect to the same place. Only these case-sensitive page names are
            // kept in TempData for the next request.
            if (Page == "Register" || Page == "Login" || Page == "FlightAdvanceSearch" || Page == "booking")
            {
                TempData["OpenPage"] = Page;
                return RedirectToAction("", "", new { id = "Flight" });
            }
            return RedirectToAction("", "", new { id = "Flight" });
        }
        public ActionResult IndexM()
        {
            // Membership restriction is set to "0" in session before the redirect.
            HttpContextHelper.Current.Session.SetString(En_Session.MembershipRestriction.ToString(), "0");
            return RedirectToAction("", "", new { id = "Flight" });
        }
        public ActionResult Registration()
        {
            // Countries are listed in the current session language.
            ViewBag.CountryList = CommonBL.FetchCountry(CommonBL.GetLanguageId());
            return PartialView("Account/_Registration");
        }
    }
}
