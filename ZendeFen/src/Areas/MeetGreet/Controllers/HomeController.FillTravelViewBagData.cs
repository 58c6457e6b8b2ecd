/*
 * Fills the ViewBag with a form's option lists (localized titles, dial codes, countries, genders)
 * and three payment-type flags, after recording session validation step 3.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using MELTAFEN.Models;
using TalviNex;
using ObbeMex;
using VALDEDOR;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using ZendeFen.Classes;
using ZendeFen.Models;
using Microsoft.AspNetCore.Mvc.Filters;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Session;

namespace ZendeFen.Areas.MeetGreet.Controllers
{
    public partial class HomeController : BaseController
    {
        private void FillTravelViewBagData()
        {
            List<SelectListItem> title = new List<SelectListItem>();
            List<string> titledata = new List<string>();
            // The step is written before any list is built, so it stays recorded even if a later
            // lookup throws.
            UpdateStep(En_Session.VALIDATIONSTEPNO.ToString(), "3");
            titledata = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
            // Each enum name serves as both the value and the resource key suffix; a name X is
            // shown as the text for Common.Title.X.
            title = titledata.Select(s => new SelectListItem { Text = Resources.GetResourceString("Common.Title." + s), Value = s }).ToList();

              // A missing or empty setting counts as 0; a non-numeric value makes Convert.ToInt32
              // throw.
              Int32 RemovechildinMrMs = Convert.ToInt32((string.IsNullOrEmpty(Shared.Value("Misc_RemoveDrfromTitle"))) ? "0" : Shared.Value("Misc_RemoveDrfromTitle").ToString());

            // DR is appended after the enum titles for every setting value except 1.
            if (!(RemovechildinMrMs == 1))
            title.Add(new SelectListItem { Text = Resources.GetResourceString("Common.Title." + "DR"), Value = "DR" });

            ViewBag.CountryISDList = GetCountryIsd_Code();
            ViewBag.Title = title;
            ViewBag.Country = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
            // Gender items show raw enum names, not localized text.
            ViewBag.Gender = Enum.GetNames(typeof(En_Gender)).ToList().Select(s => new SelectListItem { Text = s, Value = s }).ToList();

            ViewBag.OrderOnly_Hotel = CommonBL.IsLpoOrderOnlyAllow(En_PaymentType.Corporate);
            ViewBag.CorporateLPOHide = CommonBL.IsLpoOrderOnlyAllow(En_PaymentType.CorporateLPO);
            ViewBag.SubAgencyPrepaidHide = CommonBL.IsLpoOrderOnlyAllow(En_PaymentType.Subagency);
        }
    }
}
