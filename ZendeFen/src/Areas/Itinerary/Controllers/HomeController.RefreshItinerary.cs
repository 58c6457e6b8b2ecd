/*
 * Each cart item is sent to a branch chosen by its booking type. The branch gathers that booking's
 * data, either by reading the PNR again or by rebuilding it from stored booking and passenger
 * rows, and writes it under the session keys that the product's confirmation view reads. The view
 * is then rendered to a string, and HtmlAgilityPack cuts out the element with id divPrint. That
 * fragment is written to a file and kept on the cart item. The views read most of their data from
 * session, so every session write must come before its render. Keys used by more than one branch,
 * such as m_PaymentUsedPax, can carry values from one item into the next.
 */
using HtmlAgilityPack;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using VALDEDOR.WebService;
using TalviNex;
using TalviNex.SabreWebservices;
using STPSessionHelper;
using ZendeFen.Classes;
using ZentaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace ZendeFen.Areas.Itinerary.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Rebuilds the printable confirmation for every booking in the session itinerary cart,
        /// saves each one as an HTML file, and stores the updated cart back in session. It returns
        /// "success", a cancellation message, an order-only error, or role-wise error text. Most
        /// per-item failures are caught and skip only that item. Manual-service and activity items
        /// run outside any inner try, so a failure there abandons the whole refresh.
        /// </summary>
        public string RefreshItinerary()
        {
            // Every path through the outer try either sets res to "success", sets it in the catch,
            // or returns its own string. So the empty starting value is never what the method
            // returns.
            string res = "";
            try
            {

                // sessionIDs is reused all through the method to hold whichever session key is
                // read or written next. Its value at any point depends on the branch that ran
                // last, so it is always set again just before use.
                En_Session sessionIDs = En_Session.m_itineraryCart;
                // The items changed below belong to this object. They reach session only through
                // the single SetObjectAsJson call after the loop.
                TalviNex.ItineraryCart.ItineraryCart objItineraryCart = SessionHelper.GetObjectFromJson<TalviNex.ItineraryCart.ItineraryCart>(sessionIDs.ToString());
                // Count() is the LINQ extension over the item list, so a cart with zero items
                // reaches the throw. A cart with at least one item goes on to the loop, even if no
                // item matches any branch.
                if (objItineraryCart.ItineraryItemList.Count() == 0)
                {
                    // An empty cart throws instead of returning, so the outer catch turns this
                    // into role-wise error text rather than passing this message through as the
                    // result.
                    throw new Exception("This PNR is Cancelled.");
                }
                // The if/else chain below has no final else. An item whose booking type matches
                // none of the listed types keeps its existing BookingDiv and IsCacheDiv untouched.
                foreach (var item in objItineraryCart.ItineraryItemList)
                {
                    // Booking types are compared by enum name, so the branches match on the name
                    // and not on the underlying numeric value.
                    if (item.BookingType.ToString() == En_BookingType.Air.ToString())
                    {
                        try
                        {
                            // Each case group prepares the flight result in session and then
                            // breaks to the shared rendering that follows the switch. A continue
                            // inside the switch applies to the foreach, so it skips rendering for
                            // this item only.
                            switch (item.Supplier.ToString())
                            {
                                // This is the only case that allocates a supplier session and
                                // passes true as the third ReadPNR argument. The other groups read
                                // with false and need no allocation.
                                case "Sabre":
                                    TalviNex.SabreWebservices.SabreSession objSession = null;
                                    string sabreConfig = "";
                                    // The shared setting is read fresh for every flight item of
                                    // this supplier and passed unchanged as the third GetSession
                                    // argument.
                                    sabreConfig = ObbeMex.Shared.Value("Sabre_IPCC");
                                    // A Sabre session is allocated before the PNR is read. It is
                                    // handed back with its security token after the read, and that
                                    // hand-back runs whether the read succeeded or failed.
                                    objSession = ObbeMex.Air.SessionAllocateWS.GetSession("Sabre", En_SessionPurpose.ReadPNR.ToString(), sabreConfig);
                                    // This inner try covers only the PNR read and the cancellation
                                    // checks. A failure here is handled by the catch below, which
                                    // releases the session, and not by the flight item's outer
                                    // catch.
                                    try
                                    {
                                        // ReadPNR leaves its result in session under m_oAirResult.
                                        // The result is read back from there instead of being
                                        // returned.
                                        AirSearchBL.ReadPNR(item.PNRNo, "Sabre", true);
                                        // The session key is switched from the cart key to the air
                                        // result key so the next line reads the result that
                                        // ReadPNR stored.
                                        sessionIDs = En_Session.m_oAirResult;
                                        // If ReadPNR throws, this read never happens and the catch
                                        // below runs instead.
                                        AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(sessionIDs.ToString());

                                        // A null result is not treated as cancelled here. Control
                                        // passes over both checks to the release and the shared
                                        // rendering, unlike the group further down, which returns
                                        // on null.
                                        if (objAirResult != null)
                                        {
                                            // Only the first journey is inspected. A result whose
                                            // first journey has flight details counts as live,
                                            // even if later journeys have none.
                                            if (objAirResult.AirResultFromTo != null)
                                            {
                                                // If AirResultFromTo is an empty list,
                                                // FirstOrDefault returns null and this line throws.
                                                // The catch below then handles it, and the item
                                                // is skipped.
                                                if (objAirResult.AirResultFromTo.FirstOrDefault().FlightDetails == null)
                                                {
                                                    // TempData carries the message to the next request.
                                                    // The returned string tells the caller directly, and
                                                    // the whole refresh stops before the cart is written
                                                    // back.
                                                    TempData["errormsg"] = Resources.GetResourceString("This PNR is Cancelled.");
                                                    ObbeMex.Air.SessionAllocateWS.UpdateSessionState(objSession.SecurityToken, false, "");
                                                    // The session token is released on the line above
                                                    // before returning, so this early exit does not
                                                    // leave the allocated session held.
                                                    return Resources.GetResourceString("This PNR is Cancelled.");
                                                }
                                            }
                                            else
                                            {
                                                // A result with no journey list at all is treated
                                                // the same as one whose first journey has no flight
                                                // details.
                                                TempData["errormsg"] = Resources.GetResourceString("This PNR is Cancelled.");
                                                ObbeMex.Air.SessionAllocateWS.UpdateSessionState(objSession.SecurityToken, false, "");
                                                return Resources.GetResourceString("This PNR is Cancelled.");
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // After a failed read this overload runs first, then the
                                        // token-based release, and the item is skipped.
                                        ObbeMex.Air.SessionAllocateWS.UpdateSessionState(false);
                                        // Both release calls run in this order before skipping the
                                        // item. The continue applies to the foreach, so later
                                        // items are still processed.
                                        ObbeMex.Air.SessionAllocateWS.UpdateSessionState(objSession.SecurityToken, false, "");
                                        // Because the removals near the end of the flight branch
                                        // are not reached, m_oAirResult and m_oPNRInfo keep
                                        // whatever this item left in them.
                                        continue;
                                    }
                                    // This is the release for the path where the read succeeded
                                    // and no cancellation was found. Each of the other exits from
                                    // this case releases the token on its own path.
                                    ObbeMex.Air.SessionAllocateWS.UpdateSessionState(objSession.SecurityToken, false, "");
                                    // break leaves the switch, so rendering and saving for this
                                    // item continue below the switch.
                                    break;
                                // In this group a null result or an empty journey list is not
                                // treated as cancelled. Control goes straight on to
                                // SetNamesToAirResult and the shared rendering.
                                case "GalileoUAPI":
                                case "Calviophp":
                                case "Hotels21":
                                case "Ihg":
                                case "Salamsair":
                                case "Flynas":
                                case "AccelerioTask":
                                case "Reslogic":
                                case "AmadeusV2":
                                case "Rezgateway":
                                case "Iati":
                                case "Airwish":
                                case "Vistara":
                                case "Goair":
                                case "FlynasOnepiece":
                                case "FlynasProduction":
                                case "Flynasmamaexpress":
                                case "FlynasmamaexpressProd":
                                case "FlynasNDCV3Mamaexpress":
                                case "FlynasNDCV3Mamaexpress_prod":
                                case "Fareboutique":
                                    // A flight with no PNR number is skipped entirely. No view is
                                    // rendered and no file is saved for it.
                                    if (!string.IsNullOrEmpty(item.PNRNo))
                                    {
                                        // ReadPNR is given the item's own supplier name. As in the
                                        // case above, its result is picked up from session under
                                        // m_oAirResult rather than taken as a return value.
                                        AirSearchBL.ReadPNR(item.PNRNo, item.Supplier.ToString(), false);
                                        sessionIDs = En_Session.m_oAirResult;
                                        AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(sessionIDs.ToString());
                                        // SetNamesToAirResult takes a list, so the single result
                                        // is wrapped in a one-element list to be passed in.
                                        List<AirResult> lstAirResult = new List<AirResult>();
                                        lstAirResult.Add(objAirResult);
                                        // lstAirResult[0] is the same object as objAirResult, so
                                        // the names SetNamesToAirResult fills in are already on
                                        // the object stored back below. ClassList is emptied
                                        // before the call.
                                        lstAirResult[0].ClassList = new List<string>();
                                        // Names are filled on the same object that is written back
                                        // on the next lines. The stored result therefore includes
                                        // them when the view reads it.
                                        AirSearchBL.SetNamesToAirResult(lstAirResult);
                                        sessionIDs = En_Session.m_oAirResult;
                                        // Writing back under the same key replaces the raw result
                                        // from ReadPNR with the named one.
                                        SessionHelper.SetObjectAsJson(sessionIDs.ToString(), objAirResult);
                                    }
                                    else
                                    {
                                        // No rendering happens for this item, so its BookingDiv
                                        // and IsCacheDiv keep their earlier values.
                                        continue;
                                    }
                                    // Execution continues after the switch with the shared
                                    // rendering.
                                    break;
                                // This group reads the PNR the same way as the group above but
                                // adds the cancellation checks that follow. Either check ends the
                                // whole refresh.
                                case "galileo1dispatcheraccess":
                                case "hititask":
                                case "OneworldAllianceProduction":
                                case "Tbotask":
                                case "Refertask":
                                case "supernova10":
                                case "Sabreumbrella":
                                case "Galileoumbrella20":
                                case "galileoworldspan":
                                case "Bisam":
                                case "Galileoumbrellaaccess":
                                case "GalileoNDC":
                                case "AstraTask":
                                case "RashTask":
                                case "MpireDivisional":
                                case "Manualonly":
                                case "OneworldAlliance":
                                case "LifestyleHolidays":
                                case "AirShopping":
                                case "OrderRetrieve":
                                case "Ttinteract":
                                case "Bravevo":
                                case "Airsial":
                                case "FlyDubai":
                                case "Jazeeraairways":
                                case "Airasia":
                                case "Aircosta":
                                case "Airevent":
                                case "Tbointeract":
                                case "AirArabia":
                                case "AirArabiaLIVE":
                                case "Airindiaexpress":
                                case "Airindiaexpressprod":
                                    if (!string.IsNullOrEmpty(item.PNRNo))
                                    {
                                        // The result lands in session under m_oAirResult and is
                                        // read back on the next two lines.
                                        AirSearchBL.ReadPNR(item.PNRNo, item.Supplier.ToString(), false);
                                        sessionIDs = En_Session.m_oAirResult;
                                        AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(sessionIDs.ToString());
                                        if (objAirResult != null)
                                        {
                                            // In this group, a result with no journeys counts as
                                            // cancelled and ends the whole refresh. The group
                                            // above does not make this check.
                                            if (objAirResult.AirResultFromTo.Count() == 0)
                                            {
                                                // This message is returned as plain text and is not
                                                // passed through Resources.GetResourceString, unlike
                                                // the first case. No supplier session was allocated,
                                                // so nothing is released before returning.
                                                TempData["errormsg"] = "This PNR is Cancelled.";
                                                return "This PNR is Cancelled.";
                                            }
                                        }
                                        else
                                        {
                                            // A null result also ends the whole refresh. Items
                                            // already rendered earlier in the loop keep their
                                            // files on disk, but the cart is not saved to session.
                                            TempData["errormsg"] = "This PNR is Cancelled.";
                                            return "This PNR is Cancelled.";
                                        }
                                        // The naming steps repeat those of the group above. They
                                        // run only when the result has at least one journey.
                                        List<AirResult> lstAirResult = new List<AirResult>();
                                        lstAirResult.Add(objAirResult);
                                        lstAirResult[0].ClassList = new List<string>();
                                        AirSearchBL.SetNamesToAirResult(lstAirResult);
                                        sessionIDs = En_Session.m_oAirResult;
                                        SessionHelper.SetObjectAsJson(sessionIDs.ToString(), objAirResult);
                                    }
                                    else
                                    {
                                        // A missing PNR number skips only this item. It is not
                                        // treated as a cancellation.
                                        continue;
                                    }
                                    break;
                                case "QatarAirWays":
                                    // QatarAirWays bookings are rebuilt from the stored booking,
                                    // segment and passenger rows instead of being read again from
                                    // the supplier.
                                    if (!string.IsNullOrEmpty(objItineraryCart.MasterPNRNo.ToString()))
                                    {
                                        MELTAFEN.Models.BookMaster bookmasterdets = new MELTAFEN.Models.BookMaster();
                                        List<MELTAFEN.Models.BookPaxDetails> bookpaxdets = new List<MELTAFEN.Models.BookPaxDetails>();
                                        List<MELTAFEN.Models.BookingSegment> bookSegment = new List<MELTAFEN.Models.BookingSegment>();
                                        // The lookup is by the item's PNR number, which can return
                                        // bookings that belong to other master PNRs.
                                        List<MELTAFEN.Models.BookMaster> lstbookmaster = VALDEDOR.Air.AirBookingsBL.Fetch_Bookings_ByPNR(item.PNRNo); //To Fetch BookMaster Details
                                        // Several bookings can share one PNR, so only the one
                                        // belonging to this cart's master PNR is used. If none
                                        // matches, the next line throws and the item is skipped.
                                        bookmasterdets = lstbookmaster.Where(b => b.MasterPNRNo == objItineraryCart.MasterPNRNo).FirstOrDefault();
                                        // Passenger rows and segment rows are both fetched by the
                                        // matched booking's id. They therefore describe the same
                                        // booking as bookmasterdets.
                                        bookpaxdets = VALDEDOR.BookingBL.Fetch_By_BookingID(bookmasterdets.BookingId);
                                        // Segments are used in the order this call returns them.
                                        // The first and last of each journey are taken as its
                                        // endpoints further down.
                                        bookSegment = VALDEDOR.BookingBL.FetchSegment_By_BookingID(bookmasterdets.BookingId);
                                        // One journey is built for a one-way booking and two for
                                        // "RoundTrip". Any other journey type is treated as
                                        // one-way.
                                        int tripfrom = 1; //One Way
                                        // The comparison is an exact, case-sensitive string match,
                                        // so a value such as "roundtrip" builds only one journey.
                                        if (bookmasterdets.AirJourneyType == "RoundTrip") { tripfrom = 2; }
                                        // The result is built in memory with the booking's PNR and
                                        // provider code. It has an empty journey list that the
                                        // loop below fills.
                                        AirResult objAir = new AirResult()
                                        {
                                            Supplier = En_Provider.QatarAirWays.ToString(),
                                            PNRNo = bookmasterdets.PNRNo,
                                            AirlinePNRNo = bookmasterdets.TP_ProviderCode,
                                            IsA2A = Convert.ToBoolean(bookmasterdets.IsA2A),
                                            AirResultFromTo = new List<AirResultFromTo>()
                                        };

                                        // f is 0 for the outbound journey and 1 for the return
                                        // journey. The outer loop therefore runs once or twice,
                                        // and every segment row is scanned on each pass.
                                        for (int f = 0; f < tripfrom; f++)
                                        {
                                            // A fresh journey object is created on each pass, so
                                            // segments matched for the return journey never mix
                                            // with the outbound ones.
                                            AirResultFromTo objAirResultFromTo = new AirResultFromTo();
                                            objAirResultFromTo.FlightDetails = new List<FlightDetails>();

                                            // All segments are tested on each pass, so matching
                                            // depends only on the airport codes and not on each
                                            // segment's position in the list.
                                            for (int i = 0; i < bookSegment.Count; i++)
                                            {
                                                if (f == 0)
                                                {
                                                    // A segment joins the outbound journey when it
                                                    // leaves the booking's origin or lands at the
                                                    // booking's destination. For a DOH to LHR booking
                                                    // with segments DOH-MUC, MUC-LHR and LHR-DOH, the
                                                    // first two are outbound. A middle connection
                                                    // touching neither airport is not picked up.
                                                    if (bookmasterdets.AirDepartureCode == bookSegment[i].DeptCode || bookmasterdets.AirArrivalCode == bookSegment[i].ArrivalCode)
                                                    {
                                                        FlightDetails objFlightDetails = new FlightDetails();
                                                        objFlightDetails.DepartureLocation = bookSegment[i].DeptCode;
                                                        objFlightDetails.ArrivalLocation = bookSegment[i].ArrivalCode;
                                                        objFlightDetails.AirlineCode = bookSegment[i].Airline;
                                                        objFlightDetails.FlightNo = bookSegment[i].FlightNo;
                                                        objFlightDetails.FlightClass = bookSegment[i].ClassName;
                                                        objFlightDetails.ArrivalDateTime = Convert.ToDateTime(bookSegment[i].ArrivalDatetime);
                                                        // Stored segments carry one time per end, so the GMT
                                                        // fields get the same local value.
                                                        objFlightDetails.ArrivalDateTimeGMT = Convert.ToDateTime(bookSegment[i].ArrivalDatetime);
                                                        objFlightDetails.DepartureDateTime = Convert.ToDateTime(bookSegment[i].DeptDateTime);
                                                        objFlightDetails.DepartureDateTimeGMT = Convert.ToDateTime(bookSegment[i].DeptDateTime);
                                                        // Every rebuilt segment is marked "Confirm",
                                                        // whatever status the stored segment row might
                                                        // carry.
                                                        objFlightDetails.Status = "Confirm";
                                                        objFlightDetails.StatusCode = "Confirm";
                                                        // Both PNR fields of every segment come from the
                                                        // booking record, not from the segment row.
                                                        objFlightDetails.SystemPNRNo = bookmasterdets.PNRNo;
                                                        objFlightDetails.AirlinePNRNo = bookmasterdets.TP_ProviderCode;
                                                        objAirResultFromTo.FlightDetails.Add(objFlightDetails);
                                                    }
                                                }
                                                else if (f == 1)
                                                {
                                                    // The return journey takes segments that leave the
                                                    // booking's destination or land back at its origin.
                                                    // In the example above, that is LHR-DOH.
                                                    if (bookmasterdets.AirArrivalCode == bookSegment[i].DeptCode || bookmasterdets.AirDepartureCode == bookSegment[i].ArrivalCode)
                                                    {
                                                        FlightDetails objFlightDetails = new FlightDetails();
                                                        objFlightDetails.DepartureLocation = bookSegment[i].DeptCode;
                                                        objFlightDetails.ArrivalLocation = bookSegment[i].ArrivalCode;
                                                        objFlightDetails.AirlineCode = bookSegment[i].Airline;
                                                        objFlightDetails.FlightNo = bookSegment[i].FlightNo;
                                                        objFlightDetails.FlightClass = bookSegment[i].ClassName;
                                                        objFlightDetails.ArrivalDateTime = Convert.ToDateTime(bookSegment[i].ArrivalDatetime);
                                                        objFlightDetails.ArrivalDateTimeGMT = Convert.ToDateTime(bookSegment[i].ArrivalDatetime);
                                                        objFlightDetails.DepartureDateTime = Convert.ToDateTime(bookSegment[i].DeptDateTime);
                                                        objFlightDetails.DepartureDateTimeGMT = Convert.ToDateTime(bookSegment[i].DeptDateTime);
                                                        objFlightDetails.Status = "Confirm";
                                                        objFlightDetails.StatusCode = "Confirm";
                                                        objFlightDetails.SystemPNRNo = bookmasterdets.PNRNo;
                                                        objFlightDetails.AirlinePNRNo = bookmasterdets.TP_ProviderCode;
                                                        objAirResultFromTo.FlightDetails.Add(objFlightDetails);
                                                    }
                                                }
                                            }
                                            // If no segment matched a journey, FlightDetails[0]
                                            // throws and the whole flight item is skipped.
                                            int cnt = objAirResultFromTo.FlightDetails.Count;
                                            // The journey's departure comes from its first matched
                                            // segment. For outbound segments DOH-MUC and MUC-LHR,
                                            // the journey departs from DOH at the DOH-MUC
                                            // departure time.
                                            objAirResultFromTo.DepartureLocation = objAirResultFromTo.FlightDetails[0].DepartureLocation.ToString();
                                            objAirResultFromTo.DepartureDateTime = objAirResultFromTo.FlightDetails[0].DepartureDateTime;
                                            objAirResultFromTo.DepartureDateTimeGMT = objAirResultFromTo.FlightDetails[0].DepartureDateTimeGMT;
                                            // cnt - 1 picks the last matched segment. In the same
                                            // example, the journey arrives at LHR at the MUC-LHR
                                            // arrival time.
                                            objAirResultFromTo.ArrivalLocation = objAirResultFromTo.FlightDetails[cnt - 1].ArrivalLocation.ToString();
                                            objAirResultFromTo.ArrivalDateTime = objAirResultFromTo.FlightDetails[cnt - 1].ArrivalDateTime;
                                            objAirResultFromTo.ArrivalDateTimeGMT = objAirResultFromTo.FlightDetails[cnt - 1].ArrivalDateTimeGMT;
                                            // The journey's airline is the first segment's
                                            // airline, even if later segments are flown by another
                                            // carrier.
                                            objAirResultFromTo.AirlineCode = objAirResultFromTo.FlightDetails[0].AirlineCode.ToString();
                                            // The duration is computed from the first departure to
                                            // the last arrival, so connection time is included.
                                            objAirResultFromTo.Duration = ZentaVik.Utility.DateTimeUtil.TimeDiffrence(objAirResultFromTo.DepartureDateTime, objAirResultFromTo.ArrivalDateTime);
                                            // Journeys are added in order, outbound first and then
                                            // return.
                                            objAir.AirResultFromTo.Add(objAirResultFromTo);
                                        }
                                        // This request is built from the stored passenger rows. It
                                        // is later placed in m_PaymentUsedPax, where the shared
                                        // rendering reads it as the view's model.
                                        PassengerDetailsRequest objPaxRequest = new PassengerDetailsRequest();
                                        objPaxRequest.PassengerDetails = new List<PassengerDetails>();
                                        // Passengers are added in the order the booking rows come
                                        // back. That order also sets their name numbers.
                                        for (int p = 0; p < bookpaxdets.Count; p++)
                                        {
                                            PassengerDetails objPax = new PassengerDetails();
                                            // Name numbers run "1.1", "2.1", "3.1" in passenger
                                            // order.
                                            objPax.NameNumber = (objPaxRequest.PassengerDetails.Count() + 1).ToString() + ".1";
                                            // Passenger types other than ADT, CHD and SNR keep the
                                            // default Type value.
                                            if (bookpaxdets[p].Type == En_PaxType.ADT.ToString())
                                            {
                                                objPax.Type = En_PaxType.ADT;
                                            }
                                            if (bookpaxdets[p].Type == En_PaxType.CHD.ToString())
                                            {
                                                objPax.Type = En_PaxType.CHD;
                                            }
                                            if (bookpaxdets[p].Type == En_PaxType.SNR.ToString())
                                            {
                                                objPax.Type = En_PaxType.SNR;
                                            }
                                            // The stored LastName goes into SurName, the field
                                            // whose value the shared rendering later upper-cases.
                                            objPax.FirstName = bookpaxdets[p].FirstName;
                                            objPax.SurName = bookpaxdets[p].LastName;
                                            objPax.Title = bookpaxdets[p].Title;
                                            // A null date of birth converts to the minimum date
                                            // rather than failing.
                                            objPax.DateOfBirth = Convert.ToDateTime(bookpaxdets[p].DOB);
                                            objPax.DocumentNumber = bookpaxdets[p].DocumentNumber;
                                            objPax.DocumentIssueCountry = bookpaxdets[p].DocumentCountry;
                                            objPax.DocumentNationalityCountry = bookpaxdets[p].DocumentNationality;
                                            // The document expiry date is converted the same way,
                                            // so a null value converts to the minimum date.
                                            objPax.DocumentExpireDate = Convert.ToDateTime(bookpaxdets[p].DocumentExpireDate);
                                            objPax.CostCenterName = bookpaxdets[p].CostCentreName;
                                            // The date of issue for every passenger is the booking
                                            // date, not a value from the passenger row.
                                            objPax.DateOfIssue = bookmasterdets.BookDate;
                                            // The null checks on email, phone and ticket number
                                            // keep the new object's default values when a row has
                                            // none. An empty string is still copied over.
                                            if (bookpaxdets[p].Email != null)
                                            {
                                                objPax.Email = bookpaxdets[p].Email;
                                            }
                                            if (bookpaxdets[p].Phone != null)
                                            {
                                                objPax.Phone_PhoneNumber = bookpaxdets[p].Phone;
                                            }
                                            if (bookpaxdets[p].TicketNo != null)
                                            {
                                                objPax.eTicketNumber = bookpaxdets[p].TicketNo;
                                            }
                                            objPaxRequest.PassengerDetails.Add(objPax);
                                        }
                                        // Contact details for the request come from the first
                                        // passenger. An empty passenger list throws here.
                                        objPaxRequest.Email = bookpaxdets[0].Email;
                                        objPaxRequest.Phone_PhoneNumber = bookpaxdets[0].Phone;

                                        // The rebuilt result goes through the same naming step as
                                        // results read from a supplier. This keeps the rendered
                                        // page consistent across cases.
                                        List<AirResult> lstAirResult = new List<AirResult>();
                                        lstAirResult.Add(objAir);
                                        lstAirResult[0].ClassList = new List<string>();
                                        AirSearchBL.SetNamesToAirResult(lstAirResult);
                                        // Both results are placed in session because the shared
                                        // rendering below reads them from there.
                                        SessionHelper.SetObjectAsJson(En_Session.m_oAirResult.ToString(), objAir);
                                        // This write means the flight view gets passengers from
                                        // the stored rows, even though no supplier read took
                                        // place.
                                        SessionHelper.SetObjectAsJson(En_Session.m_PaymentUsedPax.ToString(), objPaxRequest);
                                    }
                                    // The case always breaks to the shared rendering, including
                                    // when the master PNR check skipped all the building above.
                                    break;
                                // Suppliers not listed above produce no confirmation and leave the
                                // item as it was.
                                default:
                                    continue;
                            }

                            // The PNR info key is read and written back unchanged before
                            // rendering. The same key is removed again after the file is saved.
                            sessionIDs = En_Session.m_oPNRInfo;
                            // The value read here comes from whatever last wrote m_oPNRInfo.
                            // Nothing in the cases above writes it.
                            TalviNex.SabreWebservices.Air.PNR_info objPNRInfo = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(sessionIDs.ToString());
                            // Storing the value again under the same key does not alter it. This
                            // write only repeats what was read.
                            SessionHelper.SetObjectAsJson(sessionIDs.ToString(), objPNRInfo);

                            // The names are upper-cased only on this copy. It is passed to the
                            // view as its model and not saved back to session.
                            PassengerDetailsRequest objPassengerRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.m_PaymentUsedPax.ToString());
                            // When no passenger request is in session, the view receives a null
                            // model.
                            if (objPassengerRequest != null)
                            {
                                // ForEach runs over the copy's list, so the names upper-cased here
                                // never reach session.
                                objPassengerRequest.PassengerDetails.ForEach(z =>
                                {
                                    // A passenger with a null first name or surname throws here,
                                    // and the catch at the end of the flight branch skips the
                                    // item.
                                    z.FirstName = z.FirstName.ToUpper();
                                    z.SurName = z.SurName.ToUpper();
                                });
                            }

                            // This reads back the result that the chosen case left in
                            // m_oAirResult. For the first case that is the result ReadPNR stored,
                            // and for the rebuilt case it is the object built from stored rows.
                            AirResult objBookedAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.m_oAirResult.ToString());
                            // NewBookingId ties the rendered reservation to this cart item's
                            // booking.
                            objBookedAirResult.NewBookingId = item.BookingId;
                            // The view reads NewBookingId from session, so the result is stored
                            // again after the id is set.
                            SessionHelper.SetObjectAsJson(En_Session.m_oAirResult.ToString(), objBookedAirResult);

                            // An empty B2B_SupplierRemarks value counts as 0, and only 1 sets the
                            // flag. Any non-numeric value throws, and the flight item is skipped.
                            // The flag is never cleared here.
                            int supplierRemarks = Convert.ToInt32(string.IsNullOrEmpty(ObbeMex.Shared.Value("B2B_SupplierRemarks")) ? "0" : ObbeMex.Shared.Value("B2B_SupplierRemarks"));
                            // Only the exact value 1 sets the flag. For example, 2 leaves it as it
                            // was.
                            if (supplierRemarks == 1)
                            {
                                // The flag is stored as the text "true" directly in
                                // HttpContext.Session, not through the JSON helper.
                                HttpContext.Session.SetString(En_Session.m_IsSupplierRemarks.ToString(), "true");
                            }

                            // The reservation view reads its flight data from session, so the
                            // session writes above must happen first. A page without a "divPrint"
                            // element throws, and the item is skipped.
                            string view = Helper.viewtostring(this, "~/Areas/Flight/Views/Home/Reservation/LORRADEX/Reservation.cshtml", objPassengerRequest);
                            // HtmlAgilityPack parses the rendered page so the printable element
                            // can be found by its id.
                            HtmlDocument doc = new HtmlDocument();
                            doc.LoadHtml(view);
                            // OuterHtml includes the divPrint element itself, not just its
                            // children. The saved file therefore keeps the wrapper element.
                            string strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;
                            int ipercount = 0;
                            // The search id is looked up only for a positive booking id. Otherwise
                            // the prefix stays 0.
                            if (item.BookingId > 0)
                            {
                                // The looked-up search id forms the first part of the saved file
                                // name.
                                ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                            }
                            // The file name is "<search id>_<booking id>", for example search 4521
                            // and booking 9876 give "4521_9876". A booking id of 0 or less gives a
                            // search id prefix of 0.
                            string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                            // Every product saves to the same folder with the same document name
                            // argument. Only the file name tells them apart.
                            VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                            // The same fragment that was saved to the file is kept on the cart
                            // item. It reaches session when the cart is written back after the
                            // loop.
                            item.BookingDiv = strItineaiarydiv;
                            // IsCacheDiv is set to false on every item this method renders.
                            item.IsCacheDiv = false;

                            // The flight keys are cleared so the next flight item does not pick up
                            // this result.
                            HttpContext.Session.Remove(En_Session.m_oAirResult.ToString());
                            // m_PaymentUsedPax is not removed here, so its passenger request stays
                            // in session after the item.
                            HttpContext.Session.Remove(En_Session.m_oPNRInfo.ToString());
                            // The item is finished, so the loop moves straight to the next cart
                            // item.
                            continue;
                        }
                        catch (Exception)
                        {
                            // Any failure in the flight branch, whether reading, converting,
                            // rendering or saving, skips only this item. The refresh still ends
                            // with "success" if nothing else fails.
                            continue;
                        }
                    }
                    else if (item.BookingType.ToString() == En_BookingType.Hotel.ToString())
                    {
                        // A failure anywhere in this try abandons the remaining passenger rows of
                        // this hotel item. Rows already rendered keep their saved file and
                        // BookingDiv.
                        try
                        {
                            // For these suppliers, booking details are loaded only from the first
                            // passenger row. Other suppliers reload them for every row.
                            List<string> lstHotelSupplier = new List<string>
                            {
                                "GTA", "GIMMONIX", "GIMMONIXII", "GimmonixmultipleTest", "Sabreumbrella", "GimmonixmultipleLive",
                                "Hotelbedsmultipleapi3dotx", "Hotelbedsmultiplev3", "WHResTest", "WHResProd", "GTATest", "GTATest23",
                                "GTAProd", "Viator", "Cleartrip", "Expedia", "HBS3dot3", "Webbeds", "Godo", "HB3dotX", "Iwtx",
                                "Agoda", "BeMyGuest", "Tripjack"
                            };
                            // These suppliers stop at the second passenger row, so their booking
                            // is rendered once. For other suppliers each row renders again and
                            // saves to the same file name, so the last row's page is what remains.
                            List<string> lstSingleBookingSupplier = new List<string>
                            {
                                "GTA", "GIMMONIX", "GIMMONIXII", "GimmonixmultipleTest", "Sabreumbrella", "GimmonixmultipleLive",
                                "Hotelbedsmultipleapi3dotx", "Hotelbedsmultiplev3", "WHResTest"
                            };

                            // Rows are fetched by the cart item's booking id. The voided ones are
                            // removed on the next line.
                            List<MELTAFEN.Models.BookPaxDetails> bookMasterList = VALDEDOR.BookingBL.FetchBooking_PaxDetails(item.BookingId);
                            // Voided passenger rows are left out before any rendering.
                            bookMasterList.RemoveAll(x => x.VoidedBy.HasValue);
                            // iii counts the rows that passed the order-only check. It decides
                            // whether booking details load again and when single-booking suppliers
                            // stop.
                            int iii = 0;

                            // Each remaining passenger row can render and save the confirmation
                            // again under the same file name.
                            foreach (var book in bookMasterList)
                            {
                                // The booking record is fetched using the row's own BookingId. Its
                                // Supplier value decides which of the two supplier lists applies.
                                MELTAFEN.Models.BookMaster BookingMaster = VALDEDOR.BookingBL.Fetch_By_BookingId(book.BookingId);
                                // The signed-in user is read from session for each row. A null
                                // value means no authorised user is stored.
                                MELTAFEN.Models.vw_Users objAuthorizedUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.m_objAuthorisedUsersDetails.ToString());
                                // An order-only booking blanks this item's page. An anonymous user
                                // ends the whole refresh with an error. A logged-in user only
                                // moves to the next passenger row, since this continue belongs to
                                // the inner loop.
                                if (BookingMaster.PaymentType.Trim() == En_PaymentType.OrderOnly.ToString())
                                {
                                    // The page is blanked before the user check, so a logged-in
                                    // user gets an empty BookingDiv for this item unless a later
                                    // row renders again.
                                    item.BookingDiv = "";
                                    // Only a session with no authorised user ends the whole
                                    // refresh here.
                                    if (objAuthorizedUser == null)
                                    {
                                        res = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.BookingOrder, System.Reflection.MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("This superpnr is orderonly.", true, "")), ""), false);
                                        // The returned text is the role-wise error for the
                                        // order-only message. The cart is not written back to
                                        // session.
                                        return res;
                                    }
                                    else
                                    {
                                        // Skipping the row also skips the increment of iii, so the
                                        // next non-order-only row is treated as the first.
                                        continue;
                                    }
                                }

                                // The booking details load runs for the first row of every
                                // supplier, and for every row of suppliers not in
                                // lstHotelSupplier.
                                if (!(lstHotelSupplier.Contains(BookingMaster.Supplier) && iii > 0))
                                {
                                    // Resetting only when iii is 0 leaves the session keys alone
                                    // for the repeat loads of suppliers outside lstHotelSupplier.
                                    if (iii == 0)
                                    {
                                        // The search and passenger keys are emptied before the
                                        // first load, so values from an earlier hotel item cannot
                                        // carry over into this one.
                                        SessionHelper.SetObjectAsJson(En_Session.m_objHotelSearchCriteria.ToString(), null);
                                        SessionHelper.SetObjectAsJson(En_Session.m_objHotelPassengerDetailsRequest.ToString(), null);
                                    }
                                    // The exact supplier name "Iwtx" is matched, so other names
                                    // get no passenger list under this key.
                                    if (BookingMaster.Supplier == "Iwtx")
                                    {
                                        // Iwtx reads the full, non-voided passenger list from this
                                        // session key.
                                        SessionHelper.SetObjectAsJson("lstBookPaxDetails", bookMasterList);
                                    }
                                    // After this call, the code below reads
                                    // m_objHotelSearchCriteria and
                                    // m_objHotelPassengerDetailsRequest back from session. On the
                                    // first row, those keys hold only what this call stored, since
                                    // they were set to null just before.
                                    VALDEDOR.Hotel.HotelBookingBL.GetBookingDetails(book, BookingMaster);
                                }

                                // Suppliers in lstHotelSupplier but not in this list skip repeat
                                // loads yet still render once per row.
                                if (lstSingleBookingSupplier.Contains(BookingMaster.Supplier))
                                {
                                    // For GTA and GIMMONIX, the rate basis name of rooms matching
                                    // this row's room type is taken from the row's room category.
                                    if (BookingMaster.Supplier == "GTA" || BookingMaster.Supplier == "GIMMONIX")
                                    {
                                        // The criteria come from session as stored by the details
                                        // load on the first row. Later rows of these suppliers do
                                        // not reload them.
                                        TalviNex.Hotel.Hotel_Search_RQ objRoomCriteria = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.m_objHotelSearchCriteria.ToString());
                                        // Only rooms whose selected room type name equals this
                                        // row's RoomType are changed. Other rooms keep their rate
                                        // basis name.
                                        objRoomCriteria.RoomDetail.Where(x => x.Room_BookingDetail.Selected_RoomTypeName == book.RoomType).ToList().ForEach(y => y.Room_BookingDetail.Selected_RateBasisName = book.RoomCategory);
                                        // The changed criteria are stored again so the render
                                        // below sees the new rate basis name.
                                        SessionHelper.SetObjectAsJson(En_Session.m_objHotelSearchCriteria.ToString(), objRoomCriteria);
                                    }
                                    // The check runs before iii is incremented, so the first row
                                    // goes through and the second row stops the loop.
                                    if (iii > 0)
                                    {
                                        // break leaves the passenger-row loop, not the branch. The
                                        // item ends with the first row's rendering.
                                        break;
                                    }
                                }

                                // The counter moves up only for rows that get this far. A row
                                // skipped by the order-only continue, or stopped by the break
                                // above, does not count.
                                iii = iii + 1;

                                // The criteria are read again here because the steps above may
                                // have changed the stored value.
                                TalviNex.Hotel.Hotel_Search_RQ objSearchCriteria = SessionHelper.GetObjectFromJson<TalviNex.Hotel.Hotel_Search_RQ>(En_Session.m_objHotelSearchCriteria.ToString());

                                // Both confirmation-number steps are skipped when no criteria are
                                // in session.
                                if (objSearchCriteria != null)
                                {
                                    // A confirmation number on the booking overrides the one in
                                    // the search criteria.
                                    if (!string.IsNullOrEmpty(BookingMaster.HCN_No))
                                    {
                                        objSearchCriteria.HCN_No = BookingMaster.HCN_No;
                                        SessionHelper.SetObjectAsJson(En_Session.m_objHotelSearchCriteria.ToString(), objSearchCriteria);
                                    }

                                    // A confirmation number that exists only in the search
                                    // criteria is copied to the booking. The update affects the
                                    // row only while its HCN_No is null or empty, so it never
                                    // replaces an existing value.
                                    if (!string.IsNullOrEmpty(objSearchCriteria.HCN_No))
                                    {
                                        // The in-memory booking also takes the number, so later
                                        // steps in this row see it even if the database row
                                        // already had one.
                                        BookingMaster.HCN_No = objSearchCriteria.HCN_No;
                                        // A new data context is opened for the single update
                                        // command and disposed right after it.
                                        using (MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities())
                                        {
                                            // Single quotes in the number are doubled so they stay
                                            // inside the SQL string literal.
                                            db.ExecuteStoreCommand("update BookMaster set HCN_No =  '" + objSearchCriteria.HCN_No.Replace("'", "''") + "' where isnull(HCN_No,'') = ''and BookingId = " + BookingMaster.BookingId + "");
                                        }
                                    }
                                }

                                // If no search criteria were left in session, this throws and the
                                // hotel item is skipped.
                                objSearchCriteria.NewBookingId = BookingMaster.BookingId;
                                // The view reads NewBookingId from the stored criteria, so the
                                // criteria are written back before rendering.
                                SessionHelper.SetObjectAsJson(En_Session.m_objHotelSearchCriteria.ToString(), objSearchCriteria);

                                // A missing passenger request leaves the special request as it
                                // was, and the render goes ahead.
                                TalviNex.Hotel.PassengerDetailsRequest objPaxRequest = SessionHelper.GetObjectFromJson<TalviNex.Hotel.PassengerDetailsRequest>(En_Session.m_objHotelPassengerDetailsRequest.ToString());

                                // The stored special request replaces the session one only when
                                // the booking has one.
                                if (objPaxRequest != null && !string.IsNullOrEmpty(BookingMaster.HotelSpecialRequest))
                                {
                                    // An empty stored special request leaves the session value
                                    // unchanged.
                                    objPaxRequest.SpecialRequest = BookingMaster.HotelSpecialRequest;
                                    SessionHelper.SetObjectAsJson(En_Session.m_objHotelPassengerDetailsRequest.ToString(), objPaxRequest);
                                }

                                // No model is passed. The hotel view reads the criteria and
                                // passenger request from session.
                                string view = Helper.viewtostring(this, "~/Areas/Hotel/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", null);
                                HtmlDocument doc = new HtmlDocument();
                                doc.LoadHtml(view);
                                // An element with id divPrint must be in the rendered page, or the
                                // item is abandoned through the catch below.
                                string strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;

                                // The search id lookup runs again for each passenger row, even
                                // though it uses the same cart item id each time.
                                int ipercount = 0;
                                if (item.BookingId > 0)
                                {
                                    ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                                }
                                // Every row of the item produces the same file name, so each save
                                // replaces the previous one.
                                string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                                VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                                // BookingDiv is overwritten by each rendered row, so it ends up
                                // holding the last rendered page.
                                item.BookingDiv = strItineaiarydiv;
                                item.IsCacheDiv = false;
                            }
                        }
                        catch (Exception)
                        {
                            // The exception is dropped without a message, and the loop moves to
                            // the next cart item.
                            continue;
                        }
                    }
                    else if (item.BookingType.ToString() == En_BookingType.Insurance.ToString())
                    {
                        // The insurance page is rebuilt entirely from stored booking and passenger
                        // rows. Nothing is read again from a supplier apart from the policy link.
                        try
                        {
                            // The booking record is fetched once for the whole item. Unlike the
                            // hotel branch, this is not done per passenger row.
                            MELTAFEN.Models.BookMaster objBookMaster = VALDEDOR.BookingBL.Fetch_By_BookingId(item.BookingId);
                            MELTAFEN.Models.vw_Users objAuthorizedUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.m_objAuthorisedUsersDetails.ToString());
                            // A null PaymentType throws on Trim, and the item is skipped by the
                            // catch below.
                            if (objBookMaster.PaymentType.Trim() == En_PaymentType.OrderOnly.ToString())
                            {
                                // The page is blanked before the user check, so even a logged-in
                                // user leaves this item with an empty BookingDiv.
                                item.BookingDiv = "";
                                if (objAuthorizedUser == null)
                                {
                                    res = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.BookingOrder, System.Reflection.MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("This superpnr is orderonly.", true, "")), ""), false);
                                    // The whole refresh stops here, and items already rendered are
                                    // not saved back to session.
                                    return res;
                                }
                                else
                                {
                                    // This continue is outside any inner loop, so it moves
                                    // straight to the next cart item.
                                    continue;
                                }
                            }
                            // Fresh request objects are built for each item, so no insurance
                            // values carry over from an earlier item.
                            TalviNex.Insurance.Ins_Search_RQ objSearchCriteria = new TalviNex.Insurance.Ins_Search_RQ();
                            TalviNex.Insurance.PassengerDetailsRequest objPaxRequest = new TalviNex.Insurance.PassengerDetailsRequest();

                            // All passenger rows are used here. Unlike the hotel branch, voided
                            // rows are not removed.
                            List<MELTAFEN.Models.BookPaxDetails> bookMasterList = VALDEDOR.BookingBL.FetchBooking_PaxDetails(item.BookingId);
                            objPaxRequest.PassengerDetails = new List<TalviNex.Insurance.PassengerDetails>();

                            // Each row adds one passenger with name, email and type. These are the
                            // only passenger fields the insurance request gets from the rows.
                            foreach (var book in bookMasterList)
                            {
                                TalviNex.Insurance.PassengerDetails objPax = new TalviNex.Insurance.PassengerDetails();
                                objPax.FirstName = book.FirstName;
                                objPax.LastName = book.LastName;
                                objPax.Email = book.Email;
                                // Enum.Parse throws on a passenger type with no matching member,
                                // and the insurance item is then skipped.
                                objPax.Type = (En_PaxType)Enum.Parse(typeof(En_PaxType), book.Type);
                                objPaxRequest.PassengerDetails.Add(objPax);
                            }

                            // Passenger types other than ADT, CHD and SNR are left out of all
                            // three counts.
                            objSearchCriteria.NumberOfAdult = (short)objPaxRequest.PassengerDetails.Where(p => p.Type.ToString() == En_PaxType.ADT.ToString()).Count();
                            // Children are counted by comparing enum names, the same way as
                            // adults.
                            objSearchCriteria.NumberOfChildren = (short)objPaxRequest.PassengerDetails.Where(p => p.Type.ToString() == En_PaxType.CHD.ToString()).Count();
                            // Seniors are counted the same way. For example, 2 ADT, 1 CHD and 1
                            // INF rows give 2, 1 and 0.
                            objSearchCriteria.NumberOfSenior = (short)objPaxRequest.PassengerDetails.Where(p => p.Type.ToString() == En_PaxType.SNR.ToString()).Count();
                            // A new selected product is created, and every product field below is
                            // taken from the booking record.
                            objSearchCriteria.SelectedProduct = new TalviNex.Insurance.Ins_Selected_Product();
                            objSearchCriteria.SelectedProduct.PolicyNumber = objBookMaster.Ins_PolicyNumber;

                            // The supplier name is copied as stored. It also decides which
                            // product-parsing path runs below.
                            objSearchCriteria.Supplier = objBookMaster.Supplier;

                            if (objBookMaster.Supplier == En_InsuranceSupplier.XMLWorld.ToString())
                            {
                                // Spaces, hyphens and parentheses are removed before matching, so
                                // "Premier Traveler" becomes "PremierTraveler". Each test checks
                                // the cleaned name, so a later, longer match overrides an earlier,
                                // shorter one.
                                string product = objBookMaster.Ins_Product.Replace(" ", "");

                                // Hyphens and parentheses are removed as well, so "Single-Entry
                                // (Inbound)" becomes "SingleEntryInbound".
                                product = product.Replace("-", "");
                                product = product.Replace("(", "");
                                product = product.Replace(")", "");
                                // Only the lower-case copy is tested, so matching ignores case. If
                                // nothing matches, product keeps the cleaned original spelling for
                                // the parse.
                                string productName = product.ToLower();

                                // The three plain traveller names are tested before their annual
                                // forms, so a name that contains both ends on the annual one.
                                if (productName.Contains("elitetraveler"))
                                {
                                    product = "EliteTraveler";
                                }
                                if (productName.Contains("premiertraveler"))
                                {
                                    product = "PremierTraveler";
                                }
                                if (productName.Contains("standardtraveler"))
                                {
                                    product = "StandardTraveler";
                                }

                                // For example, "Elite Traveler Annual" first matches
                                // "elitetraveler" and then "elitetravelerannual", so it ends as
                                // EliteTravelerAnnual.
                                if (productName.Contains("elitetravelerannual"))
                                {
                                    product = "EliteTravelerAnnual";
                                }
                                if (productName.Contains("premiertravelerannual"))
                                {
                                    product = "PremierTravelerAnnual";
                                }
                                if (productName.Contains("standardtravelerannual"))
                                {
                                    product = "StandardTravelerAnnual";
                                }

                                // A name containing both "singleentry" and "multipleentry" ends as
                                // MultipleEntry, because that test runs later.
                                if (productName.Contains("singleentry"))
                                {
                                    product = "SingleEntry";
                                }
                                if (productName.Contains("multipleentry"))
                                {
                                    product = "MultipleEntry";
                                }
                                // For example, "Inbound 200K MEDEX NO EXCESS Multiple Entry" first
                                // becomes MultipleEntry, then this longer test turns it into
                                // Inbound200KMEDEXNOEXCESSMultipleEntry.
                                if (productName.Contains("inbound200kmedexnoexcessmultipleentry"))
                                {
                                    product = "Inbound200KMEDEXNOEXCESSMultipleEntry";
                                }
                                if (productName.Contains("inbound200kmedexnoexcesssingleentry"))
                                {
                                    product = "Inbound200KMEDEXNOEXCESSSingleEntry";
                                }

                                // The name set here ends in SingleEntry even though the tested
                                // text does not include it. The text only needs to contain the
                                // COVID product wording.
                                if (productName.Contains("inboundcovidonly150kwithexcess"))
                                {
                                    product = "InboundCOVIDONLY150KWITHEXCESSSingleEntry";
                                }

                                // The two Mapfre tests come last, so they override any match
                                // above. For example, "Inbound Mapfre Single Entry" ends as
                                // InboundMapfreSingleEntry rather than SingleEntry.
                                if (productName.Contains("inboundmapfresingleentry"))
                                {
                                    product = "InboundMapfreSingleEntry";
                                }
                                if (productName.Contains("inboundmapfremultipleentry"))
                                {
                                    product = "InboundMapfreMultipleEntry";
                                }

                                // A product name with no matching member makes Enum.Parse throw,
                                // and the insurance item is skipped.
                                objSearchCriteria.SelectedProduct.Product = (En_Ins_Product)System.Enum.Parse(typeof(En_Ins_Product), product);
                            }
                            else if (objBookMaster.Supplier == En_InsuranceSupplier.TuneProtect.ToString() && objBookMaster.journeyName == "Upsell")
                            {
                                objSearchCriteria.SelectedProduct.UpsellProduct = objBookMaster.Ins_Product;
                            }
                            else
                            {
                                // Other suppliers parse the stored product name without any
                                // cleaning, so it must already match an enum member exactly.
                                objSearchCriteria.SelectedProduct.Product = (En_Ins_Product)System.Enum.Parse(typeof(En_Ins_Product), objBookMaster.Ins_Product);
                            }

                            // Destination, booking id and super PNR come straight from the booking
                            // record.
                            objSearchCriteria.DestinationName = objBookMaster.Ins_Destination;
                            objSearchCriteria.NewBookingId = objBookMaster.BookingId;
                            // A booking without a master PNR gets 0.
                            objSearchCriteria.NewSuperPNRNo = objBookMaster.MasterPNRNo ?? 0;

                            // A null duration converts to 0. A non-numeric value throws, and the
                            // item is skipped.
                            objSearchCriteria.Duration = Convert.ToInt32(objBookMaster.Ins_Duration);
                            objSearchCriteria.SelectedProduct.PolicyNumber = objBookMaster.Ins_PolicyNumber;
                            objSearchCriteria.SelectedProduct.CertificateNo = objBookMaster.Ins_CertificateNo;
                            // A booking without a policy id gets 0.
                            objSearchCriteria.SelectedProduct.PolicyId = objBookMaster.Ins_PolicyId ?? 0;

                            // XMLWorld keeps the area of cover as plain region text. Other
                            // suppliers must store a name from the area enum, or the parse throws.
                            if (objBookMaster.Supplier == En_InsuranceSupplier.XMLWorld.ToString())
                            {
                                objSearchCriteria.WIS_Region = objBookMaster.Ins_AreaOfCover;
                            }
                            else
                            {
                                objSearchCriteria.SelectedProduct.AreaOfCover = (En_Ins_AreaCovered)System.Enum.Parse(typeof(En_Ins_AreaCovered), objBookMaster.Ins_AreaOfCover);
                            }
                            
                            // The four cover options are copied directly from the booking record's
                            // flags.
                            objSearchCriteria.SelectedProduct.Is_AdventureSportExtension = objBookMaster.Ins_Is_AdventureSportExtension;
                            objSearchCriteria.SelectedProduct.Is_EmergencyMedicalType = objBookMaster.Ins_Is_EmergencyMedicalType;
                            objSearchCriteria.SelectedProduct.Is_TerrorismCoverages = objBookMaster.Ins_Is_TerrorismCoverages;
                            objSearchCriteria.SelectedProduct.Is_TravelInconvenienceType = objBookMaster.Ins_Is_TravelInconvenienceType;

                            // updating Url
                            if (objBookMaster.Supplier == En_InsuranceSupplier.TuneProtect.ToString())
                            {
                                // The policy lookup link comes from the supplier by search id.
                                // Removing "amp;" turns each "&amp;" back into "&".
                                string TuneProtectUrl = ObbeMex.Insurance.TuneProtect.Ins_TuneProtect.TunePrtect_RetrivePolicy(objBookMaster.SearchId.ToString());
                                objSearchCriteria.SelectedProduct.PolicyLookupURL = TuneProtectUrl.Replace("amp;", "");
                            }

                            // The return date is the travel date plus Ins_Duration days, so a
                            // 7-day duration gives a date 7 days after travel. A null travel date
                            // is converted as the minimum date.
                            objSearchCriteria.ReturnDate = Convert.ToDateTime(objBookMaster.TravelDate).AddDays(Convert.ToInt32(objBookMaster.Ins_Duration));

                            // The stored payment type must be an enum name, or the parse throws
                            // and the item is skipped.
                            objPaxRequest.PaymentType = (En_PaymentType)Enum.Parse(typeof(En_PaymentType), objBookMaster.PaymentType);

                            // A null trip type becomes 0.
                            objPaxRequest.TripType = objBookMaster.TripType ?? 0;
                            objPaxRequest.BookCurrency = objBookMaster.CurrencyCode;

                            // Both objects must be in session before rendering, because the
                            // confirmation view reads them from there.
                            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.m_objInsuranceSearchCriteria.ToString(), objSearchCriteria);
                            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.m_InsurancePaxDetails.ToString(), objPaxRequest);

                            // The model passed to the view is the value true.
                            string view = Helper.viewtostring(this, "~/Areas/Insurance/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", true);
                            HtmlDocument doc = new HtmlDocument();
                            doc.LoadHtml(view);
                            // The cut-out element goes to the shared folder under the search id
                            // and booking id name, like the other products.
                            string strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;
                            int ipercount = 0;
                            if (item.BookingId > 0)
                            {
                                ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                            }
                            string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                            VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                            item.BookingDiv = strItineaiarydiv;
                            item.IsCacheDiv = false;
                        }
                        catch (Exception)
                        {
                            // A failed enum parse, a failed conversion or a missing divPrint
                            // element ends up here, and only this insurance item is skipped.
                            continue;
                        }
                    }
                    else if (item.BookingType.ToString() == En_BookingType.Visa.ToString())
                    {
                        try
                        {
                            // The visa page is rebuilt from stored rows the same way as insurance,
                            // with the same order-only handling.
                            MELTAFEN.Models.BookMaster objBookMaster = VALDEDOR.BookingBL.Fetch_By_BookingId(item.BookingId);
                            MELTAFEN.Models.vw_Users objAuthorizedUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.m_objAuthorisedUsersDetails.ToString());

                            // A null PaymentType throws on Trim, and the item is skipped.
                            if (objBookMaster.PaymentType.Trim() == En_PaymentType.OrderOnly.ToString())
                            {
                                item.BookingDiv = "";
                                if (objAuthorizedUser == null)
                                {
                                    res = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.BookingOrder, System.Reflection.MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("This superpnr is orderonly.", true, "")), ""), false);
                                    return res;
                                }
                                else
                                {
                                    // This continue belongs to the cart loop, so it moves to the
                                    // next cart item.
                                    continue;
                                }
                            }

                            // New request objects are built for each visa item, so no values carry
                            // over from an earlier one.
                            TalviNex.Visa.Visa_Search_RQ objSearchCriteria = new TalviNex.Visa.Visa_Search_RQ();
                            TalviNex.Visa.PassengerDetailsRequest objPaxRequest = new TalviNex.Visa.PassengerDetailsRequest();

                            // All passenger rows, voided ones included, are added to the request.
                            List<MELTAFEN.Models.BookPaxDetails> bookMasterList = VALDEDOR.BookingBL.FetchBooking_PaxDetails(item.BookingId);
                            objPaxRequest.PassengerDetails = new List<TalviNex.Visa.PassengerDetails>();

                            // Each row sets both its own passenger entry and the shared search
                            // criteria. The criteria are overwritten on every pass.
                            foreach (var book in bookMasterList)
                            {
                                TalviNex.Visa.PassengerDetails objPax = new TalviNex.Visa.PassengerDetails();
                                objPax.FirstName = book.FirstName;
                                objPax.SurName = book.LastName;
                                objPax.Email = book.Email;
                                // A passenger type with no matching enum member throws, and the
                                // visa item is skipped.
                                objPax.Type = (En_PaxType)Enum.Parse(typeof(En_PaxType), book.Type);
                                // A missing ticket number becomes an empty document number.
                                objPax.DocumentNo = string.IsNullOrEmpty(book.TicketNo) ? "" : book.TicketNo;
                                // PaxId and the confirm-visa value go to each passenger, so the
                                // view can show them row by row.
                                objPax.paxid = book.PaxId;
                                objPax.Visa_ConfirmVisa = book.Visa_ConfirmVisa;
                                // The application number takes the raw ticket number, so it stays
                                // null when the row has none. DocumentNo gets an empty string
                                // instead.
                                objPax.Applicationno = book.TicketNo;
                                objPaxRequest.PassengerDetails.Add(objPax);

                                // The search criteria keep the confirm-visa value and application
                                // number of the last passenger row.
                                objSearchCriteria.Visa_ConfirmVisa = book.Visa_ConfirmVisa;
                                objSearchCriteria.ApplicationNo = book.TicketNo;
                            }
                            // The adult count comes from the booking record, not from the
                            // passenger rows.
                            objSearchCriteria.NumberOfAdult = objBookMaster.AdultCount;
                            // The super PNR falls back to 0 when the booking has no master PNR.
                            objSearchCriteria.NewBookingId = objBookMaster.BookingId;
                            objSearchCriteria.NewSuperPNRNo = objBookMaster.MasterPNRNo ?? 0;
                            objSearchCriteria.Destination = objBookMaster.Visa_Destination;
                            objSearchCriteria.VisaType = objBookMaster.Visa_VisaType;
                            // A null or empty download value is stored as an empty string.
                            objSearchCriteria.VisaDownload = string.IsNullOrEmpty(objBookMaster.Visa_Download) ? "" : objBookMaster.Visa_Download;

                            // With a null travel date the text is empty, and the departure date is
                            // left unset.
                            if (!string.IsNullOrEmpty(objBookMaster.TravelDate.ToString()))
                            { objSearchCriteria.VisaDepartureDate = Convert.ToDateTime(objBookMaster.TravelDate); }

                            // The stored payment type must be an enum name, or the parse throws
                            // and the item is skipped.
                            objPaxRequest.PaymentType = (En_PaymentType)Enum.Parse(typeof(En_PaymentType), objBookMaster.PaymentType);
                            // Both objects are written before rendering, because the visa view
                            // reads them from session.
                            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.m_objVisaSearchCriteria.ToString(), objSearchCriteria);
                            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.m_VisaPaxDetails.ToString(), objPaxRequest);

                            // The view reads its data from the two session keys just written. The
                            // model is the value true.
                            string view = Helper.viewtostring(this, "~/Areas/Visa/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", true);
                            HtmlDocument doc = new HtmlDocument();
                            doc.LoadHtml(view);
                            string strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;
                            int ipercount = 0;
                            if (item.BookingId > 0)
                            {
                                ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                            }
                            string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                            VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                            item.BookingDiv = strItineaiarydiv;
                            item.IsCacheDiv = false;
                        }
                        catch (Exception)
                        {
                            // Only this visa item is skipped. Its earlier session writes stay in
                            // place for any later reader.
                            continue;
                        }
                    }
                    else if (item.BookingType.ToString() == En_BookingType.Tour.ToString())
                    {
                        try
                        {
                            // The tour page is built from stored rows, after the same order-only
                            // handling as the other products.
                            MELTAFEN.Models.BookMaster objBookMaster = VALDEDOR.BookingBL.Fetch_By_BookingId(item.BookingId);
                            MELTAFEN.Models.vw_Users objAuthorizedUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.m_objAuthorisedUsersDetails.ToString());

                            if (objBookMaster.PaymentType.Trim() == En_PaymentType.OrderOnly.ToString())
                            {
                                item.BookingDiv = "";
                                if (objAuthorizedUser == null)
                                {
                                    res = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.BookingOrder, System.Reflection.MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("This superpnr is orderonly.", true, "")), ""), false);
                                    return res;
                                }
                                else
                                {
                                    // This continue moves to the next cart item.
                                    continue;
                                }
                            }

                            // The package request collects one entry per passenger row. The view
                            // reads it from session.
                            TalviNex.PackageBooking.PackageBooking objPackageRequest = new TalviNex.PackageBooking.PackageBooking();
                            // One passenger object is reused for all rows. Each row overwrites its
                            // fields, so the session ends up with the last row's passenger.
                            TalviNex.PackageBooking.PassengerDetails objPaxRequest = new TalviNex.PackageBooking.PassengerDetails();
                            objPackageRequest.PackageBookingFromTo = new List<TalviNex.PackageBooking.PackageBookingFromTo>();

                            // All passenger rows are used, including voided ones.
                            List<MELTAFEN.Models.BookPaxDetails> BookingPaxList = VALDEDOR.BookingBL.FetchBooking_PaxDetails(item.BookingId);
                            // This first object and array are replaced at the start of every pass
                            // and are never added themselves.
                            TalviNex.PackageBooking.PackageBookingFromTo BookingItems = new TalviNex.PackageBooking.PackageBookingFromTo();
                            TalviNex.PackageBooking.PriceInfo[] PriceInfo = new TalviNex.PackageBooking.PriceInfo[1];
                            // Each row becomes its own package entry with its own one-element
                            // price array.
                            foreach (var book in BookingPaxList)
                            {
                                // A new object is made on each pass so that entries already added
                                // to the list are not changed by later rows.
                                BookingItems = new TalviNex.PackageBooking.PackageBookingFromTo();
                                PriceInfo = new TalviNex.PackageBooking.PriceInfo[1];
                                objPaxRequest.FirstName = book.FirstName;
                                objPaxRequest.LastName = book.LastName;
                                objPaxRequest.MiddelName = book.MiddleName;
                                objPaxRequest.Email = book.Email;
                                // A passenger type with no matching enum member throws, and the
                                // tour item is skipped.
                                objPaxRequest.Type = (En_PaxType)Enum.Parse(typeof(En_PaxType), book.Type);
                                objPaxRequest.Phone_PhoneNumber = book.Phone;
                                objPaxRequest.Title = book.Title;
                                // Package dates go to the view as dd-MM-yyyy text.
                                BookingItems.FromDate = Convert.ToDateTime(book.PackageFromDate).ToString("dd-MM-yyyy");
                                // A null package date converts to the minimum date before
                                // formatting.
                                BookingItems.ToDate = Convert.ToDateTime(book.PackageToDate).ToString("dd-MM-yyyy");
                                // Values outside the Int16 range throw here, and the tour item is
                                // skipped.
                                BookingItems.Nights = (int)System.Convert.ToInt16(objBookMaster.NoOfNight);
                                BookingItems.PackageDescription = book.PackageName;
                                BookingItems.PackageType = book.TourType;
                                // A non-numeric package id throws, and the item is skipped.
                                BookingItems.PackageId = Convert.ToInt32(book.PackageId);
                                BookingItems.PackageNotes = book.PackageNotes;
                                // The quantity must also fit in Int16, since it goes through the
                                // same conversion as the nights.
                                BookingItems.PaxQty = (int)System.Convert.ToInt16(book.Quantity);
                                BookingItems.PickUpLocation = book.PickupLocation;
                                BookingItems.DropLocation = book.DropLocation;
                                BookingItems.FlightNo = book.FlightNo;
                                BookingItems.PickUpTime = book.PickUPTime;
                                BookingItems.DropTime = book.DropTime;
                                // The pickup and drop dates repeat the package from and to dates.
                                BookingItems.PickUpDate = Convert.ToDateTime(book.PackageFromDate).ToString("dd-MM-yyyy");
                                BookingItems.DropDate = Convert.ToDateTime(book.PackageToDate).ToString("dd-MM-yyyy");
                                // The confirmation number shown for the package is the row's
                                // ticket number.
                                BookingItems.ConfirmationNo = book.TicketNo;
                                // The journey name comes from the booking record, so every entry
                                // of the item shares it.
                                BookingItems.JourneyName = objBookMaster.journeyName;
                                if (!string.IsNullOrEmpty(book.TourType) && book.TourType == "Tourpackages")
                                {
                                    // TypeId is set only for "Tourpackages". Other tour types keep
                                    // the default.
                                    BookingItems.TypeId = 6;
                                }
                                // Each entry carries a single price line with its quantity, base
                                // fare and total.
                                TalviNex.PackageBooking.PriceInfo Total = new TalviNex.PackageBooking.PriceInfo();
                                Total.PaxQty = (int)System.Convert.ToInt16(book.Quantity);
                                Total.FarePrice = Convert.ToDecimal(book.BaseFare);
                                Total.TotalPrice = Convert.ToDecimal(book.Total);
                                PriceInfo[0] = Total;
                                // The one-element array made for this pass is attached here.
                                // Because each pass makes its own array, entries do not share
                                // prices.
                                BookingItems.PriceInfo = PriceInfo;
                                // Entries are added in passenger-row order.
                                objPackageRequest.PackageBookingFromTo.Add(BookingItems);
                            }
                            // The booking id set here is read by the view from session to tie the
                            // page to this booking.
                            objPackageRequest.NewBookingId = objBookMaster.BookingId;
                            // The payment type is parsed from the stored name. A value that is not
                            // an enum name skips the item.
                            objPaxRequest.PaymentType = (En_PaymentType)Enum.Parse(typeof(En_PaymentType), objBookMaster.PaymentType);

                            // Both objects go into session before rendering, and the tour view
                            // reads them from there.
                            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.m_oPackageBooking.ToString(), objPackageRequest);
                            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.m_TourPaxDetails.ToString(), objPaxRequest);

                            // The model passed to the view is the value true.
                            string view = Helper.viewtostring(this, "~/Areas/Tour/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", true);
                            HtmlDocument doc = new HtmlDocument();
                            doc.LoadHtml(view);
                            string strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;
                            int ipercount = 0;
                            if (item.BookingId > 0)
                            {
                                ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                            }
                            string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                            VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                            item.BookingDiv = strItineaiarydiv;
                            item.IsCacheDiv = false;
                        }
                        catch (Exception)
                        {
                            // Only this tour item is skipped. The loop goes on with the next cart
                            // item.
                            continue;
                        }
                    }
                    else if (item.BookingType.ToString() == En_BookingType.MeetAndGreet.ToString())
                    {
                        try
                        {
                            // Only the booking record is fetched. The meet-and-greet details come
                            // from the call after the order-only check.
                            MELTAFEN.Models.BookMaster objBookMaster = VALDEDOR.BookingBL.Fetch_By_BookingId(item.BookingId);
                            MELTAFEN.Models.vw_Users objAuthorizedUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.m_objAuthorisedUsersDetails.ToString());

                            if (objBookMaster.PaymentType.Trim() == En_PaymentType.OrderOnly.ToString())
                            {
                                item.BookingDiv = "";
                                if (objAuthorizedUser == null)
                                {
                                    res = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.BookingOrder, System.Reflection.MethodBase.GetCurrentMethod(), new Exception(Resources.GetErrorResourceString("This superpnr is orderonly.", true, "")), ""), false);
                                    return res;
                                }
                                else
                                {
                                    // This continue moves to the next cart item.
                                    continue;
                                }
                            }

                            // The meet-and-greet details are loaded into session for the
                            // confirmation view to read.
                            VALDEDOR.MeetGreet.MeetGreetBookingBL.GetBookingDetails(objBookMaster.MeetGreet_BookingRefrenceNo, objBookMaster);
                            // No model is passed. The view relies on what the previous call placed
                            // in session.
                            string view = Helper.viewtostring(this, "~/Areas/MeetGreet/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", null);
                            string strItineaiarydiv;
                            HtmlDocument doc = new HtmlDocument();
                            doc.LoadHtml(view);
                            // A page without a divPrint element throws, and the catch below skips
                            // the item.
                            strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;
                            int ipercount = 0;
                            if (item.BookingId > 0)
                            {
                                ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                            }
                            string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                            // The file goes to the shared folder, named from the looked-up search
                            // id and the booking id.
                            VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                            item.BookingDiv = strItineaiarydiv;
                            item.IsCacheDiv = false;
                        }
                        catch (Exception)
                        {
                            // Only this meet-and-greet item is skipped.
                            continue;
                        }
                    }
                    else if (item.BookingType.ToString() == En_BookingType.ManualServices.ToString())
                    {
                        // No inner try wraps this branch. A failure here ends the whole refresh
                        // through the outer catch.
                        MELTAFEN.Models.BookMaster objBookMaster = VALDEDOR.BookingBL.Fetch_By_BookingId(item.BookingId);
                        // Offline manual bookings use the offline confirmation view. Their file
                        // name starts with the booking's own SearchId, 0 when null, instead of the
                        // looked-up search id.
                        if (objBookMaster != null && objBookMaster.IsOffline.HasValue && objBookMaster.IsOffline.Value)
                        {
                            // The offline request is built fresh from the booking record and
                            // stored in session for the offline view.
                            TalviNex.ManualServices.OfflineServices objOfflineServices = new TalviNex.ManualServices.OfflineServices();
                            // A null SearchId becomes 0. That 0 then also starts the file name.
                            objOfflineServices.SearchId = objBookMaster.SearchId.HasValue ? objBookMaster.SearchId.Value : 0;
                            objOfflineServices.NewBookingId = objBookMaster.BookingId;
                            // A null master PNR becomes 0. Otherwise the value is cast to int.
                            objOfflineServices.NewSuperPNRNo = objBookMaster.MasterPNRNo.HasValue ? (int)objBookMaster.MasterPNRNo.Value : 0;
                            // The service type name shown comes from the booking's OfflineModule
                            // value.
                            objOfflineServices.ServiceTypeName = objBookMaster.OfflineModule;
                            // The first and last space-separated words become the names. A
                            // single-word name fills both with the same word.
                            objOfflineServices.FirstName = objBookMaster.MainPersonName != null ? objBookMaster.MainPersonName.Split(" ").FirstOrDefault().ToUpper() : "";
                            // For "Anna Maria Lopez", the first name is ANNA and the last name is
                            // LOPEZ. The middle word is dropped.
                            objOfflineServices.LastName = objBookMaster.MainPersonName != null ? objBookMaster.MainPersonName.Split(" ").LastOrDefault().ToUpper() : "";
                            // The offline view reads this object from session, so it is stored
                            // before rendering.
                            STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.m_OfflineServices.ToString(), objOfflineServices);

                            string offlineFileName = objOfflineServices.SearchId.ToString() + "_" + item.BookingId.ToString();
                            // The offline view is rendered with the value true as its model.
                            string offlineView = Helper.viewtostring(this, "~/Areas/ManualServices/Views/Home/Confirmation/LORRADEX/OfflineConfirmation.cshtml", true);
                            HtmlDocument offlineDoc = new HtmlDocument();
                            offlineDoc.LoadHtml(offlineView);
                            // A page without a divPrint element throws here. With no inner try,
                            // the whole refresh ends in the outer catch.
                            string offlineDiv = offlineDoc.GetElementbyId("divPrint").OuterHtml;
                            VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(offlineDiv, "~/Itinerary/MasterPNRTransections", offlineFileName, false, En_DocumentName.VISA);
                            item.BookingDiv = offlineDiv;
                            item.IsCacheDiv = false;
                            // continue skips the standard manual-service rendering below.
                            continue;
                        }

                        // GetBooking runs for every non-offline manual booking, including when the
                        // record fetched above is null.
                        TalviNex.ManualServices.ManualService objManualService = VALDEDOR.ManualServices.ManualServicesBL.GetBooking(item.BookingId);
                        // The search id lookup runs only for positive booking ids, as in the other
                        // branches.
                        int ipercount = 0;
                        if (item.BookingId > 0)
                        {
                            ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                        }
                        // The file name is built before rendering, but it is only used once the
                        // fragment has been cut out.
                        string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                        // The confirmation view is rendered after GetBooking has run.
                        string view = Helper.viewtostring(this, "~/Areas/ManualServices/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", true);
                        // Any failure from here to the save ends the whole refresh, since this
                        // branch has no catch of its own.
                        string strItineaiarydiv;
                        HtmlDocument doc = new HtmlDocument();
                        doc.LoadHtml(view);
                        strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;
                        // The file goes to the same shared folder as the other products.
                        VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                        // The manual-service page is stored on the item. No continue follows,
                        // because this is the last statement for the item.
                        item.BookingDiv = strItineaiarydiv;
                        item.IsCacheDiv = false;
                    }
                    else if (item.BookingType.ToString() == En_BookingType.DynamicPackage.ToString())
                    {
                        try
                        {
                            // A package is rendered only when ReadMasterPNRNo returns true.
                            // Otherwise the item keeps its previous page.
                            if (VALDEDOR.DynamicPackage.DynamicPackageBookingBL.ReadMasterPNRNo(item.BookingId))
                            {
                                // The package view reads what ReadMasterPNRNo prepared. The model
                                // is the value true.
                                string view = Helper.viewtostring(this, "~/Areas/Package/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", true);
                                string strItineaiarydiv;
                                HtmlDocument doc = new HtmlDocument();
                                doc.LoadHtml(view);
                                strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;
                                int ipercount = 0;
                                if (item.BookingId > 0)
                                {
                                    ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                                }
                                string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                                VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                                item.BookingDiv = strItineaiarydiv;
                                item.IsCacheDiv = false;
                            }
                            // Both the rendered and the skipped paths end the item here.
                            continue;
                        }
                        catch (Exception)
                        {
                            // A failure in ReadMasterPNRNo or in rendering skips only this package
                            // item.
                            continue;
                        }
                    }
                    else if (item.BookingType.ToString() == En_BookingType.Activities.ToString())
                    {

                        // No inner try wraps this branch. A null booking or a rendering failure
                        // ends the whole refresh.
                        MELTAFEN.Models.BookMaster objBookMaster = VALDEDOR.BookingBL.Fetch_By_BookingId(item.BookingId);
                        // The activity result is built fresh with only the booking id and supplier
                        // name set. The view reads it from session.
                        TalviNex.Activities.ActivityServiceResult objActivityResult = new TalviNex.Activities.ActivityServiceResult();
                        // The item's booking id, not a value from the fetched record, becomes
                        // NewBookingId.
                        objActivityResult.NewBookingId = item.BookingId;
                        // The supplier's enum name is stored as text.
                        objActivityResult.Supplier = item.Supplier.ToString();
                        // Only JourneyName is set on the passenger object. All other fields keep
                        // their defaults.
                        TalviNex.Activities.PassengerDetails objPaxRequest = new TalviNex.Activities.PassengerDetails();
                        // The booking record is used only for its journey name, so a null record
                        // throws here and ends the whole refresh.
                        objPaxRequest.JourneyName = objBookMaster.journeyName;
                        //Set Data into session
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.ActivityResult.ToString(), objActivityResult);
                        // This writes under the same m_PaymentUsedPax key the flight branch uses,
                        // replacing any value held there.
                        STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.m_PaymentUsedPax.ToString(), objPaxRequest);
                        // The activity view is rendered with the value true as its model.
                        string view = Helper.viewtostring(this, "~/Areas/Activities/Views/Home/Confirmation/LORRADEX/Confirmation.cshtml", true);
                        string strItineaiarydiv;
                        HtmlDocument doc = new HtmlDocument();
                        doc.LoadHtml(view);
                        // A missing divPrint element throws, and with no inner try this ends the
                        // whole refresh.
                        strItineaiarydiv = doc.GetElementbyId("divPrint").OuterHtml;
                        int ipercount = 0;
                        if (item.BookingId > 0)
                        {
                            ipercount = VALDEDOR.CommonBL.FatchSearchIDByBookingID(item.BookingId);
                        }
                        string guidfilename = ipercount.ToString() + "_" + item.BookingId.ToString();
                        // The file name follows the same search id and booking id pattern as the
                        // other products.
                        VALDEDOR.Classes.SavePrintHtmlPdf.SaveToHtml(strItineaiarydiv, "~/Itinerary/MasterPNRTransections", guidfilename, false, En_DocumentName.VISA);
                        item.BookingDiv = strItineaiarydiv;
                        // After this, the loop moves on with no continue, since nothing follows in
                        // the branch chain.
                        item.IsCacheDiv = false;
                    }
                }
                // The cart is written back only after the loop completes. Any early return inside
                // the loop leaves the session cart without the BookingDiv values set on earlier
                // items.
                sessionIDs = En_Session.m_itineraryCart;
                // This single write stores every BookingDiv and IsCacheDiv change made during the
                // loop.
                SessionHelper.SetObjectAsJson(sessionIDs.ToString(), objItineraryCart);

                // "success" is returned even when inner catches skipped items. Those catches drop
                // the exception without recording it.
                res = "success";
            }
            catch (Exception ex)
            {
                // This catches the empty-cart exception and any failure from the manual-service or
                // activity branches, which have no inner catch.
                res = ErrorHandling.ErrorMessageRoleWise(ErrorHandling.CustomErrorMessage(En_ExceptionType.General, System.Reflection.MethodBase.GetCurrentMethod(), ex), true);
                
            }
            // Only the normal path and the outer catch reach this return. The early cancellation
            // and order-only returns leave the method before it.
            return res;
        }

    }
}
