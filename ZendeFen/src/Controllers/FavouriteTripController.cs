/*
 * Lets a signed-in user list, rename and delete saved favourite trips, and rerun one as a new
 * search. SearchDetails loads the trip, clears session search state and hands off by booking type
 * to AddFlightToSearch or AddHotelToSearch. Each rebuilds the stored search from its SearchId.
 * Both return JSON whose Message tells the client where to go: a results page when the search ran,
 * or the search form when it could not. While a search runs, the trip id is kept in session under
 * TripId and removed right after.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using VALDEDOR;
using VALDEDOR.WebService;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using System;

namespace ZendeFen.Controllers
{
    public class FavouriteTripController : Controller
    {
        public ActionResult Index()
        {
            vw_Users objUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.ActiveUserDetail.ToString());
            // Without an active user in session, the visitor goes to the Flight area's default
            // page instead of the list.
            if (objUser != null)
            {
                return View("Index");
            }
            else
            {
                return RedirectToAction("", "", new { area = "Flight" });
            }
        }

        public JsonResult FetchGridData(GridSettings grid)
        {
            return FavouriteTripBL.FetchGridData(grid);
        }

        /// <summary>
        /// Returns the text "true" on success and the exception message otherwise, so callers must
        /// compare the string.
        /// </summary>
        public string DeleteFavourite(int TripId)
        {
            try
            {
                FavouriteTripBL.Delete(TripId);
                return "true";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
        }

        public ActionResult SearchDetails(int TripId)
        {
            try
            {
                CommonBL.Clear_All_Sessions(false);
                FavouriteTrip objFavouriteTrip = FavouriteTripBL.FetchById(TripId);
                if (objFavouriteTrip != null)
                {
                    // Only Flight and Hotel are handled. Any other booking type, or a missing
                    // trip, falls through to NotExist.
                    if (objFavouriteTrip.BookingType == "Flight")
                    {
                        return AddFlightToSearch(objFavouriteTrip);
                    }
                    else if (objFavouriteTrip.BookingType == "Hotel")
                    {
                        return AddHotelToSearch(objFavouriteTrip);
                    }
                }
                return Json(new { status = "NotExist", Message = "Detail is not Available" });
            }
            catch (Exception ex)
            {
                return Json(new { status = "failed", Message = ex.ToString() });
            }
        }

        public JsonResult AddFlightToSearch(FavouriteTrip objFavouriteTrip)
        {
            try
            {
                // Sessions are cleared here too because this public action can be reached
                // directly, not only through SearchDetails.
                CommonBL.Clear_All_Sessions(false);
                string returnMsg = "";
                AirSearch objAirSearch = new AirSearch();
                // A null SearchId becomes 0 before the stored search is loaded, and a null result
                // reports "Search Detail is not Exist".
                objAirSearch = CommonSearchDetailsBL.FillAirSearchFromsearchDetails(objFavouriteTrip.SearchId ?? 0);
                if (objAirSearch != null)
                {
                    // CheckForMinMax returns null when the search passes and otherwise returns the
                    // reason it fails. CheckSearchRules runs only after a pass and must return
                    // "Success" for the search to run.
                    string msg = AirSearchBL.CheckForMinMax(objAirSearch);
                    if (msg == null)
                    {
                        msg = VALDEDOR.Air.AirportBL.CheckSearchRules(objAirSearch, objAirSearch.FlightType);
                        if (msg == "Success")
                        {
                            ////Invalidate old session data
                            HttpContext.Session.Remove(En_Session.AirAvailabilityResult.ToString());
                            HttpContext.Session.Remove(En_Session.AirFareGroupRetain.ToString());

                            Areas.Flight.Controllers.HomeController objC = new Areas.Flight.Controllers.HomeController();
                            vw_Users objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.ActiveUserDetail.ToString());
                            if (objUser != null)
                            {
                                bool isAdSt = true;
                                if (isAdSt)
                                {
                                    string checkmsg = CommonFilterRuleBL.GetPolicyRuleMsg(objUser.UserId, objAirSearch.SearchId, "Flight");
                                }
                            }
                            // TripId is set only around SearchAirFare and removed straight after
                            // it returns.
                            HttpContextHelper.Current.Session.SetString("TripId", objFavouriteTrip.TripId.ToString());

                            AirSearchBL.SearchAirFare(objAirSearch);
                            this.HttpContext.Session.Remove("TripId"); ;
                            return Json(new { status = "Success", Message = "FlightResult", ReturnMsg = returnMsg });
                        }
                    }
                    if (msg != "Success")
                    {
                        // Pads FareLocations to 12 entries for the search form. With 2 locations,
                        // i runs from 2 to 11 and adds 10; with 12 or more, nothing is added.
                        for (int i = objAirSearch.FareLocations.Count; i <= 11; i++)// To fill Default 12 Airport
                        {
                            objAirSearch.FareLocations.Add(new FareLocation());
                        }

                        // A copy of the search goes to session so the form opens prefilled. Status
                        // is still Success, and Message FlightSearch tells the client to show the
                        // form instead of results.
                        SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), new AirSearch(objAirSearch));

                        return Json(new { status = "Success", Message = "FlightSearch", ReturnMsg = returnMsg });
                    }
                }
                else
                {
                    returnMsg = "Search Detail is not Exist";
                }
                return Json(new { status = "failed", Message = returnMsg });
            }
            catch (Exception ex)
            {
                return Json(new { status = "failed", Message = ex.ToString() });
            }
        }

        public JsonResult AddHotelToSearch(FavouriteTrip objFavouriteTrip)
        {
            try
            {
                CommonBL.Clear_All_Sessions(false);
                string returnMsg = "";
                AirSearch objAirSearch = new AirSearch();
                TalviNex.Hotel.Hotel_Search_RQ objHSRQ = new TalviNex.Hotel.Hotel_Search_RQ();
                // A null SearchId becomes 0 here as well, and a null request leads to the failed
                // response below.
                objHSRQ = CommonSearchDetailsBL.FillHotelSearchFromsearchDetails(objFavouriteTrip.SearchId ?? 0);
                if (objHSRQ != null)
                {
                    HttpContext.Session.Remove(En_Session.AirFareGroupRetain.ToString());
                    vw_Users objUser = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.ActiveUserDetail.ToString());
                    if (objUser != null)
                    {

                        bool isAdSt = true;
                        if (isAdSt)
                        { String checkmsg = CommonFilterRuleBL.GetPolicyRuleMsg(objUser.UserId, objHSRQ.SearchId, "Hotel"); }
                    }

                    Areas.Hotel.Controllers.HomeController objC = new Areas.Hotel.Controllers.HomeController();
                    // The hotel controller is created by hand, so it is given this request's
                    // HttpContext before SearchHotels runs.
                    objC.InitializeController(this.HttpContext);
                    HttpContextHelper.Current.Session.SetString("TripId", objFavouriteTrip.TripId.ToString());

                    returnMsg = objC.SearchHotels(objHSRQ);
                    this.HttpContext.Session.Remove("TripId"); ;
                    // SearchHotels returns "Success" when results are ready. Any other text is
                    // passed back as ReturnMsg with Message HotelSearch so the client shows the
                    // form.
                    if (returnMsg == "Success")
                    {
                        return Json(new { status = "Success", Message = "HotelResult", ReturnMsg = returnMsg });
                    }
                    else
                    {
                        return Json(new { status = "Success", Message = "HotelSearch", ReturnMsg = returnMsg });
                    }
                }
                else
                {
                    returnMsg = "Search Detail is not Exist";
                }
                return Json(new { status = "failed", Message = returnMsg });
            }
            catch (Exception ex)
            {
                return Json(new { status = "failed", Message = ex.ToString() });
            }
        }

        public ActionResult AddTripName(int TripId, string TripName)
        {
            try
            {
                // A TripId of zero or less throws into the catch and returns failed. A positive id
                // for a trip that no longer exists still returns Success and changes nothing.
                if (TripId > 0)
                {
                    FavouriteTrip objFavouriteTrip = FavouriteTripBL.FetchById(TripId);
                    if (objFavouriteTrip != null)
                    {
                        objFavouriteTrip.TripName = TripName;
                        FavouriteTripBL.Update(objFavouriteTrip);
                    }
                    return Json(new { status = "Success" });
                }
                else
                {
                    throw new Exception("Trip Detail is not present");
                }
            }
            catch (Exception e1)
            {
                return Json(new { status = "failed", Message = e1.ToString() });
            }
        }
    }
}
