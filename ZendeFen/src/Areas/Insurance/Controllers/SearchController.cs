/*
 * Handles an insurance search request. It settles the language from the query and the language
 * list, and may restore an application session from a token. It records mobile, language, currency
 * and origin settings in session and clears session data. It then turns the string query values
 * into an Ins_Search_RQ, loads dropdown lists into ViewBag and renders the shared Home Search view
 * with that request as its model.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using MELTAFEN.Models;
using VALDEDOR.Insurance;
using TalviNex;
using TalviNex.Insurance;
using ZendeFen.Classes;
using ZendeFen.Models;
using ZentaVik;
using ObbeMex;
using ZendeFen.Controllers;
using VALDEDOR;

namespace ZendeFen.Areas.Insurance.Controllers
{
    [Area("Insurance")]
    public class SearchController : BaseController
    {
        private readonly UserManager<CoreIdentityUser> userManager;
        private readonly IUserStore<CoreIdentityUser> userStore;
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly SignInManager<CoreIdentityUser> signInManager;
        /// <summary>
        /// The four identity services are used only in Index, to construct a HomeController when a
        /// token is passed.
        /// </summary>
        public SearchController(UserManager<CoreIdentityUser> userManager, IUserStore<CoreIdentityUser> userStore, IHttpContextAccessor httpContextAccessor, SignInManager<CoreIdentityUser> signInManager)
        {
            this.userManager = userManager;
            this.userStore = userStore;
            this.httpContextAccessor = httpContextAccessor;
            this.signInManager = signInManager;
        }

        /// <summary>
        /// Query values arrive as strings. A null passenger count becomes 0 and a null flag becomes
        /// false, but non-numeric or non-boolean text throws FormatException.
        /// </summary>
        public ActionResult Index(string ResidenceCountry, string DestinationCountry, string DepartureDate, string ReturnDate, string IsAnualTrip, string ADT, string CHD, string SEN, string Currency = "", int LanguageId = 1, int MobileAccess = 0, string CouponCode = "", string IsFamilyPolicy = "false", string TokenId="")
        {
            //Set Variable to track mobile access
            HttpContext.Session.SetString(En_Session.session_MobileAccess.ToString(), (MobileAccess == 1).ToString());

            var lst_Lang = InsSearchBL.FetchLanguage();
            if (lst_Lang != null && lst_Lang.Count > 0)
            {
                // An unknown LanguageId falls back to the first listed language, so 7 with
                // languages [1, 2] becomes 1. A null or empty list leaves the value as passed.
                var Langexist = lst_Lang.Where(x => x.LanguageId == LanguageId).Any();
                if(!Langexist)
                {
                    LanguageId = lst_Lang[0].LanguageId;
                }
            }

            // Only tokens longer than 32 characters restore a session. The HomeController is bound
            // to this request's HttpContext before SetApplicationSession runs.
            if (!string.IsNullOrEmpty(TokenId) && TokenId.Length > 32)
            {
                ZendeFen.Controllers.HomeController ontroller = new ZendeFen.Controllers.HomeController(userManager, userStore, httpContextAccessor, signInManager);
                ontroller.InitializeController(HttpContext);
                ontroller.SetApplicationSession(TokenId); 
            }

            if (MobileAccess == 1)
            {
                //Custom Override Language in Mobile 
                HttpContext.Session.SetString(En_Session.session_LanguageName.ToString(), LanguageId.ToString());
            }
            else
            {
                // On non-mobile access, a language already in session is kept, and the query
                // LanguageId only seeds it when none is set.
                if (HttpContext.Session.GetString(En_Session.session_LanguageName.ToString()) == null)
                {
                    HttpContext.Session.SetString(En_Session.session_LanguageName.ToString(), LanguageId.ToString());
                }
            }

            CommonBL.Clear_All_Sessions(false);//Fresh session to clear all new cache data


            TalviNex.Insurance.Ins_Search_RQ search_RQ = new TalviNex.Insurance.Ins_Search_RQ();
            search_RQ.RecidenceCountry = ResidenceCountry;
            search_RQ.Destination = DestinationCountry;
            // An empty date leaves the request field unset. A non-empty one is parsed with the
            // current culture and throws on unparseable text.
            if(!string.IsNullOrEmpty(DepartureDate))
            {
                search_RQ.DepartureDate = Convert.ToDateTime(DepartureDate);
            }
            if (!string.IsNullOrEmpty(ReturnDate))
            {
                search_RQ.ReturnDate = Convert.ToDateTime(ReturnDate);
            }
            search_RQ.IsAnualTrip = Convert.ToBoolean(IsAnualTrip);
            search_RQ.IsFamilyPolicy = Convert.ToBoolean(IsFamilyPolicy);
            search_RQ.NumberOfAdult = Convert.ToInt16(ADT);
            search_RQ.NumberOfChildren = Convert.ToInt16(CHD);
            search_RQ.NumberOfSenior = Convert.ToInt16(SEN);
            search_RQ.Insurance_CouponCode = CouponCode;

            FillDropDown();

            //Switch Currency
            if ((Currency ?? "").Length == 3)
            {
                CurrencyMasterBL.setCurrentCurrencyByPass(Currency);
            }

            //Toggle Datepicker for mobile
            HttpContext.Session.SetString(En_Session.SessionToggle_Datepicker.ToString(), "true");

            //Set Url Origin
            string _BaseUrl = this.Request.Scheme + Uri.SchemeDelimiter + this.Request.Host.ToString();
            if (Shared.Value<string>("MISC_OriginExternalUrl", "") != null)
            {
                HttpContext.Session.SetString(En_Session.SessionOriginExternalUrl.ToString(), Shared.Value<string>("MISC_OriginExternalUrl", ""));
            }
            // This applies the resolved LanguageId even when the session language was kept above.
            CommonBL.ChangeLanguage(LanguageId);

            return RenderView("../Home/Search", "Search", search_RQ);
        }


        public void FillDropDown()
        {
            // The country list is always fetched in English, whatever LanguageId is.
            ViewBag.Country = CommonBL.FetchInsuranceCountry(OBVATOStaticData.ST_Language_English_Id);
            // Each passenger dropdown is built from the same FetchIntegerList(0, 6) call.
            ViewBag.Senior = STPFunctions.FetchIntegerList(0, 6);
            ViewBag.Adult = STPFunctions.FetchIntegerList(0, 6);
            ViewBag.Children = STPFunctions.FetchIntegerList(0, 6); 
            ViewBag.TripCoverage = InsSearchBL.Fetch_AIGTripCoverage();
            ViewBag.AreaCover = InsSearchBL.Fetch_ISAAreacoverage();
        }

    }
}
