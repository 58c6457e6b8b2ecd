/*
 * Serves a visa search that arrives through query parameters. It settles the language, writes the
 * mobile, culture and external mediation flags to session, and builds a search request from the
 * parameters. Search_Setting resets session state to step 1 and fills the dropdowns, and the
 * Home/Search view is then rendered with the request.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using System;
using System.Reflection;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc.Rendering;
using SearchRS = TalviNex.Visa.Visa_Search_RS;
using SearchRQ = TalviNex.Visa.Visa_Search_RQ;
using CalendarRQ = TalviNex.Visa.VisaCalendarRQ;
using CalendarRS = TalviNex.Visa.VisaCalendarRS;
using ObbeMex;
using Microsoft.AspNetCore.Http;
using VALDEDOR;
using MELTAFEN.Models;
using ZendeFen.Classes;
using Microsoft.Extensions.Options;

namespace ZendeFen.Areas.Visa.Controllers
{
    [Area("Visa")]
    public class SearchController : BaseController
    {
        public ActionResult Index(
                string Destination,
                string VisaType,
                string ArrivalDate,
                string ADT,
                string CHD,
                string ResidenceCountry = "",
                string CountryOfNationality = "",
                int LanguageId = 1,
                int MobileAccess = 0,
                string CouponCode = "", string TokenId = "", string Currency = ""
            )
        {
            // Stored as "True" or "False" before the try, so the flag is set even if the rest
            // fails.
            this.HttpContext.Session.SetString(En_Session.Session_MobileAccess.ToString(), (MobileAccess == 1).ToString());

            try
            {
                List<MELTAFEN.Models.Language> List_Language = VALDEDOR.Visa.VisaServiceBL.FetchLanguage();
                if (List_Language != null && List_Language.Count > 0)
                {
                    // An unknown LanguageId falls back to the first language returned; a null or
                    // empty list leaves it as given.
                    bool IsLanguageAvailable = List_Language.Where(x => x.LanguageId == LanguageId).Any();
                    if (!IsLanguageAvailable)
                    {
                        LanguageId = List_Language[0].LanguageId;
                    }
                }
                // Mobile access always overwrites the session culture; other requests set it only
                // when none is stored yet, keeping an earlier choice.
                if (MobileAccess == 1)
                {
                    this.HttpContext.Session.SetString(En_Session.Culture.ToString(), LanguageId.ToString());
                }
                else if (this.HttpContext.Session.GetString(En_Session.Culture.ToString()) == null)
                {
                    this.HttpContext.Session.SetString(En_Session.Culture.ToString(), LanguageId.ToString());
                }
                var RequestModel = new SearchRQ();
                // An empty ArrivalDate leaves the request's default date. Convert.ToDateTime
                // parses with the current culture and throws on bad input, and the catch below
                // rewraps that exception.
                if (!string.IsNullOrEmpty(ArrivalDate))
                {
                    RequestModel.VisaDepartureDate = Convert.ToDateTime(ArrivalDate);
                }
                RequestModel.Destination = Destination;
                RequestModel.ResidenceCountry = ResidenceCountry;
                RequestModel.CountryOfNationality = CountryOfNationality;
                RequestModel.VisaType = VisaType;
                RequestModel.Visa_CouponCode = CouponCode;
                // Convert.ToInt16 and Convert.ToInt32 return 0 for a null string, so missing
                // counts become zero. VisaType is parsed as the numeric VisaTypeId, so non-numeric
                // input throws.
                RequestModel.NumberOfAdult = Convert.ToInt16(ADT);
                RequestModel.NumberOfChild = Convert.ToInt16(CHD);
                RequestModel.VisaTypeId = Convert.ToInt32(VisaType);
                Search_Setting();
                // A currency is applied only when it is exactly three characters, e.g. "USD"; null
                // counts as empty.
                if ((Currency ?? "").Length == 3)
                    CurrencyMasterBL.setCurrentCurrencyByPass(Currency);

                this.HttpContext.Session.SetString(En_Session.IsExternalMediation.ToString(), "true");
                string mediationURL = Shared.Value("MISC_OriginExternalUrl");
                this.HttpContext.Session.SetString(En_Session.OriginalExternalUrl.ToString(), mediationURL);

                CommonBL.ChangeLanguage(LanguageId);

                // The request model is passed to the Home/Search view through RenderView, not
                // through a redirect.
                return RenderView("../Home/Search", "Index", RequestModel);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is built by
                // ErrorHandling from the original.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Controller, MethodInfo.GetCurrentMethod(), ex, "Search Controller"));
            }
        }

        /// <summary>
        /// Clears the session through CommonBL, marks the step as "1" and fills the dropdown data,
        /// in that order.
        /// </summary>
        private void Search_Setting()
        {
            CommonBL.Clear_All_Sessions();
            UpdateStep(En_Session.Session_Step.ToString(), "1");

            FillDropdown();
        }

        public void FillDropdown()
        {
            // The adult and child selectors share the same list from FetchIntegerList(0, 6); the
            // country lists come from CommonBL for the current language and from VisaTypeMasterBL.
            ViewBag.Adult = ZentaVik.STPFunctions.FetchIntegerList(0, 6);
            ViewBag.Child = ZentaVik.STPFunctions.FetchIntegerList(0, 6); 
            ViewBag.Country = CommonBL.Fetch_Country(CommonBL.GetLanguageId());
            ViewBag.VisaCountry = VALDEDOR.Visa.VisaTypeMasterBL.FetchActiveVisaCountry();
        }


    }
}
