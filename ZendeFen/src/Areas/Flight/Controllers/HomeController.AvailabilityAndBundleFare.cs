/*
 * Adds live supplier data to a flight result before a partial view renders it.
 * AirAvailabilityOnResult loads a stored result by id. For B2B requests it asks Travelport,
 * Amadeus or Sabre for seat availability and writes the updated result to the SearchAirResults
 * session entry. BundleFareOption finds the result in the SearchAirResults_List session entry and
 * fetches branded or bundle fares from the result's supplier. It then converts currency, applies
 * service fees and sorts options by price before saving both session entries. Both actions choose
 * a branch by comparing the Supplier string with En_Provider names and log their failures, the
 * first returning an empty body and the second an alert HTML fragment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using TalviNex;
using VALDEDOR.Air;
using MELTAFEN;
using VALDEDOR;
using ZendeFen.Classes;
using ZentaVik;
using STPSessionHelper;
using VALDEDOR.WebService;
using SQNDC;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Renders the availability partial for one stored flight result. Live seat availability is
        /// fetched only for B2B requests where IsNotDisplayflight is false; any other request
        /// renders the stored result as it is.
        /// </summary>
        public ActionResult AirAvailabilityOnResult(int Id, bool IsB2B, bool IsNotDisplayflight)
        {
            // Loading the result and rendering the partial both sit in this try, so a failure in
            // either ends in the catch at the bottom, which returns an empty body.
            try
            {
                // The result is loaded by id from the data layer, not from the session, and this
                // object is what the view receives whether or not availability is added below.
                TalviNex.SabreWebservices.AirResult AirResult = AirSearchBL.FetchByAirResultId(Id, false, "");

                // For B2C calls, or when IsNotDisplayflight is true, no supplier is called and the
                // SearchAirResults session entry is not written by this action.
                if (IsB2B && IsNotDisplayflight != true)
                {
                    try
                    {
                        // An empty setting falls back to "3", which leaves Travelport availability
                        // off because only 1 enables it. A non-numeric value throws. The inner
                        // catch logs it, and the stored result is still rendered.
                        int IsTPAirAvailability = Convert.ToInt32(
                            string.IsNullOrEmpty(ObbeMex.Shared.Value("TravelPort_IsAirAvailability")) ? "3" : ObbeMex.Shared.Value("TravelPort_IsAirAvailability"));
                        // This is a string comparison, so only the exact value "1" enables Amadeus
                        // availability.
                        string IsAmadeusAirAvailability = string.IsNullOrEmpty(ObbeMex.Shared.Value("Amadeus_IsAirAvailability")) ? "0" : ObbeMex.Shared.Value("Amadeus_IsAirAvailability");

                        // Each branch compares the stored Supplier string with an enum member's
                        // name. A supplier that matches none of the three branches gets no
                        // availability but still reaches the session save below.
                        if (AirResult.Supplier == TalviNex.En_Provider.TravelPort.ToString() && IsTPAirAvailability == 1)
                        {
                            // The Travelport request is built from the whole result in one call,
                            // not one call per leg as in the Sabre branch.
                            TPService.Air.AvailabilitySearchRsp availabilityResponse = ObbeMex.Air.TravelPort.AvailabilitySearch.AvailabilitySearchReq(AirResult);
                            // A null response leaves AirResult exactly as loaded, so the stored
                            // fares are saved and rendered without availability.
                            if (availabilityResponse != null)
                            {
                                // The mapping step receives both the response and the current
                                // result, and its return value replaces AirResult, so the session
                                // and the view get whatever object it hands back.
                                AirResult = ObbeMex.Air.TravelPort.AvailabilitySearch.AvailabilitySearchToAirResult(availabilityResponse, AirResult);
                            }
                        }

                        else if (AirResult.Supplier == TalviNex.En_Provider.Amadeus.ToString() && IsAmadeusAirAvailability == "1")
                        {
                            // Amadeus availability also returns the result to use, and that
                            // returned object replaces the loaded one before it is saved and
                            // rendered.
                            AirResult = ObbeMex.Air.Amadeus.AirSearchWS.AirAvailability(AirResult);

                        }

                        else if (AirResult.Supplier == TalviNex.En_Provider.Sabre.ToString())
                        {
                            // Sabre availability is requested one leg at a time. Each leg's
                            // response is matched only against that leg's own FlightDetails, never
                            // against another leg's flights.
                            foreach (TalviNex.SabreWebservices.AirResultFromTo AirResultFromTo in AirResult.AirResultFromTo)
                            {
                                ObbeMex.Sabre.Air.OTA_AirAvailRQ.OTA_AirAvailRS OTA_AirAvailRS = ObbeMex.Air.Sabre.OTA_AirAvailRQWS.AirAvailSearchReq(AirResultFromTo);

                                // A leg whose response is null or has no origin-destination
                                // options adds no availability row, and the loop moves to the next
                                // leg.
                                if (OTA_AirAvailRS != null && OTA_AirAvailRS.OriginDestinationOptions != null)
                                {
                                    // The list is created only when it is missing, so rows added
                                    // here are appended after any rows the stored result already
                                    // carried.
                                    if (AirResult.AvailabilitySearchResult == null)
                                    {
                                        AirResult.AvailabilitySearchResult = new List<TalviNex.SabreWebservices.AvailabilitySearchResult>();
                                    }
                                    // ValidFlight is declared once per leg and is reset for each
                                    // segment inside the loop. IsBreakFlag is also fresh for each
                                    // leg, so a match on one leg never stops the search on the
                                    // next.
                                    Boolean ValidFlight = false;
                                    Boolean IsBreakFlag = false;

                                    // Options are examined in the order the response lists them.
                                    // The first option that passes the segment check and also
                                    // yields a non-bus match supplies this leg's single row.
                                    foreach (ObbeMex.Sabre.Air.OTA_AirAvailRQ.OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOption OriginDestinationOptionsOriginDestinationOption in OTA_AirAvailRS.OriginDestinationOptions.OriginDestinationOption)
                                    {
                                        foreach (ObbeMex.Sabre.Air.OTA_AirAvailRQ.OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegment FlightSegment in OriginDestinationOptionsOriginDestinationOption.FlightSegment)
                                        {
                                            // The flag is reset for every segment, and the loop
                                            // stops at the first segment with no matching leg. An
                                            // option counts as valid only if its last checked
                                            // segment matches on origin, destination, marketing
                                            // airline and flight number.
                                            ValidFlight = false;
                                            foreach (TalviNex.SabreWebservices.FlightDetails FlightDetails in AirResultFromTo.FlightDetails)
                                            {
                                                // A segment matches when any one stored flight on
                                                // the leg has the same departure code, arrival code,
                                                // marketing airline code and flight number. For
                                                // example, a stored DXB to KHI flight with airline
                                                // XX and number 600 matches only a segment carrying
                                                // those four values.
                                                if (FlightDetails.DepartureLocation == FlightSegment.OriginLocation.LocationCode && FlightDetails.ArrivalLocation == FlightSegment.DestinationLocation.LocationCode && FlightDetails.AirlineCode == FlightSegment.MarketingAirline.Code && FlightDetails.FlightNo == FlightSegment.FlightNumber)
                                                {
                                                    ValidFlight = true;
                                                }
                                            }

                                            if (ValidFlight == false)
                                            {
                                                break;
                                            }
                                        }
                                        // Only an option whose checked segments all matched goes
                                        // on to build a row. Otherwise the loop tries the next
                                        // option from the response.
                                        if (ValidFlight == true)
                                        {
                                            // The segments are walked a second time so that the
                                            // row can be built from the stored FlightDetails entry
                                            // that matched, not from the response alone.
                                            foreach (ObbeMex.Sabre.Air.OTA_AirAvailRQ.OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegment FlightSegment in OriginDestinationOptionsOriginDestinationOption.FlightSegment)
                                            {
                                                foreach (TalviNex.SabreWebservices.FlightDetails FlightDetails in AirResultFromTo.FlightDetails)
                                                {
                                                    if (FlightDetails.DepartureLocation == FlightSegment.OriginLocation.LocationCode && FlightDetails.ArrivalLocation == FlightSegment.DestinationLocation.LocationCode && FlightDetails.AirlineCode == FlightSegment.MarketingAirline.Code && FlightDetails.FlightNo == FlightSegment.FlightNumber )
                                                    {
                                                        // Segments whose equipment type contains "BUS" in
                                                        // any case are skipped, so surface legs never
                                                        // produce an availability row.
                                                        if (!FlightSegment.Equipment.AirEquipType.ToUpper().Contains("BUS"))
                                                        {
                                                            // SegmentNo is set to 1 and used once, so every
                                                            // SegmentID built in this loop ends in 1.
                                                            int SegmentNo = 1;
                                                            TalviNex.SabreWebservices.AvailabilitySearchResult AvailabilitySearchResult = new TalviNex.SabreWebservices.AvailabilitySearchResult();

                                                            // The ID joins origin, destination, result id and
                                                            // segment number. For example, DXB, KHI, id 1234 and
                                                            // number 1 give "DXBKHI12341".
                                                            AvailabilitySearchResult.SegmentID = FlightSegment.OriginLocation.LocationCode + FlightSegment.DestinationLocation.LocationCode + AirResult.AirResultId.ToString() + SegmentNo.ToString();
                                                            // Locations, cities, flight number and airline come
                                                            // from the stored flight. The departure and arrival
                                                            // times below come from the Sabre segment and are
                                                            // parsed by SabreUtility.ToDateTime.
                                                            AvailabilitySearchResult.DepartureLocation = FlightDetails.DepartureLocation;
                                                            AvailabilitySearchResult.DepartureCity = FlightDetails.DepartureCity;
                                                            AvailabilitySearchResult.ArrivalLocation = FlightDetails.ArrivalLocation;
                                                            AvailabilitySearchResult.ArrivalCity = FlightDetails.ArrivalCity;
                                                            AvailabilitySearchResult.DepartureDateTime = ObbeMex.SabreUtility.ToDateTime(FlightSegment.DepartureDateTime);
                                                            AvailabilitySearchResult.ArrivalDateTime = ObbeMex.SabreUtility.ToDateTime(FlightSegment.ArrivalDateTime);
                                                            // The Resultfromto fields copy the endpoints and
                                                            // times of the whole leg. Each row therefore carries
                                                            // the journey it belongs to as well as the matched
                                                            // segment.
                                                            AvailabilitySearchResult.ResultfromtoDepartureLocation = AirResultFromTo.DepartureLocation;
                                                            AvailabilitySearchResult.ResultfromtoDepartureCity = AirResultFromTo.DepartureCity;
                                                            AvailabilitySearchResult.ResultfromtoArrivalLocation = AirResultFromTo.ArrivalLocation;
                                                            AvailabilitySearchResult.ResultfromtoArrivalCity = AirResultFromTo.ArrivalCity;
                                                            AvailabilitySearchResult.ResultfromtoDepartureDateTime = AirResultFromTo.DepartureDateTime;
                                                            AvailabilitySearchResult.ResultfromtoArrivalDateTime = AirResultFromTo.ArrivalDateTime;
                                                            AvailabilitySearchResult.FlightNo = FlightDetails.FlightNo;
                                                            AvailabilitySearchResult.AirlineName = FlightDetails.AirlineName;
                                                            AvailabilitySearchResult.AirlineCode = FlightDetails.AirlineCode;
                                                            // The list is created even when the segment has no
                                                            // booking classes, so every row has an AirAvailInfo
                                                            // list with either no items or exactly one.
                                                            AvailabilitySearchResult.AirAvailInfo = new List<TalviNex.SabreWebservices.AirAvailInfo>();
                                                            // All booking classes of the segment go into one
                                                            // AirAvailInfo, kept in the order the response lists
                                                            // them.
                                                            if (FlightSegment.BookingClassAvail != null)
                                                            {
                                                                TalviNex.SabreWebservices.AirAvailInfo AirAvailInfo = new TalviNex.SabreWebservices.AirAvailInfo();
                                                                List<string> lstBookingCounts = new List<string>();
                                                                foreach (ObbeMex.Sabre.Air.OTA_AirAvailRQ.OTA_AirAvailRSOriginDestinationOptionsOriginDestinationOptionFlightSegmentBookingClassAvail BookingClassAvail in FlightSegment.BookingClassAvail)
                                                                {
                                                                    // Each entry joins the class code with its seat
                                                                    // count. For example, "Y" and "9" give "Y9".
                                                                    lstBookingCounts.Add(BookingClassAvail.ResBookDesigCode + BookingClassAvail.Availability);
                                                                }
                                                                AirAvailInfo.BookingCounts = lstBookingCounts;
                                                                AvailabilitySearchResult.AirAvailInfo.Add(AirAvailInfo);
                                                            }
                                                            // The row goes into the result's own list, which is
                                                            // part of the object saved to the session and passed
                                                            // to the view.
                                                            AirResult.AvailabilitySearchResult.Add(AvailabilitySearchResult);
                                                            // After the first non-bus segment that matches is
                                                            // stored, this flag breaks out of all three loops.
                                                            // Each AirResultFromTo therefore adds at most one
                                                            // AvailabilitySearchResult.
                                                            IsBreakFlag = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                // These two checks carry the stop outward through
                                                // the segment and option loops once a row has been
                                                // stored for this leg.
                                                if (IsBreakFlag == true)
                                                {
                                                    break;
                                                }
                                            }
                                            if (IsBreakFlag == true)
                                            {
                                                break;
                                            }
                                        }
                                    }

                                }

                            }
                        }

                        // This save is skipped if any supplier call above throws. The result is
                        // still rendered, but the session keeps its earlier value.
                        SessionHelper.SetObjectAsJson(TalviNex.En_Session.SearchAirResults.ToString(), AirResult);
                    }
                    catch (Exception Ex)
                    {
                        // A supplier error is only logged, with Id and IsB2B. Execution continues
                        // to the render with AirResult as it stood when the error occurred, which
                        // may already hold Sabre rows from earlier legs.
                        Log.Error("Error in AirAvailabilityOnResult Id " + Id + " IsB2B " + IsB2B + "", Ex);
                    }
                }

                // Reached whether or not availability succeeded, because inner failures are only
                // logged.
                return RenderPartialView("Result", "AirAvailabilityforFlights", AirResult);
            }
            catch (Exception Ex)
            {
                // Failures logged here include loading the result and rendering the partial, and
                // the caller gets an empty response in both cases.
                Log.Error("Error in AirAvailabilityOnResult Id: " + Id + "", Ex);
                string ErrorMessage = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.AccessDenied, MethodBase.GetCurrentMethod(), Ex, string.Empty), true);
                // Any failure outside the supplier block returns an empty body, not an error view.
                return new EmptyResult();
            }


        }

        /// <summary>
        /// Loads the branded or bundle fare options for one result kept in the session and renders
        /// them. Only POST requests reach this action.
        /// </summary>
        [HttpPost]
        public ActionResult BundleFareOption(int Id, bool IsNotDisplayflight)
        {
            // The outer try turns every failure, including one rethrown from the fare block, into
            // a logged alert fragment.
            try
            {
                // The whole results list is read from session JSON. AirResult below is an element
                // of this list, so changes made to that same object go back into the session when
                // the list is saved.
                List<TalviNex.SabreWebservices.AirResult> AirListResult =
                        SessionHelper.GetObjectFromJson<List<TalviNex.SabreWebservices.AirResult>>(En_Session.SearchAirResults_List.ToString());
                // SingleOrDefault throws if two results share the id. That error reaches the outer
                // catch and is shown as the alert HTML.
                TalviNex.SabreWebservices.AirResult AirResult = AirListResult != null ? AirListResult.SingleOrDefault(c => c.AirResultId == Id) : null;

                // A missing list and a missing id both end here. The throw leads to the alert
                // fragment, not to a view with no model.
                if (AirResult == null)
                    throw new Exception("Flight result not found in session.");

                // When IsNotDisplayflight is true, no supplier is called and the stored result is
                // rendered unchanged.
                if (IsNotDisplayflight != true)
                {
                    #region Branded Fare Call
                    // Most supplier calls below receive AirResult by ref. A call that assigns a
                    // new object breaks the link between AirResult and its element in
                    // AirListResult.
                    try
                    {
                        if (AirResult.Supplier == TalviNex.En_Provider.Amadeus.ToString())
                        {
                            // "N" sends Amadeus results to the NDC upsell request. Any other price
                            // type uses the upsell call without a PNR.
                            if (AirResult.Amadeus_PriceType == "N")
                            {
                                // The NDC upsell writes its options into the result through the
                                // ref parameter.
                                AmadeusNDCX.AmadeusNDCWS.TravelOfferPriceRQ_UPSELL(ref AirResult);
                            }
                            else
                            {
                                ObbeMex.Air.Amadeus.AirSearchWS.PriceUpsellWithoutPNR(ref AirResult);
                            }
                        }
                        else if (
                            AirResult.Supplier == TalviNex.En_Provider.Saudia.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.UAE.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.FlyDubai.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.PIA.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.PIA_C.ToString())
                        {
                            // These five suppliers share one bundle fare call.
                            ObbeMex.Air.AA.Availability.BundleFareDetails(ref AirResult);
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.Flynas.ToString())
                        {
                            // Flynas bundle offers are written into AirResult through the ref
                            // parameter.
                            ObbeMex.Air.Flynas.FlynasGetServiceBundleOffers.GetServiceBundleOffers(ref AirResult);
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.CloudFares.ToString())
                        {
                            ObbeMex.Air.CloudFares.CloudFares_BrandedFares.BrandedFaresRQ(ref AirResult);
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.TkExtraSeat.ToString())
                        {
                            // TkExtraSeat results get their upsell data from a price detail call,
                            // not a branded fare call.
                            ObbeMex.Air.TKNDC.TKNDC_PriceDetail.PriceDetail(ref AirResult);
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.SQextraSeat.ToString())
                        {
                            // SQextraSeat uses an offer-price upsell request that also takes the
                            // result by ref.
                            SQNDCReq.IATA_OfferPriceRQ_UPSELL(ref AirResult);
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.TravelPort.ToString())
                        {
                            // Results whose TP_ProviderCode is "ACH" skip the Travelport call and
                            // keep the list object, so they continue with whatever bundle data
                            // they already had.
                            if(AirResult.TP_ProviderCode != "ACH")
                            {
                                // The result is passed without ref and the return value is not
                                // read. The next line takes the result from the session entry
                                // instead.
                                ObbeMex.Air.TravelPort.TP_AirPriceWS.Is_Bookable(AirResult);
                                // The Travelport branch discards the local result. AirResult is
                                // reloaded from the SearchAirResults session entry, not from the
                                // list entry found above. Everything after this line, the saved
                                // session and the view all depend on what that entry holds.
                                AirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(TalviNex.En_Session.SearchAirResults.ToString());
                            }
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.SabreNDC.ToString())
                        {
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.Kplus.ToString())
                        {
                            // The fare call is made once per result. It runs only while there are
                            // no more bundle entries than legs and the flag is unset. With 2 legs,
                            // 2 entries still trigger the call, but 3 do not. Setting the flag
                            // stops repeated posts from calling again.
                            if (
                                 ((AirResult.BundleFareDetailsList == null) || (AirResult.BundleFareDetailsList.Count <= AirResult.AirResultFromTo.Count))
                                 && AirResult.Is_GetBrandedFaresCall == false)
                            {
                                ObbeMex.Air.Kplus.KplusGetBrandedFares.KplusGetBrandedFaresOnly(AirResult);
                                // The flag is set once the call returns, whatever the call added.
                                // If the call throws, execution leaves the block before the flag
                                // is set and before any session save.
                                AirResult.Is_GetBrandedFaresCall = true;
                            }
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.GTRSystem.ToString())
                        {
                            // The branded fare request runs only when GTRSystem_branded_fare holds
                            // exactly "yes". Any other value keeps the stored options.
                            if (AirResult.GTRSystem_branded_fare == "yes")
                            {
                                // The request takes no arguments from the result. A null reply
                                // skips the mapping and leaves AirResult as it was.
                                string _FareOutput = ObbeMex.Air.GTRSystem.GTRSystem_BrandedFare.BrandedFareRQ();
                                if (_FareOutput != null)
                                {
                                    // The mapping step gets the raw reply and the result, and its
                                    // return value becomes AirResult.
                                    AirResult = ObbeMex.Air.GTRSystem.GTRSystem_BrandedFare.BrandedFareRS(_FareOutput, ref AirResult);
                                }
                            }
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.CloudFaresTK.ToString())
                        {
                            // CloudFaresTK has its own branded fares request, separate from the
                            // CloudFares call above.
                            ObbeMex.Air.CloudFaresTK.CloudFaresTK_BrandedFares.BrandedFaresRQ(ref AirResult);
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.CockpitEmirate.ToString())
                        {
                            // The Cockpit upsell is requested only while the result has no bundle
                            // options, so later posts reuse what is stored.
                            if (AirResult.BundleFareDetailsList == null || AirResult.BundleFareDetailsList.Count == 0)
                            {
                                // A null reply from the Cockpit request leaves AirResult
                                // unchanged. Otherwise the reply text is mapped onto the result,
                                // and the returned object replaces it.
                                string _FareOutput = ObbeMex.Air.Cockpit.Cockpit_SearchUpsell.Cockpit_SearchUpsellRQ(AirResult);
                                if (_FareOutput != null)
                                {
                                    AirResult = ObbeMex.Air.Cockpit.Cockpit_SearchUpsell.Cockpit_SearchUpsellRS(_FareOutput, ref AirResult);
                                }
                            }
                        }
                        else if( AirResult.Supplier== TalviNex.En_Provider.Wings.ToString()||
                            AirResult.Supplier == TalviNex.En_Provider.AirSial.ToString() ||
                                 AirResult.Supplier == TalviNex.En_Provider.Nas.ToString() ||
                                  AirResult.Supplier == TalviNex.En_Provider.BraveVo.ToString())
                        {
                            // This branch calls no fare service. The existing bundle options get
                            // their service text from the baggage master lookup instead.
                            List<MELTAFEN.Models.BaggageMaster> lstBaggageMaster = new List<MELTAFEN.Models.BaggageMaster>();
                            // With no bundle options there is nothing to label, and the result
                            // goes on to the baggage and conversion steps unchanged.
                            if (AirResult.BundleFareDetailsList != null && AirResult.BundleFareDetailsList.Count > 0)
                            {
                                foreach (var BundleFareDetailsObj in AirResult.BundleFareDetailsList)
                                {
                                    // Bundles without services are skipped, and their
                                    // fareFamilyServiceList stays as it was.
                                    if (BundleFareDetailsObj.fareFamilyServiceList != null && BundleFareDetailsObj.fareFamilyServiceList.Count > 0)
                                    {
                                        foreach (TalviNex.SabreWebservices.fareFamilyService fareFamilyServiceObj in BundleFareDetailsObj.fareFamilyServiceList)
                                        {
                                            // The airport code is the three characters after "(".
                                            // For example, "Dubai (DXB)" gives "DXB". Without "(",
                                            // IndexOf returns -1 and the first three characters
                                            // are used. A shorter string makes Substring throw.
                                            string fromAirportCountryCode = AirportBL.FetchCountryCodeByAirportCode(fareFamilyServiceObj.FromAirPort.Substring(fareFamilyServiceObj.FromAirPort.IndexOf("(") + 1, 3));
                                            // The destination code is cut out of ToAirPort by the
                                            // same rule used for FromAirPort, taking the three
                                            // characters after "(".
                                            string toAirportCountryCode = AirportBL.FetchCountryCodeByAirportCode(fareFamilyServiceObj.ToAirPort.Substring(fareFamilyServiceObj.ToAirPort.IndexOf("(") + 1, 3));
                                            // currentCountryCode is also read from ToAirPort, so
                                            // it comes from the same airport code as
                                            // toAirportCountryCode.
                                            string currentCountryCode = AirportBL.FetchCountryCodeByAirportCode(fareFamilyServiceObj.ToAirPort.Substring(fareFamilyServiceObj.ToAirPort.IndexOf("(") + 1, 3));

                                            // Baggage rows are looked up for each service by
                                            // supplier name, the bundle's fareFamilyname and the
                                            // three country codes. The list is replaced for every
                                            // service, not added to.
                                            lstBaggageMaster = BaggageMasterBL.FetchByBrandedFares(AirResult.Supplier,BundleFareDetailsObj.fareFamilyname, fromAirportCountryCode, toAirportCountryCode, currentCountryCode);
                                            string strCabin = string.Empty;
                                            string strText = string.Empty;
                                            string strCode = string.Empty;
                                            string strProvider = string.Empty;
                                            if (lstBaggageMaster != null)
                                            {
                                                // freeText is rebuilt only when baggage rows came
                                                // back. Clearing it stops repeated posts from
                                                // appending the same lines again. When the lookup
                                                // returns null, the existing text is left as it was.
                                                if (fareFamilyServiceObj.freeText == null)
                                                {
                                                    fareFamilyServiceObj.freeText = new List<string>();
                                                }
                                                else
                                                {
                                                    fareFamilyServiceObj.freeText.Clear();
                                                }

                                                // Each baggage row appends its allowance, meal, seat
                                                // and other-service lines in that order. The rows
                                                // are appended in the order the lookup returns them.
                                                foreach (MELTAFEN.Models.BaggageMaster Baggage in lstBaggageMaster)
                                                {
                                                    if (Baggage.BaggageAllowance != null)
                                                    {
                                                        // Each comma-separated entry becomes one trimmed
                                                        // line. For example, "20KG, 1 Meal" gives "20KG" and
                                                        // "1 Meal".
                                                        fareFamilyServiceObj.freeText.AddRange(Baggage.BaggageAllowance.Split(',').Select(x => x.Trim()));
                                                    }
                                                    if (Baggage.Meal != null)
                                                    {
                                                        fareFamilyServiceObj.freeText.AddRange(Baggage.Meal.Split(',').Select(x => x.Trim()));
                                                    }
                                                    if (Baggage.Seat != null)
                                                    {
                                                        fareFamilyServiceObj.freeText.AddRange(Baggage.Seat.Split(',').Select(x => x.Trim()));
                                                    }
                                                    if (Baggage.OtherService != null)
                                                    {
                                                        fareFamilyServiceObj.freeText.AddRange(Baggage.OtherService.Split(',').Select(x => x.Trim()));
                                                    }
                                                }                                                
                                            }
                                        }                                        
                                    }
                                }                                
                            }
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.Bookingagora.ToString())
                        {
                            // Bookingagora follows the same once-per-result rule as Kplus. The
                            // call runs only while Is_GetBrandedFaresCall is false and the bundle
                            // entries do not outnumber the legs.
                            if (
                                 ((AirResult.BundleFareDetailsList == null) || (AirResult.BundleFareDetailsList.Count <= AirResult.AirResultFromTo.Count))
                                 && AirResult.Is_GetBrandedFaresCall == false)
                            {
                                ObbeMex.Air.Bookingagora.BookingagoraGetBrandedFares.BookingagoraGetBrandedFaresOnly(AirResult);
                                // A later post sees this flag because AirResult is saved to both
                                // session entries further down.
                                AirResult.Is_GetBrandedFaresCall = true;
                            }
                        }
                        else if (
                            AirResult.Supplier == TalviNex.En_Provider.Bundles.ToString()
                            || AirResult.Supplier == TalviNex.En_Provider.AirArabiaAPI.ToString()
                            || AirResult.Supplier == TalviNex.En_Provider.AirArabia.ToString()
                            )
                        {
                            // Grouping applies only to result types 2 and 3. Options with an empty
                            // AA_BundleIDRT are left out of GroupedBundleFares. Options sharing an
                            // id end up in one list under that key.
                            if (AirResult.ResultType == 2 || AirResult.ResultType == 3)
                            {
                                // An empty or missing list leaves GroupedBundleFares as it was.
                                if (AirResult.BundleFareDetailsList != null && AirResult.BundleFareDetailsList.Count > 0)
                                {
                                    Dictionary<string, List<TalviNex.SabreWebservices.BundleFareDetails>>
                                        GroupedBundleFare = new Dictionary<string, List<TalviNex.SabreWebservices.BundleFareDetails>>();

                                    // GroupBy produces one group per id, so ToDictionary never
                                    // meets a duplicate key. For example, ids A, A and B give key
                                    // A with two options and key B with one.
                                    GroupedBundleFare = AirResult.BundleFareDetailsList
                                                        .Where(x => !String.IsNullOrEmpty(x.AA_BundleIDRT))
                                                        .GroupBy(l => l.AA_BundleIDRT)
                                                        .ToDictionary(g => g.Key, g => g.ToList());

                                    // The grouping is stored on the result and replaces any
                                    // grouping from an earlier post.
                                    AirResult.GroupedBundleFares = GroupedBundleFare;
                                }
                            }

                        }

                        #endregion
                        // These suppliers get baggage details added after their fare-family text
                        // is built above.
                        if (AirResult.Supplier == TalviNex.En_Provider.BraveVo.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Nas.ToString() ||
                             AirResult.Supplier == TalviNex.En_Provider.Wings.ToString() ||
                             AirResult.Supplier == TalviNex.En_Provider.AirSial.ToString())
                        {
                            // This runs after the fare-family text is built, whatever the baggage
                            // lookup returned, and it receives AirResult by ref.
                            ObbeMex.AirServiceWS.BundleFareBaggage(ref AirResult);
                        }
                        // The business methods below take a list. Element 0 is the same object as
                        // AirResult, so their changes show up through both names.
                        List<TalviNex.SabreWebservices.AirResult> AirResultList = new List<TalviNex.SabreWebservices.AirResult>() { AirResult };

                        // Currency conversion runs here only for suppliers outside the nineteen
                        // excluded below. Those same suppliers, apart from CockpitEmirate, form
                        // the list at the next step, so no supplier is converted twice. A supplier
                        // added to one list must be added to the other as well.
                        if (AirResult.Supplier != TalviNex.En_Provider.TPFareSeller.ToString())
                        {
                            if (AirResult.Supplier != TalviNex.En_Provider.Kplus.ToString())
                            {
                                if (AirResult.Supplier != TalviNex.En_Provider.Verteil.ToString())
                                {
                                    if (AirResult.Supplier != TalviNex.En_Provider.SabreNDC.ToString())
                                    {
                                        if (AirResult.Supplier != TalviNex.En_Provider.CloudFaresTKVendure.ToString())
                                        {
                                            if (AirResult.Supplier != TalviNex.En_Provider.AirSial.ToString())
                                            {
                                                if (AirResult.Supplier != TalviNex.En_Provider.Bravevo_New.ToString())
                                                {
                                                    if (AirResult.Supplier != TalviNex.En_Provider.CockpitEmirate.ToString())
                                                    {
                                                        if (AirResult.Supplier != TalviNex.En_Provider.Wings.ToString())
                                                        {
                                                            if (AirResult.Supplier != TalviNex.En_Provider.Bookingagora.ToString())
                                                            {
                                                                if (AirResult.Supplier != TalviNex.En_Provider.AirSial.ToString())
                                                                {
                                                                    if (AirResult.Supplier != TalviNex.En_Provider.Nas.ToString())
                                                                    {
                                                                        if (AirResult.Supplier != TalviNex.En_Provider.Ibex.ToString())
                                                                        {
                                                                            if (AirResult.Supplier != TalviNex.En_Provider.Orange.ToString())
                                                                            {
                                                                                if (AirResult.Supplier != TalviNex.En_Provider.Bundles.ToString())
                                                                                {
                                                                                    if (AirResult.Supplier != TalviNex.En_Provider.AirArabiaAPI.ToString())
                                                                                    {
                                                                                        if (AirResult.Supplier != TalviNex.En_Provider.BraveVo.ToString())
                                                                                        {
                                                                                            if (AirResult.Supplier != TalviNex.En_Provider.AirArabia.ToString())
                                                                                            {
                                                                                                if (AirResult.Supplier != TalviNex.En_Provider.BraveVo.ToString())
                                                                                                {
                                                                                                    // Converts the bundle fares of the single result in
                                                                                                    // the list. This call is reached only when the
                                                                                                    // supplier matches none of the checks above.
                                                                                                    VALDEDOR.WebService.AirSearchBL.SetCurrencyConvertToAirResultBundleFare(AirResultList);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // These suppliers are converted only when Is_EmiratesConversation is
                        // false. CockpitEmirate works the other way and is converted only when
                        // that flag is true.
                        if (AirResult.Supplier == TalviNex.En_Provider.TPFareSeller.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Verteil.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.SabreNDC.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.CloudFaresTKVendure.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.AirSial.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Bravevo_New.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Wings.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Kplus.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Bookingagora.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.AirSial.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Nas.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Ibex.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Orange.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.Bundles.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.AirArabiaAPI.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.BraveVo.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.AirArabia.ToString() ||
                            AirResult.Supplier == TalviNex.En_Provider.BraveVo.ToString()
                            )
                        {
                            // When Is_EmiratesConversation is true, these suppliers skip
                            // conversion entirely and keep the amounts they already hold.
                            if (AirResult.Is_EmiratesConversation == false)
                            {
                                // The conversion works on the same list object that the fee step
                                // uses next.
                                VALDEDOR.WebService.AirSearchBL.SetCurrencyConvertToAirResultBundleFare(AirResultList);
                            }
                        }
                        else if (AirResult.Supplier == TalviNex.En_Provider.CockpitEmirate.ToString())
                        {
                            if (AirResult.Is_EmiratesConversation == true)
                            {
                                VALDEDOR.WebService.AirSearchBL.SetCurrencyConvertToAirResultBundleFare(AirResultList);
                            }
                        }

                        // Service fees are applied after any currency conversion, so they work on
                        // the converted amounts.
                        VALDEDOR.Air.AirServiceRuleBL.ApplyServiceFee(AirResultList);

                        // When there are no bundle options, nothing is sorted, but both session
                        // entries are still written.
                        if (AirResultList[0].BundleFareDetailsList != null)
                        {
                            // Sorting comes after the fee step, so the order reflects NetPrice as
                            // it stands after fees. OrderBy is stable, so equal prices keep the
                            // supplier's order.
                            AirResultList[0].BundleFareDetailsList = AirResultList[0].BundleFareDetailsList.OrderBy(c => c.NetPrice).ToList();
                        }

                        // The single result and the whole list are saved separately. The list
                        // picks up these changes only where AirResult is still the object taken
                        // from it.
                        SessionHelper.SetObjectAsJson(TalviNex.En_Session.SearchAirResults.ToString(), AirResultList[0]);
                        // The list is written after the single result. This list is the entry
                        // BundleFareOption reads on its next call.
                        SessionHelper.SetObjectAsJson(TalviNex.En_Session.SearchAirResults_List.ToString(), AirListResult);
                    }
                    catch (Exception Ex)
                    {
                        // Rethrowing sends the failure to the outer catch, which logs it and
                        // returns the alert HTML instead of the partial.
                        throw new Exception(Ex.Message);
                    }
                }

                // The view receives AirResult. For Travelport this is the object reloaded from the
                // session, not the one taken from the list.
                return RenderPartialView("Result", "_BundleFareOption", AirResult);
            }
            catch (Exception Ex)
            {
                // The log entry carries Id. ErrorMessage is built from the exception by
                // ErrorHandling and placed in the fragment below.
                Log.Error("Error in BundleFareOption Id: " + Id + "", Ex);
                string ErrorMessage = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.AccessDenied, MethodBase.GetCurrentMethod(), Ex, string.Empty), true);
                // The message is placed into the HTML as it is. The caller receives it as content,
                // not as an error status.
                string errorHtml = "<div class='alert alert-danger'>Failed to load bundle fares. " + ErrorMessage + "</div>";
                // The response is returned as ordinary HTML content, so the caller must check the
                // body for the alert to detect a failure.
                return Content(errorHtml, "text/html");
            }

        }


    }
}
