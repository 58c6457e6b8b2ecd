/*
 * Prepares the hotel search page and the fragments it loads later. Index resets search-related
 * session state, builds a default request (residence and nationality countries and the adult count
 * from settings) and renders it. IndexWithObject and ModifySearch instead re-render the request
 * already saved under TMRQKey. AddRooms, AddRoomTypePrice and Hotels return partial markup for
 * rows and lists added while the form is being filled in; the isatm flag selects the LORRADEX view
 * variants.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.Hotel;
using ZendeFen.Classes;
using STPSessionHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using VALDEDOR;
using VALDEDOR.Hotel;
using MELTAFEN.Data;
using ZentaVik;
using TalviNex.TripBasket;
using static VALDEDOR.CommonBL;
using VALDEDOR.TripType;
using VALDEDOR.Users;
using Microsoft.Extensions.Primitives;


namespace ZendeFen.Areas.Hotel.Controllers
{
    public partial class HomeController : BaseController
    {
        public ActionResult Index()
        {
            #region Defaults

            // When the setting holds a two-letter code, it is replaced below by that country's
            // DOTW code. Any other length is used as it is.
            string DefaultCountry = ObbeMex.Shared.Value("Default_ResidanceCountry").ToString();
            string Default_NationalityCountry = ObbeMex.Shared.Value("Default_NationalityCountry").ToString();
            // An empty or missing setting falls back to "1". A non-numeric value makes
            // Convert.ToInt32 throw a FormatException.
            int DefaultAdult = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_DefaultAdultQtyForHotel")) ? "1" : ObbeMex.Shared.Value("B2B_DefaultAdultQtyForHotel"));
            // Only the value 1 turns on the resale list further down. An empty setting counts as
            // 0.
            int IsResale = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2C_ReSaleHotel")) ? "0" : ObbeMex.Shared.Value("B2C_ReSaleHotel").ToString());
            STPEntities Context = new STPEntities();
            var LanguageId = CommonBL.GetLanguageId();
            if (DefaultCountry.Length == 2)
            {
                // FirstOrDefault gives null when no Country row has this code, so the request then
                // carries a null residence code.
                DefaultCountry = Context.Country.Where(c => c.CountryCode == DefaultCountry).Select(x => x.DOTW_CountryCode).FirstOrDefault();

            }
            if (Default_NationalityCountry.Length == 2)
            {
                Default_NationalityCountry = Context.Country.Where(c => c.CountryCode == Default_NationalityCountry).Select(x => x.DOTW_CountryCode).FirstOrDefault();

            }
            #endregion

            #region Check Is Trip Basket
            // The basket is read before the session is cleared, so the flag still reflects the
            // state on entry. The flag then decides whether TripBasketKey survives the clean-up
            // and whether the saved request is reused.
            TripBasket tripBasket = SessionHelper.GetObjectFromJson<TripBasket>(En_Session.IsTripBasketKey.ToString());
            bool IsTripBasket = false;
            if (tripBasket != null && tripBasket.IsTripBasket)
            {
                IsTripBasket = true;
            }
            #endregion

            #region Session Clean

            // Clears earlier search and booking state so a new search starts from scratch.
            // TempData messages are reset so the form does not show old alerts.
            CommonBL.Clear_All_Sessions(false);
            CommonBL.ClearItieneraryByGroup();
            TempData["errormsg"] = null;
            TempData["successmsg"] = null;
            if (!IsTripBasket)
            {
                // In trip-basket mode the basket key is kept so the hotel can be added to the
                // existing basket.
                HttpContextHelper.Current.Session.Remove(En_Session.TripBasketKey.ToString());
            }
            HttpContextHelper.Current.Session.Remove(En_Session.HotelPriceResultResponse.ToString());
            HttpContextHelper.Current.Session.Remove(En_Session.HotelRS.ToString());
            HttpContextHelper.Current.Session.Remove(En_Session.RARRSKey.ToString());
            HttpContextHelper.Current.Session.Remove(En_Session.CompareLastSelectedFilter.ToString());
            HttpContextHelper.Current.Session.Remove(En_Session.HotelIDSessionKey.ToString());
            HttpContextHelper.Current.Session.Remove(En_Session.HotelSecondOption.ToString());
            // Marks step 1 (search) as the active tab for the booking flow.
            UpdateStep(En_Session.ActiveTab.ToString(), "1");
            #endregion
            this.FillDropdown();
            Hotel_Search_RQ tmRq = new Hotel_Search_RQ();
            tmRq.RoomDetail = new List<Room>();
            // One empty room is added so the form always renders at least one room row.
            tmRq.RoomDetail.Add(new Room());
            tmRq.CountryOfResidence_DOTWCode = DefaultCountry;
            tmRq.Nationality_DOTWCode = Default_NationalityCountry;
            if (DefaultAdult > 0)
            {
                // A setting of 0 or below leaves the Room's own default adult count in place.
                tmRq.RoomDetail.FirstOrDefault().NumberOfAdult = (short)DefaultAdult;
            }
            if (tripBasket != null && tripBasket.IsTripBasket)
            {
                if (SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.TMRQKey.ToString()) != null)
                {
                    // In trip-basket mode, the request saved in session replaces the defaults
                    // built above, country codes included.
                    tmRq = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.TMRQKey.ToString());
                }
            }
            // With no role in session, the cached menu is dropped so it is rebuilt for the current
            // user.
            if (HttpContextHelper.Current.Session.GetString(En_Session.UserRole.ToString()) == null)
                HttpContextHelper.Current.Session.Remove(En_Session.ManageMenuXML.ToString());

            // A missing CorporateId becomes 0. Unlike IndexWithObject, the lookup below runs even
            // for 0, and the else branch still fills the trip-type list.
            int CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) == null ? 0 : Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));
            Corporate objCorporate = CorporateBL.FetchById(CorporateId);
            if (objCorporate != null)
            {
                // Corporates that use approval only get the trip types tied to the approval
                // process, and the trip type becomes required on the form.
                if (objCorporate.IsApprovalProcess == true)
                {
                    ViewBag.TripType = TripTypeServiceRuleBL.FetchTripTypeListByCorporateOnlyApprovalProcess(CorporateId).Select(c => new SelectListItem { Value = c.TripTypeRuleId.ToString(), Text = c.TripType });
                    ViewBag.IsTripTypeRequired = true;

                }
                else
                {
                    ViewBag.TripType = TripTypeServiceRuleBL.FetchTripTypeListByCorporate(CorporateId).Select(c => new SelectListItem { Value = c.TripTypeRuleId.ToString(), Text = c.TripType });
                }
            }
            else
            {
                ViewBag.TripType = TripTypeServiceRuleBL.FetchTripTypeListByCorporate(CorporateId).Select(c => new SelectListItem { Value = c.TripTypeRuleId.ToString(), Text = c.TripType });

            }
            if (IsResale == 1)
            {
                // With resale enabled, the sellable hotels are added to the request so the view
                // can offer them.
                tmRq.Manual_HotelDeal = HotelCommonBL.GetAllSellHotel();
            }
            this.HttpContext.Session.SetString(En_Session.IsSkipSearch.ToString(), "false");
            SessionHelper.SetObjectAsJson(En_Session.TMRSKeyBETA.ToString(), "");

            // The modify-segment and modify-index keys are removed only when both the segment and
            // the option keys are present. The option key itself stays.
            if (this.HttpContext.Session.GetString(En_Session.ModifyHotelSegment.ToString()) != null)
                if (this.HttpContext.Session.GetString(En_Session.ModifyHotelOption.ToString()) != null)
                {
                    this.HttpContext.Session.Remove(En_Session.ModifyHotelSegment.ToString());
                    this.HttpContext.Session.Remove(En_Session.ModifyHotelIndex.ToString());
                }
            SessionHelper.SetObjectAsJson(En_Session.IsSkipSearch.ToString(), false);
            SessionHelper.SetObjectAsJson(En_Session.TMRSKeyBETA.ToString(), "");

            return RenderView("Search", "Index", tmRq);
        }
        public ActionResult IndexWithObject()
        {
            // Reuses the request saved by an earlier search. If there is none, control goes back
            // to Index, which builds a fresh default request.
            Hotel_Search_RQ tmRq = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.TMRQKey.ToString());
            if (tmRq != null)
            {
                #region Session Clean

                // Only the result-related keys are cleared here. The trip basket and the hotel id
                // are left untouched, unlike in Index.
                HttpContextHelper.Current.Session.Remove(En_Session.HotelPriceResultResponse.ToString());
                HttpContextHelper.Current.Session.Remove(En_Session.HotelRS.ToString());
                HttpContextHelper.Current.Session.Remove(En_Session.RARRSKey.ToString());
                HttpContextHelper.Current.Session.Remove(En_Session.CompareLastSelectedFilter.ToString());
                UpdateStep(En_Session.ActiveTab.ToString(), "1");
                #endregion
                this.FillDropdown();

                if (this.HttpContext.Session.GetString(En_Session.UserRole.ToString()) == null)
                    
                    HttpContextHelper.Current.Session.Remove(En_Session.ManageMenuXML.ToString());
                int CorporateId = HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()) == null ? 0 : Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.CorporateId.ToString()));

                // With no corporate in session, ViewBag.TripType is not set on this path at all.
                if (CorporateId > 0)
                {
                    Corporate objCorporate = CorporateBL.FetchById(CorporateId);
                    if (objCorporate != null)
                    {
                        if (objCorporate.IsApprovalProcess == true)
                        {
                            ViewBag.TripType = TripTypeServiceRuleBL.FetchTripTypeListByCorporateOnlyApprovalProcess(CorporateId).Select(c => new SelectListItem { Value = c.TripTypeRuleId.ToString(), Text = c.TripType });
                            ViewBag.IsTripTypeRequired = true;
                        }
                        else
                        {
                            ViewBag.TripType = TripTypeServiceRuleBL.FetchTripTypeListByCorporate(CorporateId).Select(c => new SelectListItem { Value = c.TripTypeRuleId.ToString(), Text = c.TripType });
                        }
                    }
                    else
                    {
                        ViewBag.TripType = TripTypeServiceRuleBL.FetchTripTypeListByCorporate(CorporateId).Select(c => new SelectListItem { Value = c.TripTypeRuleId.ToString(), Text = c.TripType });
                    }

                }
                return RenderView("Search", "Index", tmRq);
            }
            else
            {
                return RedirectToAction("Index", "Home");
            }
        }
        public ActionResult ModifySearch()
        {
            UpdateStep(En_Session.ActiveTab.ToString(), "1");
            this.FillDropdown();
            // There is no null check here, so the view receives null when TMRQKey has no saved
            // request.
            Hotel_Search_RQ tmRq = SessionHelper.GetObjectFromJson<Hotel_Search_RQ>(En_Session.TMRQKey.ToString());
            return RenderView("Search", "Index", tmRq);
        }

        /// <summary>
        /// Returns the markup for one more room row as a string, so client script can append it.
        /// RunNo is passed as the view model, which lets each row be numbered apart.
        /// </summary>
        public string AddRooms(int RunNo , bool isatm = false)
        {
            // The upper bound of the children drop-down comes from MISC_MaxChildrenAllow. When
            // that setting is empty, "4" is used, so the list is built from 0 to 4; adults from 1
            // to 4 the same way.
            short MaxRooms = Convert.ToInt16(string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_MaxChildrenAllow")) ? "4" : ObbeMex.Shared.Value("MISC_MaxChildrenAllow").ToString());
            short MaxAdult = Convert.ToInt16(string.IsNullOrEmpty(ObbeMex.Shared.Value("MISC_MaxAdultAllow")) ? "4" : ObbeMex.Shared.Value("MISC_MaxAdultAllow").ToString());
            ViewBag.Children = STPFunctions.FetchInteger16List(0, MaxRooms);
            ViewBag.Adult = STPFunctions.FetchInteger16List(1, MaxAdult);
            if (isatm)
                return RenderViewToString(RunNo, "Search/LORRADEX/_AddRoom");
            else
                return RenderViewToString(RunNo, "Search/_AddRoom");
        }
        public string AddRoomTypePrice(int RunNo, bool isForOffline = false)
        {

            // The view reads this flag to change the row layout for offline entry.
            ViewBag.isForOffline = isForOffline;
            return RenderViewToString(RunNo, "Search/LORRADEX/_AddRoomTypePrice");
        }
        public ActionResult Hotels(string HotelsData, bool isatm = false)
        {
            // The caller's hotel data goes to the partial view unchanged through ViewBag, so the
            // view can restore earlier entries.
            ViewBag.previousData = HotelsData;
            if (isatm)
                return PartialView("Search/LORRADEX/_Hotels");
            else
                return PartialView("Search/_Hotels");
        }

    }
}
