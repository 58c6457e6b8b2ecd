/*
 * Issues airline tickets for a booking that is already held in the web session, then optionally
 * refreshes the stored PNR, and also provides two small PCC helpers. IssueTicket reads the shared
 * AirResult from the session and compares its Supplier string against a long chain of providers.
 * Whichever branch matches runs that supplier's ticketing calls and records the outcome in one
 * boolean flag. Session entries such as CompletedPaxDetails, airSearchResult, NewPNRView and the
 * selected PQ list are read, and some branches write them back before returning. When the flag
 * ends true and the supplier is not on an exclusion list, the PNR is read again; any failure is
 * rethrown as a single formatted exception. ChangePCCByBranch puts a pseudo city code into the
 * session, taken from the argument or from the logged-in corporate or sub-agency branch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using STPSessionHelper;
using TalviNex;
using TalviNex.SabreWebservices;
using ZentaVik;
using System.Reflection;
using ObbeMex;
using Microsoft.AspNetCore.Http;

using VALDEDOR.WebService;
using HttpContextHelper = STPSessionHelper.HttpContextHelper;
namespace VALDEDOR.Air
{
    /// <summary>
    /// Static business layer with no instance state. Everything it shares between calls goes
    /// through the HTTP session, so the methods depend on what earlier booking steps stored there.
    /// </summary>
    public static class TicketingBL
    {
        #region Ticket Issue Flow

        /// <summary>
        /// Two named stages of the issue flow. As with any enum, the values are numbered from zero
        /// in the order they are declared.
        /// </summary>
        private enum en_Step { Ticket_Issued, Data_Saved }

        #region Ticket_Issue_Main

        /// <summary>
        /// Runs ticketing for the supplier of the session's current AirResult. ticketing_info
        /// supplies PNRNo, PQ_No and TKT_CMD_1 to the branches that use them, and its TKT_CMD_1 can
        /// be changed in place. The method returns nothing: results reach callers through session
        /// objects, the ticketing_info instance, or an exception that wraps any failure inside the
        /// try.
        /// </summary>
        public static void IssueTicket(TalviNex.SabreWebservices.Air.Ticketing ticketing_info)
        {
            // The whole method works on this deserialized copy. Changes to it stay local unless a
            // branch saves it back with SetObjectAsJson, as the manual, policy and round-trip
            // branches do. If this is null, the first Supplier read throws inside the try and is
            // rewrapped below.
            TalviNex.SabreWebservices.AirResult objAirResult = SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString());
            // Outcome flag set by the supplier branches. Only a true value at the end leads to the
            // post-ticketing PNR read.
            bool blnTicketIssued = false;
            try
            {
                #region When Api is of FlyDubai

                // Convert.ToString on an enum value yields the member name, so this compares
                // Supplier with the provider's name text, just as the ToString() calls in the
                // later branches do.
                if (objAirResult.Supplier == Convert.ToString(En_Provider.FlyDubai))
                {
                    // When the version flag is "1", the whole payment step is handed to the newer
                    // booking class. The return inside the try then skips the PNR-read section at
                    // the end.
                    if (Shared.Value("Fz_IsV3") == "1")
                    {
                        ObbeMex.Air.Fz.FzV3Book.ProcessFOP(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                        return;
                    }

                    #region Set Objects

                    // The older flow runs three dependent steps: assess agency fees, pay, then
                    // save the reservation. Each step returns a ViewPNR, and an ExceptionCode of 0
                    // in its first Exceptions entry is taken as success before the next step runs.
                    AirSearch objAirSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.airSearchResult.ToString());
                    PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                    // The search object is passed by ref into both this reservation service and
                    // the fulfilment service below, so the ReservationAmt set on it before payment
                    // is what the fulfilment service receives.
                    ObbeMex.Air.Fz.Reservation objFzReservationAirServices = new ObbeMex.Air.Fz.Reservation(ref objAirSearch);
                    ObbeMex.SalamAirReservation.Request.ViewPNR objTransactionFeesMasterPNR = objFzReservationAirServices.AssessAgencyTransactionFees();
                    // Success of fee assessment is judged only by the first exception entry. Any
                    // other entries in the list are not inspected.
                    blnTicketIssued = objTransactionFeesMasterPNR.Exceptions[0].ExceptionCode == 0;

                    #endregion

                    if (blnTicketIssued)
                    {
                        #region Fee C02

                        // The balance the supplier reports after fees becomes the amount to pay.
                        // For example, a balance of 150.00 is stored in fz.ReservationAmt before
                        // the payment call.
                        decimal decReservationAmount = objTransactionFeesMasterPNR.ReservationBalance;

                        // The first passenger takes the PersonOrgID of the first reservation
                        // contact, so the payment request refers to the same person record the
                        // supplier created.
                        objPaxReq.PassengerDetails[0].PersonOrgID = objTransactionFeesMasterPNR.ReservationContacts.FirstOrDefault().PersonOrgID;
                        objAirSearch.fz.ReservationAmt = decReservationAmount;

                        ObbeMex.Air.Fz.Fulfillment objFzFufillmentAirServices = new ObbeMex.Air.Fz.Fulfillment(ref objAirSearch);
                        // Payment uses the passenger request changed above and the session
                        // AirResult; its first exception code decides whether saving is attempted.
                        ObbeMex.SalamAirReservation.Request.ViewPNR objPnarPaymentPNR = objFzFufillmentAirServices.processPnarPayment(objPaxReq, objAirResult);

                        #endregion

                        blnTicketIssued = objPnarPaymentPNR.Exceptions[0].ExceptionCode == 0;
                        if (blnTicketIssued)
                        {
                            #region Save Reservation

                            // The reservation service built earlier commits the booking. The
                            // confirmation number it returns becomes the PNR and the base of the
                            // ticket numbers below.
                            ObbeMex.SalamAirReservation.Request.ViewPNR FinalResult = objFzReservationAirServices.createPnr("SaveReservation");

                            blnTicketIssued = FinalResult.Exceptions[0].ExceptionCode == 0;

                            #endregion

                            if (blnTicketIssued)
                            {
                                #region Data Saved

                                // Errors while building the local ticket objects are logged in the
                                // catch below instead of propagating. When that happens the
                                // updated passenger data is not written back to the session.
                                try
                                {
                                    // The PNR is set on this local AirResult and copied to every
                                    // flight segment. The AirResult itself is not saved to the
                                    // session in this branch.
                                    objAirResult.PNRNo = FinalResult.ConfirmationNumber;

                                    if (objAirResult.AirResultFromTo != null && objAirResult.AirResultFromTo.Count > 0)
                                    {
                                        foreach (AirResultFromTo objTicketPax in objAirResult.AirResultFromTo)
                                        {
                                            if (objTicketPax.FlightDetails != null && objTicketPax.FlightDetails.Count > 0)
                                            {
                                                foreach (FlightDetails ObjflightDetails in objTicketPax.FlightDetails)
                                                {
                                                    ObjflightDetails.AirlinePNRNo = objAirResult.PNRNo;
                                                }
                                            }
                                        }
                                    }

                                    #region  FlyDubai AddingPaxDetails
                                    // Zero-based passenger index used to give each passenger a
                                    // distinct ticket number. With confirmation "ABC123" and three
                                    // passengers the numbers are "ABC123-1", "ABC123-2" and
                                    // "ABC123-3".
                                    int _CountPax = 0;
                                    foreach (PassengerDetails objPax in objPaxReq.PassengerDetails)
                                    {
                                        #region Get Data Paxwise
                                        // The e-ticket number is built locally from the
                                        // confirmation number and the passenger position, and the
                                        // same value is used for the ticket object below.
                                        objPax.eTicketNumber = FinalResult.ConfirmationNumber + "-" + (_CountPax + 1);
                                        objPax.DateOfIssue = FinalResult.BookDate;
                                        objPax.IATA_Number = FinalResult.IATANumber;

                                        // Any tickets the passenger already holds are kept, and
                                        // the new ticket is appended to that list.
                                        List<TalviNex.SabreWebservices.Air.Ticket> lstPaxTicket = objPax.PNR_Ticket_List != null ? objPax.PNR_Ticket_List : new List<TalviNex.SabreWebservices.Air.Ticket>();

                                        TalviNex.SabreWebservices.Air.Ticket objTicket = new TalviNex.SabreWebservices.Air.Ticket();
                                        objTicket.TicketNo = FinalResult.ConfirmationNumber + "-" + (_CountPax + 1);
                                        // Name is written as surname, slash, first name and title
                                        // with no separator between the last two, e.g. surname
                                        // DOE, first name JOHN and title MR give "DOE/JOHNMR".
                                        objTicket.PaxName = objPax.SurName + "/" + objPax.FirstName + objPax.Title;
                                        // Status is the name of the Confirm member when a
                                        // confirmation number exists and the name of Failed
                                        // otherwise. Each flight built below copies this status.
                                        objTicket.Status = !string.IsNullOrEmpty(FinalResult.ConfirmationNumber) ? Convert.ToString(En_HotelBookingStatus.Confirm) : Convert.ToString(En_HotelBookingStatus.Failed);
                                        // BookDate is converted to DateTime and formatted by the
                                        // shared utility; the same string becomes the detail
                                        // record's Issue_Date.
                                        objTicket.DateOfIssue = ObbeMex.TBOUtility.TBODateFormat(Convert.ToDateTime(FinalResult.BookDate));

                                        // A detail record with an empty flight list is created
                                        // when the new ticket has none. The flights collected from
                                        // the supplier response are added to that list.
                                        if (objTicket.TicketDetails == null)
                                        {
                                            objTicket.TicketDetails = new TalviNex.SabreWebservices.Air.Ticket_Detail()
                                            {
                                                FirstName = objPax.FirstName + " " + objPax.Title,
                                                LastName = objPax.SurName,
                                                Issue_Date = objTicket.DateOfIssue,
                                                IATA_Number = FinalResult.IATANumber,
                                                Flight_List = new List<TalviNex.SabreWebservices.Air.Flight>(),
                                            };
                                        }
                                        else
                                        {
                                            objTicket.TicketDetails = objTicket.TicketDetails;
                                            objTicket.TicketDetails.Flight_List = objTicket.TicketDetails.Flight_List;
                                        }

                                        // Walks airlines, then logical flights, then physical
                                        // flights. The legs of one logical flight are collected
                                        // together so baggage can be evened out across them before
                                        // they are appended to the ticket.
                                        FinalResult.Airlines.ToList().ForEach(a => a.LogicalFlight.ToList().ForEach(b =>
                                        {
                                            List<TalviNex.SabreWebservices.Air.Flight> lstPhysicalFlights = new List<TalviNex.SabreWebservices.Air.Flight>();
                                            b.PhysicalFlights.ToList().ForEach(c =>
                                            {
                                                // Cabin is read from the first airline person of the
                                                // first customer on the leg, so every passenger gets
                                                // the same cabin text for that leg.
                                                string strCabin = c.Customers[0].AirlinePersons[0].Cabin.ToString();
                                                // A fixed en-US culture with user overrides off
                                                // makes title-casing independent of the server
                                                // culture. Lower-casing first matters because
                                                // ToTitleCase leaves all-capital words unchanged, so
                                                // "ECONOMY" only becomes "Economy" after ToLower.
                                                TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;
                                                // DepartureTime text is split at 'T': the part
                                                // before it is formatted as day plus short month
                                                // name, and the part after it as 24-hour time, e.g.
                                                // "14:05:00" gives "14:05". An empty cabin falls
                                                // back to the response-level Cabin value.
                                                TalviNex.SabreWebservices.Air.Flight objFlight = new TalviNex.SabreWebservices.Air.Flight
                                                {
                                                    Marketing_Airline = Convert.ToString(c.CarrierCode),
                                                    FlightNumber = Convert.ToString(c.FlightNumber),
                                                    deptdate = Convert.ToString((Convert.ToDateTime(c.DepartureTime.ToString().Split('T').FirstOrDefault()).ToString("ddMMM"))),
                                                    Origin_Location = c.Origin.Trim().ToString(),
                                                    Destination_Location = c.Destination.Trim().ToString(),
                                                    depttime = Convert.ToDateTime(c.DepartureTime.ToString().Split('T').LastOrDefault()).ToString("HH:mm"),
                                                    CodedStatus = "",
                                                    StatusCode = objTicket.Status,
                                                    BookingClass = !string.IsNullOrEmpty(strCabin) ? textInfo.ToTitleCase(strCabin.ToLower()) : FinalResult.Cabin,
                                                };
                                                // If both cabin sources are empty, the booking class
                                                // comes from the first saved segment with the same
                                                // trimmed origin and destination. If none matches,
                                                // the class stays empty.
                                                if (string.IsNullOrEmpty(objFlight.BookingClass))
                                                {
                                                    var objFlightDetails = objAirResult.AirResultFromTo.SelectMany(x => x.FlightDetails).Where(y => y.DepartureLocation == (c.Origin.Trim().ToString()) && y.ArrivalLocation == c.Destination.Trim().ToString()).FirstOrDefault();
                                                    if (objFlightDetails != null)
                                                        objFlight.BookingClass = objFlightDetails.FlightClass.ToString();
                                                }
                                                #region Baggage_Info
                                                // The passenger's baggage is found by matching first
                                                // name and surname exactly against the first
                                                // customer's airline persons on this leg. Without a
                                                // match, no baggage text is added for the leg.
                                                List<ObbeMex.SalamAirReservation.Request.AirlinePerson> lstAP = c.Customers.ToList().FirstOrDefault().AirlinePersons.ToList();
                                                ObbeMex.SalamAirReservation.Request.AirlinePerson objAP = lstAP.Where(AP => AP.FirstName == objPax.FirstName && AP.LastName == objPax.SurName).FirstOrDefault();

                                                if (objAP != null && objAP.Charges != null)
                                                {
                                                    // Distinct trimmed SSR codes from this person's
                                                    // charges. Each code adds at most one baggage item
                                                    // to the leg.
                                                    string[] SSRlist = objAP.Charges.Where(x => x.IsSSR == true).Select(x => x.CodeType.Trim()).Distinct().ToArray();

                                                    for (int j = 0; j < SSRlist.Length; j++)
                                                    {
                                                        string Ssr = SSRlist[j];
                                                        // Null values are turned into empty strings before
                                                        // baggage text is added. The propagation step
                                                        // further down tests for null, so a leg that reached
                                                        // this point counts as having baggage even if
                                                        // nothing is appended.
                                                        if (string.IsNullOrEmpty(objPax.BaggageAllowance))
                                                        {
                                                            objPax.BaggageAllowance = "";
                                                        }

                                                        if (string.IsNullOrEmpty(objFlight.baggage))
                                                        {
                                                            objFlight.baggage = "";
                                                        }
                                                        // The passenger's saved extra services for the leg
                                                        // are searched by route and SSR code. When no route
                                                        // matches, FirstOrDefault returns null, the member
                                                        // access throws, and the catch treats that as "not
                                                        // found".
                                                        TalviNex.SabreWebservices.Air_ExtraService lstBaggages = new TalviNex.SabreWebservices.Air_ExtraService();
                                                        try
                                                        {
                                                            lstBaggages = objAirResult.AirResultFromTo.Where(p => p.DepartureLocation == objFlight.Origin_Location && p.ArrivalLocation == objFlight.Destination_Location).
                                                            FirstOrDefault().listExtraServices.Where(x => x.SSRcode.Trim() == Ssr.Trim()).FirstOrDefault();
                                                        }
                                                        catch (Exception)
                                                        {
                                                            lstBaggages = null;
                                                        }

                                                        string strBaggage = string.Empty;

                                                        // Without a saved record, the text falls back to the
                                                        // first word of the matching SSR charge description.
                                                        // With a saved record, the first word of its
                                                        // description is used instead.
                                                        if (lstBaggages == null)
                                                        {
                                                            //No matching record found in saved baggages
                                                            strBaggage = objAP.Charges.Where(x => x.IsSSR == true && x.CodeType.Trim() == Ssr.Trim()).FirstOrDefault().Description.Split(' ').FirstOrDefault();
                                                        }
                                                        else
                                                        {
                                                            //Matching record found in saved baggages
                                                            strBaggage = lstBaggages.Description.Split(' ').FirstOrDefault();
                                                        }

                                                        // Two formats are handled. If the first word equals
                                                        // the SSR code itself, the code is turned into a
                                                        // weight by the supplier utility. Otherwise the word
                                                        // is taken as a weight and gets "kg" appended when
                                                        // missing, e.g. "20" becomes "20kg" while "20KG" is
                                                        // left as is.
                                                        if (!string.IsNullOrEmpty(strBaggage))
                                                        {
                                                            if (Ssr == strBaggage)
                                                            {
                                                                strBaggage = ObbeMex.Air.Fz.FlyDubaiUtility.GetFzBaggageWeight(strBaggage);
                                                            }
                                                            else
                                                            {
                                                                if (!strBaggage.ToLower().Contains("kg"))
                                                                {
                                                                    strBaggage = strBaggage + "kg";
                                                                }

                                                                strBaggage = strBaggage.Replace(" kg", "kg");
                                                            }

                                                            // Only text that contains a digit is kept, and
                                                            // several allowances on one leg are joined with " +
                                                            // ", e.g. "20kg + 7kg".
                                                            if (strBaggage.Any(char.IsDigit))
                                                            {
                                                                objFlight.baggage += string.IsNullOrEmpty(objFlight.baggage) ? strBaggage : " + " + strBaggage;
                                                            }
                                                        }
                                                    }
                                                }
                                                #endregion
                                                lstPhysicalFlights.Add(objFlight);
                                            });

                                            // With connecting legs, any leg whose baggage is null
                                            // or empty takes the first non-null value found among
                                            // its siblings. For example, legs with "30kg" and null
                                            // both end up showing "30kg".
                                            if (lstPhysicalFlights != null && lstPhysicalFlights.Count > 0)
                                            {
                                                if (lstPhysicalFlights.Count > 1)
                                                {
                                                    if (lstPhysicalFlights.Any(p => p.baggage != null))
                                                    {
                                                        string _bg = lstPhysicalFlights.FirstOrDefault(q => q.baggage != null).baggage;
                                                        lstPhysicalFlights.Where(r => string.IsNullOrEmpty(r.baggage)).ToList().ForEach(p => p.baggage = _bg);
                                                    }
                                                }
                                                objTicket.TicketDetails.Flight_List.AddRange(lstPhysicalFlights);
                                            }
                                        }));

                                        #region Order flights as per itinerary
                                        // Puts the flights into itinerary order by matching each
                                        // saved segment's origin and destination. Flights that
                                        // match no segment are dropped. If two segments share a
                                        // route, the first matching flight is added twice.
                                        List<TalviNex.SabreWebservices.Air.Flight> lstIssuedFlights = objTicket.TicketDetails.Flight_List;
                                        List<TalviNex.SabreWebservices.Air.Flight> lstOrderedFlights = new List<TalviNex.SabreWebservices.Air.Flight>();
                                        foreach (AirResultFromTo objFromTo in objAirResult.AirResultFromTo)
                                        {
                                            foreach (FlightDetails objSegment in objFromTo.FlightDetails)
                                            {
                                                TalviNex.SabreWebservices.Air.Flight objMatchedFlight = lstIssuedFlights.Where(f => f.Origin_Location == objSegment.DepartureLocation && f.Destination_Location == objSegment.ArrivalLocation).FirstOrDefault();
                                                if (objMatchedFlight != null)
                                                {
                                                    lstOrderedFlights.Add(objMatchedFlight);
                                                }
                                            }
                                        }
                                        objTicket.TicketDetails.Flight_List = lstOrderedFlights;
                                        #endregion

                                        #endregion

                                        // The list is written back to the passenger so that
                                        // passengers who had no earlier tickets also get one. The
                                        // counter then moves on for the next ticket number.
                                        lstPaxTicket.Add(objTicket);
                                        objPax.PNR_Ticket_List = lstPaxTicket;
                                        _CountPax++;
                                    }
                                    #endregion

                                    // The updated passenger request is saved for later steps. The
                                    // return ends the method before the PNR-read section.
                                    SessionHelper.SetObjectAsJson(En_Session.CompletedPaxDetails.ToString(), objPaxReq);
                                    return;
                                }
                                catch (Exception exBookMaster)
                                {
                                    // The inner exception's message is preferred, prefixed with
                                    // the supplier and tagged with a fixed marker. After logging,
                                    // execution continues past the branch with the flag still
                                    // true.
                                    string strLog = exBookMaster.InnerException == null ? objAirResult.Supplier + " : " + Convert.ToString(exBookMaster.Message) : objAirResult.Supplier + " : " + Convert.ToString(exBookMaster.InnerException.Message);
                                    strLog += " {RnT Final Issue Object filling}";
                                    ErrorLogBL.LogError(En_STP_Module.Air_API, En_ErrorType.Exception, strLog, true, exBookMaster);
                                }

                                #endregion
                            }
                        }
                    }
                }

                #endregion

                #region for Pobeda

                else if (objAirResult.Supplier == En_Provider.Pobeda.ToString())
                {
                    // Payment is added first, and the pricing call that follows supplies the
                    // outcome. The payment call's return value, if any, is not used.
                    ObbeMex.Air.Pobeda.AirAddPaymentBookingWS.AddPaymentToBooking(objAirResult);
                    blnTicketIssued = ObbeMex.Air.Pobeda.AirBookingPricingWS.AirPricing(objAirResult);
                }

                #endregion

                #region for Amadeus

                else if (objAirResult.Supplier == En_Provider.Amadeus.ToString())
                {
                    // When ticketing is blocked for this supplier, no supplier call is made and
                    // the flag is set true. The PNR is still read afterwards because this supplier
                    // is not on the exclusion list.
                    if (!CommonBL.RntBlockTicketing(objAirResult.Supplier))
                    {
                        // A price type of "N" sends the booking to a separate booking call with
                        // the session passenger request. The same value also stops the PNR read at
                        // the end.
                        if (objAirResult.Amadeus_PriceType == "N")
                        {
                            blnTicketIssued = ObbeMex.AirServiceWS.AmadeusNDCX_RNTBook(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                        }
                        else
                        {
                            // Account codes are fetched only when the session search result has
                            // none, and are saved back so the session holds them before the ticket
                            // call below. If the session key is missing, this step is skipped.
                            if (HttpContextHelper.Current.Session.GetString(En_Session.airSearchResult.ToString()) != null)
                            {
                                AirSearch objAirSearch_Amadeus = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.airSearchResult.ToString());
                                if (objAirSearch_Amadeus != null)
                                {
                                    if (objAirSearch_Amadeus.listAccountCode == null)
                                    {
                                        objAirSearch_Amadeus.listAccountCode = CommonBL.FatchDealCode_RNT(objAirSearch_Amadeus);
                                        SessionHelper.SetObjectAsJson(En_Session.airSearchResult.ToString(), objAirSearch_Amadeus);
                                    }
                                }
                            }

                            blnTicketIssued = ObbeMex.Air.Amadeus.AirSearchWS.IssueTicket(ticketing_info);
                        }
                    }
                    else
                        blnTicketIssued = true;
                }

                #endregion

                #region for TravelPort

                else if (objAirResult.Supplier == En_Provider.TravelPort.ToString())
                {
                    if (!CommonBL.RntBlockTicketing(objAirResult.Supplier))
                    {
                        // Inputs for this supplier: the passenger request, the PNR view with its
                        // PQ list, and the PQ numbers the user selected under "TKT_PQ_LIST". A PQ
                        // with provider code "ACH" in any letter case selects a separate payment
                        // path further down.
                        PassengerDetailsRequest objAir_Req_Param = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                        TalviNex.SabreWebservices.Air.PNR_info TPPNR_Info = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.NewPNRView.ToString());
                        List<string> SelectedPQ = new List<string>();
                        SelectedPQ = SessionHelper.GetObjectFromJson<List<string>>("TKT_PQ_LIST");
                        bool blnIsACH = TPPNR_Info.PQ_List.Any(a => a.ProviderCode.ToUpper() == "ACH");

                        #region Switching PCC

                        // When external PCCs are disallowed, at least one selected PQ must have
                        // exactly the configured PCC. For example, with selected PQs 1 and 2 where
                        // only PQ 2 has the configured PCC, the check passes; if neither has it,
                        // an exception with the resource message stops ticketing.
                        if (!string.IsNullOrEmpty(Shared.Value("TravelPort_DontAllowExternalPCC")) && Shared.Value("TravelPort_DontAllowExternalPCC") == "1")
                        {
                            bool blnIsPCC = false;
                            string strAllowdPCC = Shared.Value("TravelPort_Air_PseudoCityCode");
                            for (int _CountPQ = 0; _CountPQ < TPPNR_Info.PQ_List.Count(); _CountPQ++)
                            {
                                for (int _selPQ = 0; _selPQ < SelectedPQ.Count(); _selPQ++)
                                {
                                    if (SelectedPQ[_selPQ] == TPPNR_Info.PQ_List[_CountPQ].PQNo && TPPNR_Info.PQ_List[_CountPQ].PCC == strAllowdPCC)
                                    {
                                        blnIsPCC = true;
                                    }
                                }
                            }
                            if (!blnIsPCC)
                            {
                                throw new Exception(TalviNex.Resources.GetResourceString("Common.Error.TravelPortPCCNotAllow", true, "B2B"));
                            }
                        }
                        #endregion

                        #region UpdateEmailAndPhone if true then Call UniversalRecordModify to SASAX

                        // The condition is true whenever the config value is non-empty. Its value
                        // is not otherwise checked, so any text enables the contact update.
                        if (!string.IsNullOrEmpty(Shared.Value("TravelPort_UpdateEmailAndPhone")) && Shared.Value("TravelPort_UpdateEmailAndPhone") != "" ? true : false)
                        {
                            if (objAir_Req_Param.IsUpdateContactDetails)
                            {
                                if (!string.IsNullOrEmpty(objAir_Req_Param.Email) && !string.IsNullOrEmpty(objAir_Req_Param.Phone_PhoneNumber))
                                {
                                    string txtisrenew = HttpContextHelper.Current.Session.GetString(En_Session.IsTPRenewCall.ToString());
                                    string txttktnopax = HttpContextHelper.Current.Session.GetString(En_Session.IsTicketRetrieve.ToString());
                                    // The contact update is skipped only when both session flags
                                    // are exactly "true". If either flag is missing or different,
                                    // the update runs with the first passenger's traveler
                                    // reference.
                                    if (txtisrenew != "true" || txttktnopax != "true")
                                    {
                                        ObbeMex.Air.TravelPort.TP_Air_UniversalRecordModifyWS.UniversalRecordModifyContactDetails(objAir_Req_Param.PassengerDetails[0].TravelerRefNumber, objAir_Req_Param.Email, objAir_Req_Param.Phone_PhoneNumber);
                                    }
                                }
                            }
                        }

                        #endregion

                        #region UpdateDocumentNumber if true then Call UniversalRecordModify to SSR_DOCS

                        // Document and loyalty-card updates share the same IsUpdateContactDetails
                        // gate. Each runs only if at least one passenger asks for it and has the
                        // needed values.
                        if (objAir_Req_Param.IsUpdateContactDetails)
                        {
                            if (objAir_Req_Param.PassengerDetails.Any(a => a.UpdateDocumentNumber == true && !string.IsNullOrEmpty(a.DocumentNumber)))
                            {
                                ObbeMex.Air.TravelPort.TP_Air_UniversalRecordModifyWS.UniversalRecordModifyDocument();
                            }
                        }
                        #endregion

                        #region UpdateMembershipID if true then Call UniversalRecordModify to SSR_FQTV

                        if (objAir_Req_Param.IsUpdateContactDetails)
                        {
                            if (objAir_Req_Param.PassengerDetails.Any(a => a.UpdateMembershipID == true && !string.IsNullOrEmpty(a.TravelingCarrierCode) && !string.IsNullOrEmpty(a.MembershipID)))
                            {
                                ObbeMex.Air.TravelPort.TP_Air_UniversalRecordModifyWS.UniversalRecordModifyLoyaltyCard();
                            }
                        }

                        #endregion

                        #region UpdateAccounting If true then Call UniversalRecordModify for Accounting Remark

                        // The accounting remark is added when the user's sign-on differs from the
                        // result's accounting code (or that code is empty), or when QC attributes
                        // exist. Any exception here is discarded, so a failed remark does not stop
                        // ticketing.
                        try
                        {
                            MELTAFEN.Models.vw_Users objLoginUser = SessionHelper.GetObjectFromJson<MELTAFEN.Models.vw_Users>(En_Session.UserMaster.ToString());
                            List<TalviNex.QCAttributeModel.QCAttributeViewModel> objqcList = SessionHelper.GetObjectFromJson<List<TalviNex.QCAttributeModel.QCAttributeViewModel>>(En_Session.QCAttribueObj.ToString());
                            if ((objLoginUser != null && !string.IsNullOrEmpty(objLoginUser.TravelPortSignOn) && (string.IsNullOrEmpty(objAirResult.TP_AccountingCode) || (objAirResult.TP_AccountingCode != null && objAirResult.TP_AccountingCode != objLoginUser.TravelPortSignOn))) || (objqcList != null && objqcList.Count() > 0))
                            {
                                ObbeMex.Air.TravelPort.TP_Air_UniversalRecordModifyWS.UniversalRecordModifyAccountingRemark();
                            }
                        }
                        catch { }

                        #endregion

                        // Deal codes are filled in and cached the same way as for the earlier
                        // provider. They then decide which credentials are used for ticketing.
                        AirSearch objAirSearch_TP = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.airSearchResult.ToString());
                        if (objAirSearch_TP != null)
                        {
                            if (objAirSearch_TP.listAccountCode == null)
                            {
                                objAirSearch_TP.listAccountCode = CommonBL.FatchDealCode_RNT(objAirSearch_TP);
                                SessionHelper.SetObjectAsJson(En_Session.airSearchResult.ToString(), objAirSearch_TP);
                            }
                        }

                        // Credentials come from the first account code with this provider, type
                        // "WAB" and both PCC and branch code set. Without one, empty PCC and
                        // branch code are passed along with the same "1G" and 0 arguments.
                        List<TpAccountCode> lstProvider = objAirSearch_TP.listAccountCode.Where(p => p.Provider == Convert.ToString(En_Provider.TravelPort) && p.Type == "WAB" && !string.IsNullOrEmpty(p.PCC) && !string.IsNullOrEmpty(p.BranchCode)).ToList();
                        if (lstProvider.Count() > 0)
                        {
                            TpAccountCode objProvider = lstProvider.Where(p => p.Provider == Convert.ToString(En_Provider.TravelPort) && p.Type == "WAB" && !string.IsNullOrEmpty(p.PCC) && !string.IsNullOrEmpty(p.BranchCode)).FirstOrDefault();
                            ObbeMex.Air.TravelPort.TP_Utility.GetTPCredentialsForRnt(objProvider.PCC, objProvider.BranchCode, "1G", 0);
                        }
                        else
                        {
                            ObbeMex.Air.TravelPort.TP_Utility.GetTPCredentialsForRnt("", "", "1G", 0);
                        }

                        #region section bold
                        // Scan TP_SvcSegmentRef , Supplier code, RF, Email

                        if (SelectedPQ.Any(s => s.Contains("AE")))
                        {
                            // Selected PQs whose number contains "AE" are ticketed one by one. For
                            // these PQs the normal ticket call is replaced.
                            List<TalviNex.SabreWebservices.Air.PQ> lstPQ = TPPNR_Info.PQ_List.Where(p => SelectedPQ.Contains(p.PQNo) && p.PQNo.Contains("AE")).ToList();

                            for (int _CountPQ = 0; _CountPQ < lstPQ.Count(); _CountPQ++)
                            {
                                // The passenger name number is the text before the first '-' in
                                // Paxnumber, e.g. "1.1-2" gives "1.1". It selects that passenger's
                                // ticket number from the PNR view.
                                string PaxNamenumber = lstPQ[_CountPQ].Paxnumber.Split('-').ToList()[0];
                                string strTicketNo = TPPNR_Info.Ticket_List.Where(t => t.NameNumber == PaxNamenumber).Select(t => t.TicketNo).FirstOrDefault();
                                if (strTicketNo != "")
                                {
                                    // A PQ with a service segment reference is issued in one way;
                                    // otherwise a second way is used, which needs email ref,
                                    // supplier code, RFIC and a passenger type key. The first way
                                    // assigns the flag, so with several PQs the last one decides.
                                    // The second way can only set the flag to true.
                                    if (lstPQ[_CountPQ].TP_SvcSegmentRef != null)
                                    {
                                        blnTicketIssued = ObbeMex.Air.TravelPort.TP_AirTicketWS.EMDSTypeticketing(strTicketNo, lstPQ[_CountPQ].TP_SvcSegmentRef);
                                    }
                                    else if (!string.IsNullOrEmpty(lstPQ[_CountPQ].EmailRefKey) && !string.IsNullOrEmpty(lstPQ[_CountPQ].SupplierCode) && !string.IsNullOrEmpty(lstPQ[_CountPQ].RFIC) && !string.IsNullOrEmpty(lstPQ[_CountPQ].TPPassengerType[0].Key))
                                    {
                                        var objEMD1 = ObbeMex.Air.TravelPort.TP_AirTicketWS.EMDATypeticketing(strTicketNo, lstPQ[_CountPQ].TPPassengerType[0].Key, lstPQ[_CountPQ].EmailRefKey, lstPQ[_CountPQ].SupplierCode, lstPQ[_CountPQ].RFIC);

                                        if (objEMD1 != null && objEMD1.Items != null)
                                        {
                                            // Success is detected by the runtime type name of one
                                            // of the returned items, not by a status field.
                                            if (((object[])objEMD1.Items).Any(a => a.GetType().ToString() == "TPService.Air.EMDInfo"))
                                            {
                                                blnTicketIssued = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This branch is reached only when the segment reference
                                        // is null, so the emptiness check holds and the exception
                                        // is thrown, ending the whole issue with that message.
                                        blnTicketIssued = false;
                                        if (string.IsNullOrEmpty(lstPQ[_CountPQ].TP_SvcSegmentRef))
                                        {
                                            throw new Exception("Email ref is mandtory for A Type EMD in WebAPI and we didn't find Email ref from this PNR.");
                                        }
                                    }
                                }
                            }
                        }
                        else if (blnIsACH)
                        {
                            // PNRs with an "ACH" price quote are completed by the form-of-payment
                            // modification alone, and its result becomes the flag.
                            blnTicketIssued = ObbeMex.Air.TravelPort.TP_Air_UniversalRecordModifyWS.UniversalRecordModifyACHFOP();
                        }
                        else
                        {
                            #region TForm

                            // Tour code handling depends on the old code. With no old code, the
                            // update runs with a false flag. With a different old code, it runs
                            // with a true flag. With an identical old code, it is skipped.
                            if (!string.IsNullOrEmpty(objAirResult.TourCode))
                            {
                                bool blnOldTourCodeFrom = false;
                                bool blnOldTourCodeTo = false;
                                if (!string.IsNullOrEmpty(objAirResult.OldTourCode))
                                {
                                    if (objAirResult.TourCode != objAirResult.OldTourCode)
                                    {
                                        blnOldTourCodeFrom = true;
                                    }
                                    else
                                    {
                                        blnOldTourCodeTo = true;
                                    }
                                }
                                if (!blnOldTourCodeTo)
                                {
                                    ObbeMex.Air.TravelPort.TP_Air_UniversalRecordModifyWS.UniversalRecordModifyTourCode(objAirResult.TourCode, blnOldTourCodeFrom);
                                }
                            }
                            #endregion
                            // Normal path: the PNR view and ticketing_info go to the ticketing
                            // call, whose boolean becomes the flag.
                            blnTicketIssued = ObbeMex.Air.TravelPort.TP_AirTicketWS.RetrivePNRticketing(TPPNR_Info, ticketing_info);
                        }
                        #endregion
                    }
                    else
                        blnTicketIssued = true;
                }

                #endregion

                #region for GoldMedal

                else if (objAirResult.Supplier == En_Provider.Goldmedal.ToString())
                {
                    // Single supplier call whose boolean is the result. Like the single-call
                    // branches that follow, it reads whatever it needs itself, since no arguments
                    // are passed.
                    blnTicketIssued = ObbeMex.Air.GoldMedal.ReintiateWS.reinitiateticketing();
                }

                #endregion

                #region for AirArabia

                else if (objAirResult.Supplier == En_Provider.AirArabia.ToString()
                    || objAirResult.Supplier == En_Provider.AirArabiaEgypt.ToString()
                    || objAirResult.Supplier == En_Provider.AirArabiaAbuDhabi.ToString()
                    || objAirResult.Supplier == En_Provider.AirArabiaMaroc.ToString()
                    || objAirResult.Supplier == En_Provider.AirArabiaGo.ToString())
                {
                    // All five provider variants listed here use the same booking call.
                    blnTicketIssued = ObbeMex.Air.AA.Availability.BookTicketWithPnr();
                }

                #endregion

                #region for NDC

                else if (objAirResult.Supplier == En_Provider.NDC.ToString())
                {
                    // Uses the session PNR view together with ticketing_info.
                    blnTicketIssued = ObbeMex.Air.NDC.OrderChangeWS.OrderChangeRQ(SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.NewPNRView.ToString()), ticketing_info);
                }

                #endregion

                #region for Amadeus NDC

                else if (objAirResult.Supplier == En_Provider.AmadeusNDC.ToString())
                {
                    // Booking call with the session passenger request. Its result is not followed
                    // by a PNR read because this provider is on the exclusion list.
                    blnTicketIssued = ObbeMex.AirServiceWS.AmadeusNDC_RNTBook(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                }

                #endregion

                #region for FlyEgypt

                else if (objAirResult.Supplier == En_Provider.FlyEgypt.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.FlyEgypt.OTA_AirBookingWS.OTA_AirBookModifyRQ(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                }

                #endregion

                #region for MahanAir

                else if (objAirResult.Supplier == En_Provider.MahanAir.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.MahanAir.MahanAirBook_Modify.BookTicketWithPnr();
                }

                #endregion

                #region for URAirlines

                else if (objAirResult.Supplier == En_Provider.URAirlines.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.URAirlines.OTA_AirBookWS.OTA_AirBookModifyRQ(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                }

                #endregion

                #region for Emirates

                else if (objAirResult.Supplier == En_Provider.Emirates.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.Emirates.OrderChangeWS.OrderChangeRQ();
                }

                #endregion

                #region for Paximum

                else if (objAirResult.Supplier == En_Provider.Paximum.ToString())
                {
                    // Begin and commit run in order through short-circuit evaluation, so commit is
                    // not attempted when begin fails. The reservation detail lookup then sets the
                    // flag.
                    if (ObbeMex.Air.Paximum.PaximumBeginTransaction.BeginTransactionWithReservation() && ObbeMex.Air.Paximum.PaximumCommitTransaction.CommitTransaction())
                    {
                        blnTicketIssued = ObbeMex.Air.Paximum.PaximumGetReservationDetail.GetReservationDetail(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                    }
                }

                #endregion

                #region for TouraBooking

                else if (objAirResult.Supplier == En_Provider.TouraBooking.ToString())
                {
                    // Same begin, commit and detail sequence as the previous provider, using its
                    // own classes.
                    if (ObbeMex.Air.TouraBooking.TouraBookingBeginTransaction.BeginTransactionWithReservation() && ObbeMex.Air.TouraBooking.TouraBookingCommitTransaction.CommitTransaction())
                    {
                        blnTicketIssued = ObbeMex.Air.TouraBooking.TouraBookingGetReservationDetail.GetReservationDetail(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                    }
                }

                #endregion

                #region for Kplus

                else if (objAirResult.Supplier == En_Provider.Kplus.ToString())
                {
                    // If the session AirResult still has no TicketNo after the first call, a
                    // second call is made and its result replaces the flag. The session copy is
                    // read again here rather than the local object, so the check sees what is
                    // stored after the first call.
                    blnTicketIssued = ObbeMex.Air.Kplus.KplusReservationToTicket.BookTicketWithPnr();
                    if (SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString()).TicketNo == null)
                    {
                        blnTicketIssued = ObbeMex.Air.Kplus.KplusReservationToTicket.BookTicketWithPnr2();
                    }
                }

                #endregion

                #region for SalamAir

                else if (objAirResult.Supplier == En_Provider.SalamAir.ToString())
                {
                    // Defaults used when no booking row is found: an empty PNR, supplier id 0 and
                    // no OrderOnly handling.
                    string strPNRNo = string.Empty;
                    int intMultiSupplierId = 0;
                    MELTAFEN.Models.BookMaster objBookMaster = new MELTAFEN.Models.BookMaster();
                    bool blnOrderOnly = false;
                    using (MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities())
                    {
                        // The SalamAir PNR and payment type come from the newest BookMaster row
                        // with this ticketing PNR. OrderOnly decides how the itinerary is refreshed
                        // below.
                        string strTicketingPNR = ticketing_info.PNRNo;
                        // The highest BookingId among rows with this PNR is taken as the current
                        // booking.
                        objBookMaster = db.BookMaster.Where(c => c.PNRNo == strTicketingPNR).OrderByDescending(c => c.BookingId).FirstOrDefault();
                        if (objBookMaster != null)
                        {
                            strPNRNo = objBookMaster.PNRNo;
                            // PaymentType is trimmed before the comparison, so trailing spaces
                            // still match "OrderOnly".
                            blnOrderOnly = objBookMaster.PaymentType.Trim() == "OrderOnly";
                            // Convert.ToInt32 turns a null value into 0. The id is also put on the
                            // local AirResult that is passed to retrieval.
                            intMultiSupplierId = Convert.ToInt32(objBookMaster.MultiSupplierId);
                            objAirResult.MultiSupplierId = intMultiSupplierId;
                        }
                    }

                    // The itinerary is refreshed only when retrieval returns a confirmation
                    // number. Payment and saving run either way, and only a zero first exception
                    // code on payment leads to saving.
                    ObbeMex.SalamAirReservation.Request.ViewPNR objRetrievePNR = ObbeMex.Air.SalamAir.SalamAirReservation.RetrievePnr(strPNRNo, objAirResult);
                    if (objRetrievePNR != null && !string.IsNullOrEmpty(objRetrievePNR.ConfirmationNumber))
                    {
                        ObbeMex.Air.SalamAir.SalamAirReservation.RefreshItinery(objRetrievePNR, objAirResult, blnOrderOnly);
                    }
                    ObbeMex.SalamAirReservation.Request.ViewPNR objPaymentPNR = ObbeMex.Air.SalamAir.SalamAirFulfillment.processPnarPayment(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                    if (objPaymentPNR.Exceptions[0].ExceptionCode == 0)
                    {
                        blnTicketIssued = ObbeMex.Air.SalamAir.SalamAirReservation.createPnr("SaveReservation");
                    }
                }

                #endregion

                #region for AegeanAir

                else if (objAirResult.Supplier == En_Provider.AegeanAir.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.AegeanAir.AegeanAir_OrderChange.AegeanAir_OrderChangeRQ();
                }

                #endregion

                #region for TK NDC

                else if (objAirResult.Supplier == En_Provider.TKNDC.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.TKNDC.TKNDC_OrderChange.OrderChangeRQ();
                }

                #endregion

                #region for Manual

                else if (objAirResult.Supplier == En_Provider.Manual.ToString())
                {
                    // Manual bookings make no supplier call. The tickets are built from the saved
                    // segments, the updated passenger data and AirResult are saved, and the flag
                    // is set true even when there are no segments.
                    PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                    if (objAirResult.AirResultFromTo != null && objAirResult.AirResultFromTo.Count > 0)
                    {
                        // The manual master PNR becomes the PNR, and both Status and StatusCode of
                        // every segment are set to "Confirm".
                        objAirResult.PNRNo = objAirResult.Manual_MasterPNRNo;
                        foreach (AirResultFromTo objFromTo in objAirResult.AirResultFromTo)
                        {
                            if (objFromTo.FlightDetails != null && objFromTo.FlightDetails.Count > 0)
                            {
                                foreach (FlightDetails objFlightDetails in objFromTo.FlightDetails)
                                {
                                    objFlightDetails.Status = objFlightDetails.StatusCode = "Confirm";
                                }
                            }
                        }

                        foreach (PassengerDetails objPax in objPaxReq.PassengerDetails)
                        {
                            List<TalviNex.SabreWebservices.Air.Ticket> lstPaxTicket = objPax.PNR_Ticket_List != null ? objPax.PNR_Ticket_List : new List<TalviNex.SabreWebservices.Air.Ticket>();
                            objPax.DateOfIssue = DateTime.Now;
                            TalviNex.SabreWebservices.Air.Ticket objTicket = new TalviNex.SabreWebservices.Air.Ticket();
                            // The ticket number is whatever the passenger already has as
                            // eTicketNumber; if that is empty, it stays unset.
                            if (!string.IsNullOrEmpty(objPax.eTicketNumber))
                            {
                                objTicket.TicketNo = objPax.eTicketNumber;
                            }
                            objTicket.DateOfIssue = DateTime.Now.ToString();
                            objTicket.Status = objPax.StatusCode = "Confirm";
                            objTicket.TicketDetails = new TalviNex.SabreWebservices.Air.Ticket_Detail()
                            {
                                FirstName = objPax.FirstName + " " + objPax.Title,
                                LastName = objPax.SurName,
                                Issue_Date = objTicket.DateOfIssue,
                                Flight_List = new List<TalviNex.SabreWebservices.Air.Flight>(),
                            };

                            foreach (AirResultFromTo objPaxFromTo in objAirResult.AirResultFromTo)
                            {
                                foreach (FlightDetails objSegment in objPaxFromTo.FlightDetails)
                                {
                                    TalviNex.SabreWebservices.Air.Flight objFlight = new TalviNex.SabreWebservices.Air.Flight();
                                    objFlight.StatusCode = "Confirm";
                                    if (!string.IsNullOrEmpty(objSegment.AirlineCode))
                                    {
                                        objFlight.Marketing_Airline = objSegment.AirlineCode.ToString();
                                    }
                                    if (!string.IsNullOrEmpty(objSegment.FlightNo))
                                    {
                                        objFlight.FlightNumber = objSegment.FlightNo.ToString();
                                    }
                                    if (!string.IsNullOrEmpty(objSegment.FlightClass))
                                    {
                                        // The booking class shows the class followed by the
                                        // upper-cased booking code in brackets when one exists,
                                        // e.g. class "Economy" with code "y" gives "Economy (Y)".
                                        objFlight.BookingClass = objSegment.FlightClass.ToString() + (string.IsNullOrEmpty(objSegment.ResBookDesigCode) ? "" : " (" + objSegment.ResBookDesigCode.ToUpper() + ")");
                                    }
                                    if (!string.IsNullOrEmpty(objSegment.DepartureLocation))
                                    {
                                        objFlight.Origin_Location = objSegment.DepartureLocation.ToString();
                                    }
                                    if (!string.IsNullOrEmpty(objSegment.ArrivalLocation))
                                    {
                                        objFlight.Destination_Location = objSegment.ArrivalLocation.ToString();
                                    }
                                    objFlight.deptdate = objSegment.DepartureDateTime.ToString("ddMMM");
                                    objFlight.depttime = objSegment.DepartureDateTime.ToString("HH:mm");
                                    if (objSegment.BaggageAllowance != null)
                                    {
                                        // Baggage is copied only for non-infants. The passenger's
                                        // BaggageAllowance ends up as the last segment's value.
                                        if (objPax.Type.ToString() != En_PaxType.Infant.ToString())
                                        {
                                            objPax.BaggageAllowance = objSegment.BaggageAllowance;
                                            if (objFlight.baggage != null)
                                            {
                                                objFlight.baggage = objFlight.baggage + "+" + objSegment.BaggageAllowance;
                                            }
                                            else
                                            {
                                                objFlight.baggage = objSegment.BaggageAllowance;
                                            }
                                        }
                                    }
                                    objTicket.TicketDetails.Flight_List.Add(objFlight);
                                }
                            }
                            lstPaxTicket.Add(objTicket);
                            objPax.PNR_Ticket_List = lstPaxTicket;
                        }
                    }
                    // Both session objects are written back so that later steps read the confirmed
                    // statuses and tickets.
                    SessionHelper.SetObjectAsJson(En_Session.CompletedPaxDetails.ToString(), objPaxReq);
                    SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                    blnTicketIssued = true;
                }

                #endregion

                #region for FlyErbil

                else if (objAirResult.Supplier == En_Provider.FlyErbil.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.FlyErbil.OTA_AirBookingWS.OTA_AirBookModifyRQ(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                }

                #endregion

                #region for TravelPort NDC

                else if (objAirResult.Supplier == En_Provider.TravelPortNDC.ToString())
                {
                    // Cash form of payment, adding payment and committing run in sequence; a
                    // failure at any step leaves the flag false.
                    if (ObbeMex.Air.TravelPortNDC.TPNDC_FormOfPaymentCash.FormOfPaymentCash())
                    {
                        PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                        if (ObbeMex.Air.TravelPortNDC.TPNDC_AddPayment.AddPaymentToBooking(objPaxReq))
                        {
                            blnTicketIssued = ObbeMex.Air.TravelPortNDC.TPNDC_CommitReservation.CommitReservation(objPaxReq);
                        }
                    }
                }

                #endregion

                #region for PIA HITIT

                else if (objAirResult.Supplier == En_Provider.PIAHITIT.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.PIAHITIT.PIAHITIT_RetrievePNRHistory.PIAHITIT_Reissue(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                }

                #endregion

                #region for BraveVo

                else if (objAirResult.Supplier == En_Provider.BraveVo.ToString())
                {
                    // The booking is modified before ticket demand unless this is a seat issue.
                    // The demand call alone sets the flag.
                    if (!objAirResult.IsSeatIssue)
                    {
                        ObbeMex.Air.BraveVo.BraveVo_AirBookModify.AirBookModify();
                    }
                    blnTicketIssued = ObbeMex.Air.BraveVo.OTA_AirDemandTicket.OTA_AirDemandTicketRQ();
                }

                #endregion

                #region for OmanAir

                else if (objAirResult.Supplier == En_Provider.OmanAir.ToString())
                {
                    // The round-trip flag is saved to the session before the order change, so the
                    // session copy carries isRT = true when the call runs.
                    objAirResult.isRT = true;
                    SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                    blnTicketIssued = ObbeMex.Air.OmanAir.OrderChangeWS.OrderChangeRQ();
                }

                #endregion

                #region for Babylon

                else if (objAirResult.Supplier == En_Provider.Babylon.ToString())
                {
                    // First() throws when the PNR has no booking row. When the PNR is empty no
                    // lookup happens, and reading the reference then fails on a null row. Either
                    // way the failure is rethrown from the outer catch.
                    string PNR = ticketing_info.PNRNo;
                    MELTAFEN.Models.BookMaster objBookMaster = null;
                    using (MELTAFEN.Data.STPEntities db = new MELTAFEN.Data.STPEntities())
                    {
                        if (!string.IsNullOrEmpty(PNR))
                        {
                            objBookMaster = db.BookMaster.Where(c => c.PNRNo == PNR).OrderByDescending(c => c.BookingId).First();
                        }
                    }
                    // The stored reference holds order id and owner code separated by '|', e.g.
                    // "ORD1 | XY" gives "ORD1" and "XY" after trimming.
                    string[] arrBookingReference = objBookMaster.GM_BookingReferenceID.Split('|');
                    string strOrderID = arrBookingReference[0].Trim();
                    string strOwnerCode = arrBookingReference[1].Trim();
                    blnTicketIssued = ObbeMex.Air.Babylon.Babylon_OrderChange.Babylon_OrderChangeRQ(strOrderID, strOwnerCode);
                    // After a successful change, a new session is opened and the order is
                    // retrieved. A retrieved response that does not parse as successful throws,
                    // even though the flag was already true.
                    if (blnTicketIssued && ObbeMex.Air.Babylon.BabylonCreateSession.CreateSession() != null)
                    {
                        string strOrderRetrieve = ObbeMex.Air.Babylon.Babylon_OrderRetrieve.BabylonOrderRetrieve(strOrderID, strOwnerCode);
                        if (strOrderRetrieve != null && !ObbeMex.Air.Babylon.Babylon_OrderChange.Babylon_OrderChangeRS(strOrderRetrieve))
                        {
                            throw new Exception("Error in Babylon Order Change Response");
                        }
                    }
                }

                #endregion

                #region for CloudFares

                else if (objAirResult.Supplier == En_Provider.CloudFares.ToString())
                {
                    // A token must be created first, then the retrieve key obtained. Ticketing
                    // uses that key, and the result of the retrieve after ticketing sets the flag.
                    if (ObbeMex.Air.CloudFares.CloudFares_CreateToken.CreateToken() != null)
                    {
                        string strRetrieveKey = ObbeMex.Air.CloudFares.CloudFares_Retrieve.RetrieveTicketingRQ();
                        if (strRetrieveKey != null)
                        {
                            ObbeMex.Air.CloudFares.CloudFares_ReservationTicket.ReservationTicketingRQRS(strRetrieveKey);
                            blnTicketIssued = ObbeMex.Air.CloudFares.CloudFares_Retrieve.RetrievePNRafterTicketing();
                        }
                    }
                }

                #endregion

                #region for Akbar

                else if (objAirResult.Supplier == En_Provider.Akbar.ToString())
                {
                    // A token is requested before the issue call, and both run only when an order
                    // id exists.
                    string strOrderID = objAirResult.OrderID;
                    if (strOrderID != null)
                    {
                        ObbeMex.Air.AkbarAPI.AuthenticationToken.GetToken();
                        ObbeMex.Air.AkbarAPI.AkbarIssueTicket.IssueTicketRQ(strOrderID);
                    }
                }

                #endregion

                #region for SQ NDC

                else if (objAirResult.Supplier == En_Provider.SQNDC.ToString())
                {
                    blnTicketIssued = ObbeMex.AirServiceWS.SQNDC_RNTBook(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                }

                #endregion

                #region for PKFares

                else if (objAirResult.Supplier == En_Provider.PKFares.ToString())
                {
                    PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                    // Pricing and then ticketing must both succeed, with ticketing skipped when
                    // pricing fails. The order detail lookup sets the flag.
                    if (ObbeMex.Air.PKFares.PKFares_OrderPricing.OrderPricingRQ() && ObbeMex.Air.PKFares.PKFares_Ticketing.TicketingRQ(objPaxReq))
                    {
                        blnTicketIssued = ObbeMex.Air.PKFares.PKFares_OrderDetail.OrderDetailRQ();
                    }
                }

                #endregion

                #region for Indigo

                else if (objAirResult.Supplier == En_Provider.Indigo.ToString())
                {
                    PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                    // The commit runs only after payment is added. The supplier session is cleared
                    // and logged out whenever payment was added, whether or not the commit
                    // succeeded.
                    bool blnPaymentAdded = ObbeMex.SyriVik.IndigoAddPaymentToBooking.AddPaymentToBooking(objPaxReq);
                    if (blnPaymentAdded)
                    {
                        blnTicketIssued = ObbeMex.SyriVik.IndigoBookingCommit.BookingCommit(objPaxReq, objAirResult.PNRNo);
                    }
                    if (blnPaymentAdded)
                    {
                        ObbeMex.SyriVik.IndigoSession.Clear();
                        ObbeMex.SyriVik.IndigoSession.Logout();
                    }
                }

                #endregion

                #region for AirIndiaExpress

                else if (objAirResult.Supplier == En_Provider.AirIndiaExpress.ToString())
                {
                    PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                    // After payment, the put-for-modify call sets the flag, and the booking is
                    // fetched into the passenger request only when that succeeds.
                    if (ObbeMex.Air.AirIndiaExpress.AirIndiaExpressBookingPayment.BookingPayment())
                    {
                        blnTicketIssued = ObbeMex.Air.AirIndiaExpress.AirIndiaExpressCancel.PutBookingForModify();
                        if (blnTicketIssued)
                        {
                            ObbeMex.Air.AirIndiaExpress.AirIndiaExpressGetBooking.GetBooking(objPaxReq);
                        }
                    }
                }

                #endregion

                #region for Spice Jet

                else if (objAirResult.Supplier == En_Provider.Spicejet.ToString())
                {
                    PassengerDetailsRequest objPaxReq = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                    // Commit and state lookup must both succeed before the final booking fetch
                    // sets the flag. Session clear and logout happen only on that path.
                    if (ObbeMex.Air.Spicejet.SpicejetAddPaymentToBooking.AddPaymentToBooking(objPaxReq))
                    {
                        if (ObbeMex.Air.Spicejet.SpicejetBookingCommit.BookingCommit(objPaxReq, true) && ObbeMex.Air.Spicejet.SpicejetGetBookingFromState.GetBookingFromState(true))
                        {
                            blnTicketIssued = ObbeMex.Air.Spicejet.SpicejetGetBooking.GetBooking(objPaxReq, false);
                            ObbeMex.Air.Spicejet.SpicejetSession.Clear();
                            ObbeMex.Air.Spicejet.SpicejetSession.Logout();
                        }
                    }
                }

                #endregion

                #region for USBangla

                else if (objAirResult.Supplier == En_Provider.USBangla.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.USBangla.USBangla_CreateTicket.USBangla_CreateTicketRQ();
                }

                #endregion

                #region for GTR System

                else if (objAirResult.Supplier == En_Provider.GTRSystem.ToString())
                {
                    // Issue request, then response parse, then a booking-details request with an
                    // empty argument. The details parse sets the flag.
                    string strIssueTicket = ObbeMex.Air.GTRSystem.GTRSystem_IssueTicket.IssueTicket_RQ();
                    if (strIssueTicket != null && ObbeMex.Air.GTRSystem.GTRSystem_IssueTicket.IssueTicket_RS(strIssueTicket))
                    {
                        string strBookingDetails = ObbeMex.Air.GTRSystem.GTRSystem_BookingDetails.GTRSystem_BookingDetailsRQ("");
                        if (strBookingDetails != null)
                        {
                            blnTicketIssued = ObbeMex.Air.GTRSystem.GTRSystem_BookingDetails.GTRSystem_BookingDetailsRS(strBookingDetails, true, true);
                        }
                    }
                }

                #endregion

                #region for CloudFares TK

                else if (objAirResult.Supplier == En_Provider.CloudFaresTK.ToString())
                {
                    // Same token, retrieve key, ticket and retrieve sequence as the earlier
                    // cloud-fares provider, using its own classes.
                    if (ObbeMex.Air.CloudFaresTK.CloudFaresTK_CreateToken.CreateToken() != null)
                    {
                        string strRetrieveKey = ObbeMex.Air.CloudFaresTK.CloudFaresTK_Retrieve.RetrieveTicketingRQ();
                        if (strRetrieveKey != null)
                        {
                            ObbeMex.Air.CloudFaresTK.CloudFaresTK_ReservationTicket.ReservationTicketingRQRS(strRetrieveKey);
                            blnTicketIssued = ObbeMex.Air.CloudFaresTK.CloudFaresTK_Retrieve.RetrievePNRafterTicketing();
                        }
                    }
                }

                #endregion

                #region for Verteil NDC

                else if (objAirResult.Supplier == En_Provider.VerteilNDC.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.VerteilNDC.VerteilNDCOrderChange.OrderChange();
                }

                #endregion

                #region for Cockpit

                else if (objAirResult.Supplier == En_Provider.Cockpit.ToString())
                {
                    // A null ticketing response leaves the flag false; otherwise the response
                    // parse decides.
                    string strTicketingResponse = ObbeMex.Air.Cockpit.Cockpit_Ticketing.Cockpit_TicketingRQ();
                    if (strTicketingResponse != null)
                    {
                        blnTicketIssued = ObbeMex.Air.Cockpit.Cockpit_Ticketing.Cockpit_TicketingRS(strTicketingResponse);
                    }
                }

                #endregion

                #region for Bookingagora

                else if (objAirResult.Supplier == En_Provider.Bookingagora.ToString())
                {
                    // Same two-attempt pattern as the earlier provider: a second ticketing call is
                    // made when the session AirResult still has no TicketNo.
                    blnTicketIssued = ObbeMex.Air.Bookingagora.BookingagoraReservationToTicket.BookTicketWithPnr();
                    if (SessionHelper.GetObjectFromJson<AirResult>(En_Session.AirResult.ToString()).TicketNo == null)
                    {
                        blnTicketIssued = ObbeMex.Air.Bookingagora.BookingagoraReservationToTicket.BookTicketWithPnr2();
                    }
                }

                #endregion

                #region for Sabre NDC

                else if (objAirResult.Supplier == En_Provider.SabreNDC.ToString())
                {
                    // The supplier session is closed only after a successful payment call.
                    blnTicketIssued = ObbeMex.Air.SabreNDC.SabreNDC_OrderPay.OrderPayRQ();
                    if (blnTicketIssued)
                    {
                        ObbeMex.Air.SabreNDC.SabreNDC_Common.CloseSabreSession();
                    }
                }

                #endregion

                #region for Pegasus

                else if (objAirResult.Supplier == En_Provider.Pegasus.ToString())
                {
                    // Issue with the session passenger request; the call's boolean is the outcome.
                    blnTicketIssued = ObbeMex.Air.Pegasus.PegasusDocIssue.OrderPurchase(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                }

                #endregion

                #region for Nesma Airline

                else if (objAirResult.Supplier == En_Provider.NesmaAirline.ToString())
                {
                    blnTicketIssued = ObbeMex.Air.NesmaAirline.NesmaAirline_RetrievePNRHistory.NesmaAirline_Reissue(SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString()));
                }

                #endregion

                #region for Sabre

                else if (!CommonBL.RntBlockTicketing(objAirResult.Supplier))
                {
                    // Any supplier not matched above arrives here. When ticketing is blocked for
                    // it, the final else sets the flag true without a call. The inputs match the
                    // earlier PQ-based branch.
                    TalviNex.SabreWebservices.Air.PNR_info TPPNR_Info = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.Air.PNR_info>(En_Session.NewPNRView.ToString());
                    List<string> SelectedPQ = new List<string>();
                    SelectedPQ = SessionHelper.GetObjectFromJson<List<string>>("TKT_PQ_LIST");

                    #region Switching PCC

                    // The allowed list is the main PCC plus the alternate PCC, joined with a
                    // comma, e.g. "AAA" and "BBB" give "AAA,BBB". A selected PQ whose PCC equals
                    // any entry passes the check.
                    if (!string.IsNullOrEmpty(Shared.Value("Sabre_DontAllowExternalPCC")) && Shared.Value("Sabre_DontAllowExternalPCC") == "1")
                    {
                        bool blnIsPCC = false;
                        string strAllowdPCC = Shared.Value("Sabre_IPCC");
                        if (!string.IsNullOrEmpty(Shared.Value("Sabre_AlternatePCC")))
                        {
                            strAllowdPCC = strAllowdPCC + (!string.IsNullOrEmpty(strAllowdPCC) ? "," : "") + Shared.Value("Sabre_AlternatePCC");
                        }
                        for (int _CountPQ = 0; _CountPQ < TPPNR_Info.PQ_List.Count(); _CountPQ++)
                        {
                            for (int _selPQ = 0; _selPQ < SelectedPQ.Count(); _selPQ++)
                            {
                                if (SelectedPQ[_selPQ] == TPPNR_Info.PQ_List[_CountPQ].PQNo)
                                {
                                    if (strAllowdPCC.Split(',').Any(a => a == TPPNR_Info.PQ_List[_CountPQ].PCC))
                                    {
                                        blnIsPCC = true;
                                    }
                                }
                            }
                        }
                        if (!blnIsPCC)
                        {
                            throw new Exception(TalviNex.Resources.GetResourceString("Common.Error.TravelPortPCCNotAllow", true, "B2B"));
                        }
                    }
                    #endregion

                    #region Manual Commission

                    // Policy flags from the stored booking, found by TRNo, are copied onto
                    // AirResult and saved before the ticket call. IsInPolicy is read with .Value,
                    // so a null value there throws. A null IsOutPolicy becomes false.
                    PassengerDetailsRequest objPassengerDetailsRequest = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.CompletedPaxDetails.ToString());
                    if (objPassengerDetailsRequest != null)
                    {
                        MELTAFEN.Models.BookMaster objBooking = AirBookingsBL.Fetch_Booking_ByBookingId(objPassengerDetailsRequest.TRNo);
                        if (objBooking != null)
                        {
                            objAirResult.Is_InPolicy = objBooking.IsInPolicy.Value;
                            if (objBooking.IsOutPolicy.HasValue)
                            {
                                objAirResult.Is_OutPolicy = objBooking.IsOutPolicy.Value;
                            }
                            else
                            {
                                objAirResult.Is_OutPolicy = false;
                            }
                            SessionHelper.SetObjectAsJson(En_Session.AirResult.ToString(), objAirResult);
                        }
                    }

                    #endregion

                    // The ticket call gets ticketing_info, and its boolean sets the flag before
                    // the card cleanup below.
                    blnTicketIssued = ObbeMex.Air.AirTicketWS.IsssueTicket(ticketing_info);

                    #region Remove card details from ticketing command

                    // After ticketing, card data is removed from the command on the caller's
                    // ticketing_info. The form-of-payment text is vendor code, card number, "/",
                    // expiry month and the year minus its first two characters, so a four-digit
                    // year keeps its last two digits.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.CreditCardDetails.ToString()) != null)
                    {
                        TalviNex.SabreWebservices.CreditCard objCreditCard = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.CreditCard>(En_Session.CreditCardDetails.ToString());
                        if (objCreditCard != null)
                        {
                            string strCardFOP = objCreditCard.Card_VenderCode + objCreditCard.CardNumber + "/" + objCreditCard.Expire_Month + objCreditCard.Expire_Year.Substring(2);
                            // Removal happens only when the command contains the card number. The
                            // approval code is then removed separately if one is present.
                            if (ticketing_info.TKT_CMD_1 != null && ticketing_info.TKT_CMD_1.Contains(objCreditCard.CardNumber))
                            {
                                ticketing_info.TKT_CMD_1 = ticketing_info.TKT_CMD_1.Replace(strCardFOP, "");
                                if (!string.IsNullOrEmpty(objCreditCard.ApprovalCode))
                                {
                                    ticketing_info.TKT_CMD_1 = ticketing_info.TKT_CMD_1.Replace(objCreditCard.ApprovalCode, "");
                                }
                            }
                        }
                    }

                    #endregion
                }
                else
                    blnTicketIssued = true;

                #endregion

                #region Read PNR after ticketing

                if (blnTicketIssued)
                {
                    // The PNR is read by default, except for providers in the list below or with
                    // price type "N". For the provider handled first, the read depends on the
                    // version flag, although both of its successful paths return earlier.
                    bool blnReadPNR = true;
                    if (objAirResult.Supplier == En_Provider.FlyDubai.ToString())
                    {
                        blnReadPNR = Shared.Value("Fz_IsV3") == "1";
                    }

                    // Providers whose branch already fetches or builds the final booking, or whose
                    // data is not read back this way.
                    string[] arrNoReadPNRSuppliers = new string[]
                    {
                        En_Provider.Goldmedal.ToString(),
                        En_Provider.AirArabia.ToString(),
                        En_Provider.AirArabiaEgypt.ToString(),
                        En_Provider.AirArabiaAbuDhabi.ToString(),
                        En_Provider.AirArabiaMaroc.ToString(),
                        En_Provider.AirArabiaGo.ToString(),
                        En_Provider.AmadeusNDC.ToString(),
                        En_Provider.FlyEgypt.ToString(),
                        En_Provider.MahanAir.ToString(),
                        En_Provider.Flybaghdad.ToString(),
                        En_Provider.IraqiAirways.ToString(),
                        En_Provider.Emirates.ToString(),
                        En_Provider.Paximum.ToString(),
                        En_Provider.TouraBooking.ToString(),
                        En_Provider.Kplus.ToString(),
                        En_Provider.SalamAir.ToString(),
                        En_Provider.AegeanAir.ToString(),
                        En_Provider.FlyErbil.ToString(),
                        En_Provider.TravelPortNDC.ToString(),
                        En_Provider.PIAHITIT.ToString(),
                        En_Provider.BraveVo.ToString(),
                        En_Provider.OmanAir.ToString(),
                        En_Provider.Babylon.ToString(),
                        En_Provider.CloudFares.ToString(),
                        En_Provider.SQNDC.ToString(),
                        En_Provider.TKNDC.ToString(),
                        En_Provider.PKFares.ToString(),
                        En_Provider.Indigo.ToString(),
                        En_Provider.AirIndiaExpress.ToString(),
                        En_Provider.Spicejet.ToString(),
                        En_Provider.USBangla.ToString(),
                        En_Provider.GTRSystem.ToString(),
                        En_Provider.CloudFaresTK.ToString(),
                        En_Provider.VerteilNDC.ToString(),
                        En_Provider.Bookingagora.ToString(),
                        En_Provider.Cockpit.ToString(),
                        En_Provider.SabreNDC.ToString(),
                        En_Provider.Pegasus.ToString(),
                        En_Provider.NesmaAirline.ToString(),
                    };

                    if (blnReadPNR && !arrNoReadPNRSuppliers.Contains(objAirResult.Supplier) && objAirResult.Amadeus_PriceType != "N")
                    {
                        // Reads the PNR again with the ticketed PQ, passing true and an empty
                        // string as the last two arguments.
                        VALDEDOR.WebService.AirSearchBL.ReadPNR(ticketing_info.PNRNo, true, ticketing_info.PQ_No, "");
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when it exists. Only the message text
                // goes into the formatted exception, which names this method and uses the BAL
                // type.
                string strerror = ex.InnerException != null && ex.InnerException.Message != null ? ex.InnerException.Message : ex.Message;
                throw new Exception(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.BAL, MethodBase.GetCurrentMethod(), new Exception(strerror), ""));
            }

        }
        #endregion

        #region Print And Email (Static)
        /// <summary>
        /// Returns the ticket printer address and the PCC from configuration through out
        /// parameters. Nothing is validated, so empty config values come back as they are.
        /// </summary>
        public static void PrinterNoAndPCC_AAA(out string PrinterNo, out string PCC_AAA)
        {
            PCC_AAA = ObbeMex.Shared.Value("Sabre_IPCC_AAA");
            PrinterNo = ObbeMex.Shared.Value("Sabre_PrinterAddress");
        }
        #endregion

        #region Switch PCC

        /// <summary>
        /// Sets the session's CurrentPCC. A PCC passed in is used only when a branch with that PCC
        /// exists. Otherwise the logged-in user's branch PCC is used; the sub-agency is checked
        /// after the corporate and overrides it. If neither branch has a PCC, the session value is
        /// left unchanged.
        /// </summary>
        public static void ChangePCCByBranch(string PCC_AAA = "")
        {
            //Change PCC
            if (!string.IsNullOrEmpty(PCC_AAA))
            {
                // A null result means no branch has this PCC, so the method falls back to the
                // user's own branch.
                if (BranchMasterBL.FetchBranchByPCC(PCC_AAA) == null)
                {
                    #region Get office id
                    MELTAFEN.Models.BranchMaster objBranchMaster = null;
                    // A corporate id is used only when the session holds a non-empty value, which
                    // is parsed as an integer.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserCorporateID.ToString()) != null)
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserCorporateID.ToString()).ToString() != "")
                        {
                            objBranchMaster = VALDEDOR.Users.CorporateBL.FetchCorporateBranchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginUserCorporateID.ToString()))).Branch;
                        }
                    }

                    // A sub-agency id set in the session replaces any corporate branch found
                    // above.
                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserSubAgencyID.ToString()) != null)
                    {
                        if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserSubAgencyID.ToString()).ToString() != "")
                        {
                            objBranchMaster = VALDEDOR.Users.SubAgencyBL.FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginUserSubAgencyID.ToString()))).Branch;
                        }
                    }
                    #endregion Get office id 
                    if (objBranchMaster != null && !string.IsNullOrEmpty(objBranchMaster.Pcc))
                    {
                        HttpContextHelper.Current.Session.SetString(En_Session.CurrentPCC.ToString(), objBranchMaster.Pcc);
                        return;
                    }
                }
                else
                {
                    // The supplied PCC belongs to a known branch, so it becomes the current PCC as
                    // given.
                    HttpContextHelper.Current.Session.SetString(En_Session.CurrentPCC.ToString(), PCC_AAA);
                    return;
                }
            }
            else
            {
                // With no PCC passed in, the same corporate-then-sub-agency lookup runs.
                MELTAFEN.Models.BranchMaster objBranchMaster = null;
                if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserCorporateID.ToString()) != null)
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserCorporateID.ToString()).ToString() != "")
                    {
                        objBranchMaster = VALDEDOR.Users.CorporateBL.FetchCorporateBranchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginUserCorporateID.ToString()))).Branch;
                    }
                }

                if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserSubAgencyID.ToString()) != null)
                {
                    if (HttpContextHelper.Current.Session.GetString(En_Session.LoginUserSubAgencyID.ToString()).ToString() != "")
                    {
                        objBranchMaster = VALDEDOR.Users.SubAgencyBL.FetchById(Convert.ToInt32(HttpContextHelper.Current.Session.GetString(En_Session.LoginUserSubAgencyID.ToString()))).Branch;
                    }
                }
                // The session is written only when a branch with a non-empty PCC was found;
                // otherwise the previous CurrentPCC stays.
                if (objBranchMaster != null && !string.IsNullOrEmpty(objBranchMaster.Pcc))
                {
                    HttpContextHelper.Current.Session.SetString(En_Session.CurrentPCC.ToString(), objBranchMaster.Pcc);
                }

            }

        }
        #endregion

        #endregion
    }
}
