/*
 * Prices flights that the user picks from availability, merges the picks into one confirmed fare,
 * and finishes the booking step, all through values kept in the session. AddPricing reads the
 * flight list, sets booking classes, prices the picks and appends the priced results to
 * AvailResult. AiravailabilityConfirmPrice reads AvailResult, merges the chosen results with
 * UpdatePriceInfo and stores one fare as ConfirmResult. BookTrip reads ConfirmResult, so it needs
 * AiravailabilityConfirmPrice to have run first, which in turn needs AddPricing. FetchPrefixTitle
 * and MobileReviewCondition build the title list and terms view for the review page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VALDEDOR;
using VALDEDOR.Air;
using MELTAFEN;
using MELTAFEN.Models;
using TalviNex;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using VALDEDOR.WebService;
using TalviNex.SabreWebservices;
using ObbeMex.Air;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Mvc.Rendering;
namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController :  ZendeFen.Classes.BaseController
    {
        #region Air Availability

        /// <summary>
        /// lstSegmentId holds comma-separated picks, each made of '@'-joined segments written as
        /// resultId_flightIndex_RPH. For example "RBD_5_0_2@5_1_3,7_0_1" loses every "RBD_" and
        /// gives two picks: result 5 with detail 0 on RPH "2" and detail 1 on RPH "3", then result
        /// 7 with detail 0 on RPH "1". The reply's indexlist carries one pricing value per pick, in
        /// the same order.
        /// </summary>
        public JsonResult AddPricing(string lstSegmentId, string ServiceType, string SearchFor, Int32 Adult = 0, Int32 Child = 0, Int32 Infant = 0)
        {
            try
            {
                Int32 Pax = Adult + Child + Infant;
                // Encodes the passenger mix the way AiravailabilityConfirmPrice parses it back.
                // Adult 2, Child 1 and Infant 0 give "2A1C", and zero counts leave out their
                // letter.
                string paxDetail = (Adult > 0 ? Adult.ToString() + "A" : string.Empty) + (Child > 0 ? Child.ToString() + "C" : string.Empty) + (Infant > 0 ? Infant.ToString() + "I" : string.Empty);
                string Airavail_PricingType = Resources.GetResourceString(("Flight.Pricing." + ServiceType));
                AirResult objAirResult = new AirResult();
                string[] lstarrSegmentId = lstSegmentId.Replace("RBD_", "").Split(',').ToArray();
                // The search results the ids point into. Every pick is looked up here, not in
                // AvailResult.
                List<AirResult> lsResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.ObjectList_Flights.ToString());
                var lstAvailResult = new List<AirResult>();
                // AvailResult builds up across calls, so it starts empty on the first call and
                // keeps earlier priced results after that.
                if (SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AvailResult.ToString()) != null)
                {
                    lstAvailResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AvailResult.ToString());
                }
                AirResult newResult = null;
                AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                int i = 0;
                bool IsFirstIndex = true;
                foreach (var ResultSelected in lstarrSegmentId)
                {
                    // The result id comes before the first underscore of the whole pick, so every
                    // segment in one pick belongs to the same result.
                    int ResultIndex = Convert.ToInt32(ResultSelected.Split('_')[0]);
                    // If no result has this id, objAirResult is null, the next step throws, and
                    // the catch returns data false.
                    objAirResult = lsResult.FirstOrDefault(x => x.AirResultId == ResultIndex);
                    #region RBD Changes of same Origin and Destination

                    foreach (var seg in ResultSelected.Split('@'))
                    {
                        string[] _seg = seg.Split('_');
                        // Finds the booking class whose RPH matches the pick and copies its code
                        // onto that flight detail. Only the first leg, AirResultFromTo[0], is
                        // changed here.
                        string availResBookdescode = objAirResult.AirResultFromTo[0].FlightDetails[Convert.ToInt32(_seg[1])].BookingClassAvails.FirstOrDefault(x => x.RPH == _seg[2]).ResBookDesigCode;
                        objAirResult.AirResultFromTo[0].FlightDetails[Convert.ToInt32(_seg[1])].ResBookDesigCode = availResBookdescode;
                        objAirResult.AirResultFromTo[0].FlightDetails[Convert.ToInt32(_seg[1])].FlightClassCode = availResBookdescode;
                        objAirResult.AirResultFromTo[0].FlightDetails[Convert.ToInt32(_seg[1])].FlightClass = SabreUtility.GetFareClass_String(availResBookdescode);
                    }
                    // The first pick is copied into newResult. Later picks add their legs to it,
                    // which gives one combined itinerary to price.
                    if (newResult == null)
                    {
                        newResult = new AirResult(objAirResult);
                    }
                    else
                    {
                        newResult.AirResultFromTo.AddRange(objAirResult.AirResultFromTo);
                    }
                    // Overwrites the pick string with the value CallSSPricing returns, so the
                    // array returned in indexlist holds these values, not the ids. IsFirstIndex is
                    // true only for the first pick.
                    lstarrSegmentId[i++] = AirSearchBL.CallSSPricing(objAirResult, ResultSelected, objAirSearch, (Pax - Infant), 0, IsFirstIndex, SearchFor, "AddPricing");
                    IsFirstIndex = false;
                    #endregion
                }
                // Clears the last-result flag on everything already stored. BookTrip checks this
                // flag.
                lstAvailResult.Where(s => s.Airavail_IsLastResult).ToList().ForEach(s => s.Airavail_IsLastResult = false);
                // WP and WPNC price the combined itinerary as one result, and WPNC also reads the
                // itinerary back. WPNI instead adds the bargain finder's list and ignores a null
                // list. Any other service type adds nothing.
                if (ServiceType == "WP" || ServiceType == "WPNC")
                {
                    newResult = AirSearchBL.CallAirPrice(newResult, null, ServiceType, Adult, Child, Infant);
                    if (ServiceType == "WPNC")
                    {
                        newResult = AirSearchBL.CallReadTravelItinerary_RBD(newResult);
                    }
                    lstAvailResult.Add(newResult);
                }
                if (ServiceType == "WPNI")
                {
                    List<AirResult> lstbargainresult = AirSearchBL.CallBargainFinderPlus(Adult, Child, Infant);
                    if (lstbargainresult != null) lstAvailResult.AddRange(lstbargainresult);
                }

                #region AirServiceFee
                // Results with no pricing type yet are the unstamped ones. Once earlier calls have
                // stamped their results, these are the ones added in this call.
                AirServiceRuleBL.AirAvailabilityServiceFee(lstAvailResult.Where(p => p.Airavail_PricingType == null).ToList());
                #endregion

                #region New Logic
                // The list is saved before ApplyServiceFee runs and saved again at the end, so the
                // session holds it in both states.
                SessionHelper.SetObjectAsJson(En_Session.AvailResult.ToString(), lstAvailResult);
                AirServiceRuleBL.ApplyServiceFee(lstAvailResult.Where(p => p.Airavail_PricingType == null).ToList());

                SessionAllocateWS.UpdateSessionState(false);

                // New ids carry on from the current maximum. If the max AirResultId is 12 and the
                // max AiravailSegmentId is 3, two new results get ids 13 and 14 and share segment
                // id 4. Max throws on an empty list, which ends in the catch.
                int NewAirResultid = lstAvailResult.Max(s => s.AirResultId);
                int NoofResultIndex = lstAvailResult.Max(s => s.AiravailSegmentId);
                NoofResultIndex += 1;
                // Stamping the pricing type here keeps these results out of the null-type filters
                // on later calls, so fees are not applied to them again.
                lstAvailResult.Where(p => p.Airavail_PricingType == null).ToList().ForEach(s =>
                {
                    s.Airavail_PricingType = Airavail_PricingType;
                    s.Airavail_PaxDetail = paxDetail;
                    s.AirResultId = ++NewAirResultid;
                    s.AiravailSegmentId = NoofResultIndex;
                });
                #endregion

                AirSearchBL.SetNamesToAirResult(lstAvailResult);
                SessionHelper.SetObjectAsJson(En_Session.AvailResult.ToString(), lstAvailResult);
                return Json(new { data = true, indexlist = string.Join(",", lstarrSegmentId) });
            }
            catch (Exception ex)
            {
                var message = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithLog, MethodInfo.GetCurrentMethod(), ex, ""));
                return Json(new { data = false, message = message });
            }
        }

        #endregion Air Availability

        #region Air Availability Confirm

        /// <summary>
        /// AirIds is a comma list of AirResultId values from AvailResult. Code is passed on as the
        /// search type to CallSSPricing. With no user profile in session, nothing is priced or
        /// stored, yet the reply is still data true.
        /// </summary>
        public JsonResult AiravailabilityConfirmPrice(string AirIds, string Code)
        {
            List<AirResult> Result = new List<AirResult>();
            List<AirResult> AvailResult = SessionHelper.GetObjectFromJson<List<AirResult>>(En_Session.AvailResult.ToString());
            for (int i = 0; i < AvailResult.Count; i++)
            {
                // Works on copies, so AvailResult in the session is unchanged by the merging
                // below.
                Result.Add(new AirResult(AvailResult[i]));
            }
            try
            {
                if (SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserProfile.ToString()) != null)
                {
                    AirResult objAirResult = new AirResult();
                    AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                    List<string> lstIds = AirIds.Split(',').ToList();
                    Result = Result.Where(c => lstIds.Contains(c.AirResultId.ToString())).ToList();
                    // Every chosen result must have been priced for the same passenger mix.
                    // Otherwise the resource message is thrown and returned with data false.
                    int PaxTypes = Result.Select(s => s.Airavail_PaxDetail).Distinct().Count();
                    if (PaxTypes > 1) throw new Exception(Resources.GetResourceString("Flights.Airavailability.Samepaxmessage"));
                    bool IsFirstIndex = true;
                    int Adults = 0, Childs = 0, Infants = 0;
                    string pax = Result[0].Airavail_PaxDetail;
                    // Reverses the paxDetail encoding. "2A1C" sets Adults 2 and leaves "1C", which
                    // sets Childs 1 and leaves "", so Infants stays 0. Each count is also written
                    // into the matching PaxType slot of the search. A letter at position 0 is not
                    // read, because IndexOf must be above zero.
                    if (pax.IndexOf('A') > 0)
                    {
                        Adults = Convert.ToInt16(pax.Split('A')[0]);
                        objAirSearch.PaxType[0].Qty = Adults;
                        pax = pax.Split('A')[1];
                    }
                    if (pax.IndexOf('C') > 0)
                    {
                        Childs = Convert.ToInt16(pax.Split('C')[0]);
                        objAirSearch.PaxType[1].Qty = Childs;
                        pax = pax.Split('C')[1];
                    }
                    if (pax.IndexOf('I') > 0)
                    {
                        Infants = Convert.ToInt16(pax.Split('I')[0]);
                        objAirSearch.PaxType[2].Qty = Infants;
                        pax = pax.Split('I')[1];
                    }
                    int Pax = (Adults + Childs + Infants);
                    int j = 0;
                    int k = 0;
                    // The first result is copied as the base. Each later one is folded in by
                    // UpdatePriceInfo, which adds its legs and prices.
                    foreach (var _res in Result) // Per Result to Update PriceInfo
                    {
                        if (j == 0)
                        {
                            objAirResult = new AirResult(_res);
                        }
                        else
                        {
                            objAirResult = UpdatePriceInfo(objAirResult, _res);
                        }
                        k = 0;
                        foreach (var obj in _res.AirResultFromTo) // AirResultFromTo is Segment Details //For Each segments in a Result
                        {
                            // Sell pricing is called once per leg of each result, with k as the
                            // leg index and no pick string. Only the very first call across all
                            // results gets IsFirstIndex true.
                            AirSearchBL.CallSSPricing(_res, "", objAirSearch, (Pax - Infants), k, IsFirstIndex, Code, "AirConfirm");
                            k++;
                            IsFirstIndex = false;
                        }
                        j++;
                    }
                    string RoundingDigit = Shared.Value("Currency_DecimalDigit_Format").ToString();
                    if (String.IsNullOrEmpty(RoundingDigit))
                    {
                        // With no configured format, the average price is rounded to two decimals.
                        RoundingDigit = "0.00";
                    }
                    // The average is formatted and parsed back to round it. NetPrice 301 with Pax
                    // 2 gives 150.5, then "150.50", then 150.50. A pax detail with no counts gives
                    // Pax 0, and the division throws.
                    objAirResult.AvgPrice = Convert.ToDecimal(Convert.ToDecimal(objAirResult.NetPrice / Pax).ToString(RoundingDigit));
                    // Result is passed by ref, so the itinerary read can replace the list that the
                    // pricing below walks.
                    objAirResult = AirSearchBL.CallReadTravelItinerary_Confirm(objAirResult, ref Result);
                    #region new logic
                    int NoOfSegmets = 0; int _i = 0;
                    // With several results, AirPrice is called once per result, with k 0, _i as
                    // the result position and NoOfSegmets as the last index. With one result, it
                    // is called once per leg, with k as the leg index and both counters 0.
                    if (Result.Count > 1)
                    {
                        NoOfSegmets = Result.Count - 1;
                        foreach (var _res in Result)
                        {
                            k = 0;
                            var newresult = AirSearchBL.CallAirPrice(objAirResult, _res, "AirConfirm", Adults, Childs, Infants, k, true, NoOfSegmets, _i);
                            _i++;
                            k++;
                        }
                    }
                    else if (Result.Count == 1)
                    {
                        NoOfSegmets = Result.Count - 1;
                        _i = 0;
                        foreach (var _res in Result)
                        {
                            k = 0;
                            foreach (var obj in _res.AirResultFromTo)
                            {
                                var newresult = AirSearchBL.CallAirPrice(objAirResult, _res, "AirConfirm", Adults, Childs, Infants, k, true, NoOfSegmets, _i);
                                k++;
                            }
                            _i++;
                        }
                    }
                    #endregion
                    #region new Logic
                    List<AirResult> _lstConfirmResult = new List<AirResult>();
                    _lstConfirmResult.Add(objAirResult);
                    // ApplyServiceFee takes a list, so the merged fare is wrapped in a one-item
                    // list and item 0 is taken back.
                    objAirResult = AirServiceRuleBL.ApplyServiceFee(_lstConfirmResult)[0];
                    SessionHelper.SetObjectAsJson(En_Session.ConfirmResult.ToString(), objAirResult);
                    // The search is saved again because the pax quantities above were changed on
                    // it.
                    SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), objAirSearch);
                    #endregion
                }
                return Json(new { data = true });
            }
            catch (Exception ex)
            {
                // Only a single selected result is flagged, and the flag is set on the working
                // copy.
                if (Result.Count == 1)
                {
                    Result[0].IsFailed = true;
                }
                return Json(new { data = false, message = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithLog, MethodInfo.GetCurrentMethod(), ex, "")) });
            }
        }

        /// <summary>
        /// Merges addAirResult into objAirResult in place and returns the same object. Per
        /// passenger type, EquivPrice, TotalPrice and TaxFee are summed, so ADT 100 plus ADT 80
        /// gives ADT 180. Passenger types found only in addAirResult are not added, while the
        /// overall totals still include them.
        /// </summary>
        public AirResult UpdatePriceInfo(AirResult objAirResult, AirResult addAirResult)
        {
            objAirResult.AirResultFromTo.AddRange(addAirResult.AirResultFromTo);

            for (int i = 0; i < objAirResult.PriceInfo.Length; i++)
            {
                foreach (var j in addAirResult.PriceInfo.Where(s => s.PaxType == objAirResult.PriceInfo[i].PaxType).ToList())
                {
                    objAirResult.PriceInfo[i].EquivPrice += j.EquivPrice;
                    objAirResult.PriceInfo[i].TotalPrice += j.TotalPrice;
                    objAirResult.PriceInfo[i].TaxFee += j.TaxFee;
                }
            }

            objAirResult.NetPrice += addAirResult.NetPrice;
            objAirResult.TaxFee += addAirResult.TaxFee;
            objAirResult.EquivPrice += addAirResult.EquivPrice;
            objAirResult.TotalPrice += addAirResult.TotalPrice;

            return objAirResult;
        }

        #endregion Air Availability Confirm

        #region Booking

        /// <summary>
        /// Returns "Success", "Error" or the error message text from the catch, so callers compare
        /// against the string. The stored booking result is removed first, so an earlier attempt
        /// can't be read after this one.
        /// </summary>
        public string BookTrip()
        {
            try
            {
                this.HttpContext.Session.Remove(En_Session.BookingResult.ToString());
                AirResult FinalResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.ConfirmResult.ToString());
                // These suppliers, and any result flagged as the last availability result, return
                // Success without booking here.
                if (FinalResult.Supplier == En_Provider.ASG.ToString() || FinalResult.Supplier == En_Provider.KaizoF9.ToString()
                    || FinalResult.Supplier == En_Provider.Amadeus_Agency.ToString() || FinalResult.Supplier == En_Provider.Amadeus_Corp.ToString()
                    || FinalResult.Supplier == En_Provider.Amadeus_MP.ToString() || FinalResult.Supplier == En_Provider.MystiFly.ToString()
                    || FinalResult.Supplier == En_Provider.Sabre_INT.ToString() || FinalResult.Supplier == En_Provider.TravelFusion.ToString()
                    || FinalResult.Supplier == En_Provider.BA.ToString() || FinalResult.Supplier == En_Provider.G9.ToString()
                    || FinalResult.Supplier == En_Provider.WY.ToString() || FinalResult.Airavail_IsLastResult
                    || FinalResult.Supplier == En_Provider.XY.ToString() || FinalResult.Supplier == En_Provider.V7.ToString()
                    || FinalResult.Supplier == En_Provider.P200.ToString() || FinalResult.Supplier == En_Provider.PD.ToString()
                    || FinalResult.Supplier == En_Provider.PD2.ToString() || FinalResult.Supplier == En_Provider.AS.ToString()
                    || FinalResult.Supplier == En_Provider.Sand.ToString() || FinalResult.Supplier == En_Provider.KT.ToString()
                    || FinalResult.Supplier == En_Provider.TAIndigo.ToString() || FinalResult.Supplier == En_Provider.Vistara.ToString()
                    || FinalResult.Supplier == En_Provider.Amadeus_Agency.ToString() || FinalResult.Supplier == En_Provider.KN.ToString()
                    || FinalResult.Supplier == En_Provider.JQ.ToString() || FinalResult.Supplier == En_Provider.FlyDubai.ToString()
                    || FinalResult.Supplier == En_Provider.IX.ToString() || FinalResult.Supplier == En_Provider.HY.ToString()
                    || FinalResult.Supplier == En_Provider.ER.ToString() || FinalResult.Supplier == En_Provider.WO.ToString()
                    || FinalResult.Supplier == En_Provider.CZ.ToString() || FinalResult.Supplier == En_Provider.FKidding.ToString()
                    || FinalResult.Supplier == En_Provider.GDS.ToString() || FinalResult.Supplier == En_Provider.UBA.ToString()
                    || FinalResult.Supplier == En_Provider.IndigoV2.ToString() || FinalResult.Supplier == En_Provider.AirArabiaV2.ToString()
                    || FinalResult.Supplier == En_Provider.Sabre.ToString() || FinalResult.Supplier == En_Provider.RTAPI.ToString()
                    || FinalResult.Supplier == En_Provider.TBO.ToString() || FinalResult.Supplier == En_Provider.OZ.ToString()
                    || FinalResult.Supplier == En_Provider.JQapi.ToString() || FinalResult.Supplier == En_Provider.MystiflyV2.ToString()
                    || FinalResult.Supplier == En_Provider.ERApi.ToString() || FinalResult.Supplier == En_Provider.TravelPort.ToString()
                    || FinalResult.Supplier == En_Provider.TAApi.ToString() || FinalResult.Supplier == En_Provider.P200_Api.ToString()
                    || FinalResult.Supplier == En_Provider.GoAir.ToString() || FinalResult.Supplier == En_Provider.SEAir.ToString()
                    || FinalResult.Supplier == En_Provider.IndigoSEAE.ToString() || FinalResult.Supplier == En_Provider.SpiceJetSEAE.ToString()
                    || FinalResult.Supplier == En_Provider.FlyDubaiSEAE.ToString() || FinalResult.Supplier == En_Provider.TBOAir.ToString()
                    || FinalResult.Supplier == En_Provider.FreeXplore.ToString() || FinalResult.Supplier == En_Provider.MystiflyV3.ToString()
                    || FinalResult.Supplier == En_Provider.GoAirV2.ToString() || FinalResult.Supplier == En_Provider.TestFlight.ToString()
                    || FinalResult.Supplier == En_Provider.SalamAir.ToString() || FinalResult.Supplier == En_Provider.SalamAirV2.ToString()
                    || FinalResult.Supplier == En_Provider.FlyGangwaySEAE.ToString() || FinalResult.Supplier == En_Provider.IndigoE2EAPI.ToString()
                    || FinalResult.Supplier == En_Provider.JazeeraE2EAPI.ToString() || FinalResult.Supplier == En_Provider.E2EAPI.ToString()
                    || FinalResult.Supplier == En_Provider.SalamAirSEAE.ToString() || FinalResult.Supplier == En_Provider.FlyNASSR.ToString()
                    || FinalResult.Supplier == En_Provider.Skyrave.ToString() || FinalResult.Supplier == En_Provider.OneAPI.ToString()
                    || FinalResult.Supplier == En_Provider.Jazeera.ToString() || FinalResult.Supplier == En_Provider.Jazeera2.ToString()
                    || FinalResult.Supplier == En_Provider.JazeeraE2E.ToString() || FinalResult.Supplier == En_Provider.SalamAirE2E.ToString()
                    || FinalResult.Supplier == En_Provider.IndigoE2E.ToString() || FinalResult.Supplier == En_Provider.DigiYatra.ToString()
                    || FinalResult.Supplier == En_Provider.AirArabia.ToString() || FinalResult.Supplier == En_Provider.AirIndiaExpress.ToString()
                    || FinalResult.Supplier == En_Provider.IndigoSEAE.ToString() || FinalResult.Supplier == En_Provider.Spicejet.ToString()
                    || FinalResult.Supplier == En_Provider.IndigoV2.ToString() || FinalResult.Supplier == En_Provider.AkasaAir.ToString()
                    || FinalResult.Supplier == En_Provider.JazeeraE2EAPI.ToString()
                    )
                {
                    return "Success";
                }
                // An itinerary already marked as booked is not booked again.
                if (FinalResult.IsFlightSegmentBooked)
                {
                    return "Success";
                }
                AirBookingsBL.Book_Itineraries(FinalResult);
                // After booking, the call counts as successful when the booking has HK status or
                // the supplier is one of these. Any other case returns "Error".
                if (FinalResult.Booking_Is_HK_Status || FinalResult.Supplier == En_Provider.Sabre.ToString() || FinalResult.Supplier == En_Provider.Amadeus.ToString() || FinalResult.Supplier == En_Provider.FSR.ToString() || FinalResult.Supplier == En_Provider.Fareboutique.ToString())
                {
                    if (FinalResult.Supplier == En_Provider.Amadeus.ToString())
                    {
                        // For Amadeus, the stored session id, sequence number and token are joined
                        // with '|' and passed to the session-state update. This is skipped when no
                        // Amadeus session is stored.
                        Session _amadeusresult = SessionHelper.GetObjectFromJson<Session>(En_Session.AmadeusSession.ToString());
                        if (_amadeusresult != null)
                        {
                            SessionAllocateWS.UpdateSessionState_Amadeus(_amadeusresult.SessionId + "|" + _amadeusresult.SequenceNumber + "|" + _amadeusresult.SecurityToken, false, true);
                        }
                    }
                    return "Success";
                }
                else
                {
                    return "Error";
                }
            }
            catch (Exception ex)
            {
                string erresult = "";

                erresult = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.ExceptionWithLog, MethodInfo.GetCurrentMethod(), ex, ""));
                return erresult;
            }
        }
        #endregion Booking
        #region Review Details
        /// <summary>
        /// Renders the _Terms partial of the Reviews views with common rules built from the
        /// penalties, ticketing time, supplier and fare flags.
        /// </summary>
        public ActionResult MobileReviewCondition(string ChangePenalty, string CancelPenalty, string LatestTicketingTime, string Suplier, bool IsFlaxiFare, int fzFareTypeId = 0)
        {
            return RenderView("Reviews", "_Terms", PortalSettingsBL.Get_Air_CommonRules(ChangePenalty, CancelPenalty, LatestTicketingTime, Suplier, IsFlaxiFare, fzFareTypeId));
        }
        #endregion

        #region Fetch Prefix Titile
        /// <summary>
        /// Builds the title dropdown from the names of a supplier-specific title enum. Each name is
        /// the value, and its resource text under "Common.Title." is the label. A null result or an
        /// unlisted supplier uses the Sabre/TBO titles.
        /// </summary>
        public static List<SelectListItem> FetchPrefixTitle(AirResult objAirResult)
        {
            List<SelectListItem> result = new List<SelectListItem>();
            List<string> lsTitle = new List<string>();
            if (objAirResult!=null)
            {
                if (objAirResult.Supplier == En_Provider.Amadeus_Agency.ToString()
                    || objAirResult.Supplier == En_Provider.Amadeus_Corp.ToString()
                    || objAirResult.Supplier == En_Provider.Amadeus_MP.ToString() || objAirResult.Supplier == En_Provider.MystiFly.ToString()
                    || objAirResult.Supplier == En_Provider.MystiflyV2.ToString() || objAirResult.Supplier == En_Provider.MystiflyV3.ToString())
                {
                    lsTitle = Enum.GetNames(typeof(En_AATitles)).ToList();
                }
                else if (objAirResult.Supplier == En_Provider.Sabre_DOM.ToString() || objAirResult.Supplier == En_Provider.Sabre_INT.ToString() || objAirResult.Supplier == En_Provider.Sabre.ToString())
                {
                    lsTitle = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
                }
                else if (objAirResult.Supplier == En_Provider.KaizoF9.ToString())
                {
                    lsTitle = Enum.GetNames(typeof(En_FlyDubaiTitles)).ToList();
                }
                else if (objAirResult.Supplier == En_Provider.TravelFusion.ToString())
                {
                    lsTitle = Enum.GetNames(typeof(En_TravelFusionTitles)).ToList();
                }
                else
                {
                    lsTitle = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList();
                }
            }
            else
            { lsTitle = Enum.GetNames(typeof(En_Title_Sabre_TBO)).ToList(); }

            result = lsTitle.Select(s => new SelectListItem
            {
                Text = Resources.GetResourceString("Common.Title." + s),
                Value = s
            }).ToList();
            // A Misc_RemoveDrfromTitle value of 1 leaves "DR" out. A missing, empty or any other
            // number adds "DR" at the end of the list.
            int blanktitle = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Misc_RemoveDrfromTitle")) ? "0" : Shared.Value("Misc_RemoveDrfromTitle").ToString());
            if (blanktitle != 1)
            {
                result.Add(new SelectListItem { Text = Resources.GetResourceString("Common.Title.DR"), Value = "DR" });
            }
            return result;
        }
        #endregion
    }
}
