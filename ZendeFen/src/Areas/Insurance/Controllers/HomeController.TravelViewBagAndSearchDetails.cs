using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using ObbeMex;
using TalviNex;
using TalviNex.Insurance;
using VALDEDOR;
using ZendeFen.Classes;

namespace ZendeFen.Areas.Insurance.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Fills the ViewBag entries the traveller and payment views read (titles, countries,
        /// genders, ISD codes, the LPO/prepaid flags) and records the booking as at validation
        /// step 3, as the other areas' traveller steps do.
        /// </summary>
        private void FillTravelViewBagData()
        {
            UpdateStep(En_Session.VALIDATIONSTEPNO.ToString(), "3");
            List<SelectListItem> title = Enum.GetNames(typeof(En_Title_Sabre_TBO)).Select(s => new SelectListItem { Text = Resources.GetResourceString("Common.Title." + s), Value = s }).ToList();
            // The doctor title is hidden only when Misc_RemoveDrfromTitle is exactly 1.
            int removeDr = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Misc_RemoveDrfromTitle")) ? "0" : Shared.Value("Misc_RemoveDrfromTitle"));
            if (removeDr != 1)
                title.Add(new SelectListItem { Text = Resources.GetResourceString("Common.Title.DR"), Value = "DR" });
            ViewBag.Title = title;
            ViewBag.CountryISDList = GetCountryIsd_Code();
            ViewBag.Country = CommonBL.FetchCountry(OBVATOStaticData.ST_Language_English_Id);
            ViewBag.Gender = Enum.GetNames(typeof(En_Gender)).Select(s => new SelectListItem { Text = s, Value = s }).ToList();
            ViewBag.OrderOnly_Hotel = CommonBL.IsLpoOrderOnlyAllow(En_PaymentType.Corporate);
            ViewBag.CorporateLPOHide = CommonBL.IsLpoOrderOnlyAllow(En_PaymentType.CorporateLPO);
            ViewBag.SubAgencyPrepaidHide = CommonBL.IsLpoOrderOnlyAllow(En_PaymentType.Subagency);
        }

        /// <summary>
        /// Stores the new insurance search in SearchDetails for reporting. InsertInsSearchDetails
        /// logs its own failure and leaves isHotelSearchRequestBalInserted at "false"; that is
        /// answered with the failure text, anything else with Success.
        /// </summary>
        private string SearchDetailsInsert(Ins_Search_RQ objIns_Search_RQ)
        {
            CommonSearchDetailsBL.InsertInsSearchDetails(objIns_Search_RQ);
            return HttpContext.Session.GetString(En_Session.isHotelSearchRequestBalInserted.ToString()) == "false"
                ? "The insurance search could not be saved." : En_Status.Success.ToString();
        }
    }
}
