/*
 * Fills the ViewBag with option lists for a travel search form: night, room, adult, child and
 * senior counts, ratings, child ages, nationalities, localized sort columns and insurance
 * countries. The adult and child caps and the child-age range come from shared configuration
 * values. The method only sets ViewBag entries, so it must run before any view that reads them is
 * rendered.
 */
using VALDEDOR;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Linq;
using System.Collections.Generic;
using ZentaVik;
using VALDEDOR.Hotel;
using System;
using ZendeFen.Classes; 
using TalviNex;
using MELTAFEN.Models;

namespace ZendeFen.Areas.Cms.Controllers
{
    [Area("Cms")]
    public class TravelController : BaseController
    {
        public static string ActiveServices = "";
        public void FillDropdown()
        {
            List<SelectListItem> Sortitems = new List<SelectListItem>();
            List<string> sortList = new List<string>();
            sortList = Enum.GetNames(typeof(TalviNex.En_HotelSortOrderColumn)).ToList();
            ViewBag.Night = STPFunctions.FetchIntegerList(1, 9);
            // An empty setting falls back to "4"; a non-numeric value makes Convert.ToInt16 throw
            // FormatException.
            Int16 count = Convert.ToInt16(string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_MaxChildrenAllow")) ? "4" : ObbeMex.Shared.Value("MISC_MaxChildrenAllow").ToString());
            Int16 adultCount = Convert.ToInt16(string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_MaxAdultAllow")) ? "4" : ObbeMex.Shared.Value("MISC_MaxAdultAllow").ToString());
            ViewBag.Children1 = STPFunctions.FetchInteger16List(Convert.ToInt16(0), count);//Dropdown values for number of children
            ViewBag.Adult1 = STPFunctions.FetchInteger16List(Convert.ToInt16(1), adultCount);//Dropdown values for number of Adult
            ViewBag.Rating = STPFunctions.FetchIntegerList(1, 5);
            ViewBag.Rooms = STPFunctions.FetchIntegerList(1, 4);
            // Only the value 1 selects the wider child-age range; an empty setting becomes "0" and
            // uses the narrower one.
            Int32 config = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("LOH_IsActive")) ? "0" : ObbeMex.Shared.Value("LOH_IsActive"));
            if (config == 1)
            {
                ViewBag.ChildAge = STPFunctions.FetchInteger16List(Convert.ToInt16(1), Convert.ToInt16(15));
            }
            else
            {
                ViewBag.ChildAge = STPFunctions.FetchInteger16List(Convert.ToInt16(1), Convert.ToInt16(12));
            }
            ViewBag.Nationality = HotelCommonBL.FetchCountry();
            // Each enum name is looked up as a resource key, e.g. "Hotel.Result.Sort." plus the
            // name, for the text, while the option value keeps the raw enum name.
            Sortitems = sortList.Select(s => new SelectListItem { Text = Resources.GetResourceString("Hotel.Result.Sort." + s, true, "B2C"), Value = s }).ToList();
            ViewBag.SortCoum = Sortitems;
            ViewBag.Country = CommonBL.FetchInsuranceCountry(CommonBL.GetLanguageId());
            // These three lists start at 0, unlike Adult1, which starts at 1.
            ViewBag.Senior = STPFunctions.FetchIntegerList(0, 6);
            ViewBag.Adult2 = STPFunctions.FetchIntegerList(0, 6);
            ViewBag.Children2 = STPFunctions.FetchIntegerList(0, 6);
        }
    }
}
