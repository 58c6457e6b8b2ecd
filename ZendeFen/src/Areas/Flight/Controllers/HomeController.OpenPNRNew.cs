/*
 * Loads a stored air booking by its reference and turns it into the session objects the ticketing
 * screen works from, so the booking can be priced and ticketed again. The reference and supplier
 * are normalised first. Earlier retrieval state is then cleared, and the booking, passenger and
 * segment rows are loaded. Each supplier branch then fills selectedflight and PaxDetailRequests
 * before AirSearchBL.ReadPNR fills PNR_Info. After that, fare quote lines, baggage and net prices
 * are built for some suppliers, the result passes through AirServiceRuleBL.ExternalPNR and
 * ApplyServiceFee, and the priced figures are copied back onto the PNR_Info quote lines by PQ
 * number. The order matters because later steps read session keys that earlier steps wrote, and
 * every rejection ends with PNR_RetrieveError set and a TempData message.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using VALDEDOR;
using VALDEDOR.Air;
using VALDEDOR.Hotel;
using VALDEDOR.TripType;
using VALDEDOR.Users;
using VALDEDOR.WebService;
using MELTAFEN.Models;
using TalviNex;
using TalviNex.ItineraryCart;
using TalviNex.QCAttributeModel;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using STPSessionHelper;
using ZentaVik;
using ObbeMex;
using ObbeMex.Air;
using ObbeMex.Air.AkasaAir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZendeFen.Areas.Flight.Controllers
{
    public partial class HomeController : Classes.BaseController
    {
        /// <summary>
        /// Reopens a stored booking by its reference so it can be ticketed. The booking,
        /// passengers, segments and fares are read from the database and copied into session keys
        /// (selectedflight, PaxDetailRequests, PNR_Info, AirSearch) that the ticketing view reads.
        /// Any failure redirects to Home with PNR_RetrieveError set.
        /// </summary>
        public ActionResult Open_PNRNew(string PNRNo, string Supplier = "")
        {
            // Everything runs inside this try block, so any exception below ends in the outer
            // catch, which redirects to Home with a role-based message. That covers the explicit
            // "Ticket is already issued" throws, conversion errors and index errors on empty
            // lists.
            try
            {
                // Only references longer than six characters are inspected for a system or airline
                // prefix. A plain six-character reference passes through unchanged, with Supplier
                // as given by the caller.
                if (PNRNo.Length > 6)
                {
                    // Substring(0, 2) cannot throw here because the length test guarantees at
                    // least seven characters. ToUpper makes this system-prefix test
                    // case-insensitive, so "1g" picks the same supplier as "1G".
                    string prefix = PNRNo.Substring(0, 2).ToUpper();

                    // A two-character system prefix picks the booking system. For example,
                    // "1GABC123" becomes Supplier "TravelPort" and PNRNo "ABC123".
                    if (prefix == "1G" || prefix == "1A" || prefix == "1S")
                    {
                        // The enclosing condition already limits the prefix to these three codes,
                        // so exactly one of the assignments below runs.
                        if (prefix == "1G")
                        {
                            // Supplier is overwritten, so a value passed in by the caller is
                            // replaced whenever one of the system prefixes is present.
                            Supplier = "TravelPort";
                        }
                        else if (prefix == "1A")
                        {
                            Supplier = "Amadeus";
                        }
                        else if (prefix == "1S")
                        {
                            Supplier = "Sabre";
                        }
                        // Keeps only the last six characters, so anything between the prefix and
                        // the reference is dropped.
                        PNRNo = PNRNo.Substring(PNRNo.Length - 6);
                    }
                    else
                    {
                        // A reference longer than six characters that has neither a system prefix
                        // nor a hyphen skips this block and keeps its full text as the reference.
                        // The supplier then stays as the caller gave it.
                        try
                        {
                            // The airline form is "<code>-<reference>". For example, "PA-XYZ123"
                            // gives BraveVo and "XYZ123". An unknown code leaves Supplier
                            // unchanged but still strips the code.
                            if (PNRNo.Contains("-"))
                            {
                                // Split always returns at least one element, so index 0 exists.
                                // This airline code is compared without ToUpper, unlike the system
                                // prefix above, so "pa-XYZ123" does not match PA and keeps the
                                // caller's supplier.
                                prefix = PNRNo.Split('-')[0];

                                // Each matched airline code sets Supplier to the name of one
                                // En_Provider member. An unmatched code falls through all the
                                // tests and leaves Supplier as it was.
                                if (prefix == "PA")
                                {
                                    Supplier = En_Provider.BraveVo.ToString();
                                }
                                else if (prefix == "3O")
                                {
                                    Supplier = En_Provider.AirSial.ToString();
                                }
                                else if (prefix == "G9")
                                {
                                    Supplier = En_Provider.AirArabia.ToString();
                                }
                                else if (prefix == "3L")
                                {
                                    // Code 3L maps to BraveVoAPI while PA maps to BraveVo. The two
                                    // are separate supplier names, and the branches further down
                                    // handle them in different groups.
                                    Supplier = En_Provider.BraveVoAPI.ToString();
                                }
                                else if (prefix == "E5")
                                {
                                    Supplier = En_Provider.Airsial_API.ToString();
                                }
                                else if (prefix == "FZ")
                                {
                                    // FZ maps to FlyDubai. Once the booking row is read, FlyDubai
                                    // bookings are rejected unless their PaymentType is LORRADEX
                                    // and they are at most 24 hours old.
                                    Supplier = En_Provider.FlyDubai.ToString();
                                }
                                // Only the part after the first hyphen is kept. A reference that
                                // itself contains a hyphen loses its remaining parts.
                                PNRNo = PNRNo.Split('-')[1];
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors while splitting the airline form stop the retrieval here
                            // instead of reaching the main handler.
                            TempData["errormsg"] = ex.Message;
                            TempData["successmsg"] = null;
                            // Every early exit in this action writes the PNR_RetrieveError flag,
                            // the error text and a null successmsg together before returning.
                            SessionHelper.SetObjectAsJson(En_Session.PNR_RetrieveError.ToString(), true);
                            return RedirectToAction("Index", "Home");
                        }
                    }
                }

                // An empty supplier removes the session key, so a supplier chosen in an earlier
                // retrieval is not reused.
                if (Supplier != "")
                {
                    // The session key holds the supplier worked out from the prefix or the caller,
                    // before any booking row is read. Later the booking's own supplier replaces
                    // the local Supplier variable but not this key.
                    HttpContextHelper.Current.Session.SetString(En_Session.UsedSupplier.ToString(), Supplier);
                }
                else
                {
                    // Removing the key here, rather than writing an empty string, leaves no
                    // UsedSupplier value at all in the session.
                    HttpContextHelper.Current.Session.Remove(En_Session.UsedSupplier.ToString());
                }

                // Retrieval state from any previous reference is cleared before the new booking is
                // loaded. ReadPNR and the later steps fill these keys again.
                HttpContext.Session.Remove(En_Session.TripType.ToString());
                // chkBoxPnrRetrieve is reset and PNR_Retrieve set to true before any lookup runs.
                // A retrieval that fails after this point therefore still leaves PNR_Retrieve true
                // in the session.
                SessionHelper.SetObjectAsJson(En_Session.chkBoxPnrRetrieve.ToString(), false);
                SessionHelper.SetObjectAsJson(En_Session.PNR_Retrieve.ToString(), true);
                // QuotationResult is written as null here, while PNR_Info on the next line is
                // removed outright.
                SessionHelper.SetObjectAsJson(En_Session.QuotationResult.ToString(), null);
                HttpContext.Session.Remove(En_Session.PNR_Info.ToString());
                // Clear_Air_Sessions runs last in this group of resets, so whatever it clears is
                // gone before the supplier branches and ReadPNR write the new booking's data.
                CommonBL.Clear_Air_Sessions();

                // Trim runs only after the prefix parsing, so the length test and the prefix tests
                // above see the reference exactly as it was passed in.
                PNRNo = PNRNo.Trim();
                // book stays null when no usable booking row is found. Every supplier branch below
                // tests book first, so a missing booking goes straight to ReadPNR with only the
                // reference.
                BookMaster book = null;
                // The direct lookup can return several rows for one reference. The list is kept in
                // getBooking and used again near the end for the trip arranger, the traveller id
                // and the QC attributes.
                var getBooking = VALDEDOR.Air.AirBookingsBL.Fetch_Bookings_ByPNR(PNRNo);
                // Ordered by BookingType, so every FirstOrDefault below, and the QC lookup at the
                // end, uses the row with the lowest type.
                getBooking = getBooking.OrderBy(x => x.BookingType).ToList();
                // This test decides where book comes from: the direct lookup, or, when that
                // returns nothing, the master-reference lookup in the else part.
                if (getBooking != null && getBooking.Count > 0)
                {
                    // Bookings from these three suppliers are reported as already ticketed unless
                    // they were paid by LORRADEX.
                    if ((getBooking.FirstOrDefault().Supplier == En_Provider.FlyDubai.ToString() || getBooking.FirstOrDefault().Supplier == En_Provider.Google.ToString()
                        || getBooking.FirstOrDefault().Supplier == En_Provider.Flight_Node.ToString()) && getBooking.FirstOrDefault().PaymentType != En_PaymentType.LORRADEX.ToString())
                    {
                        TempData["errormsg"] = "This pnr is already ticketed.";
                        TempData["successmsg"] = null;
                        SessionHelper.SetObjectAsJson(En_Session.PNR_RetrieveError.ToString(), true);
                        return RedirectToAction("Index", "Home");
                    }
                    else
                    {
                        // book1 is the first row after sorting, the same row that is later
                        // assigned to book.
                        var book1 = getBooking.FirstOrDefault();
                        // Hours since booking. For example, a booking made 30 hours ago gives 30,
                        // which is above 24, so a FlyDubai booking is rejected.
                        TimeSpan TotalHar = Convert.ToDateTime(DateTime.Now) - Convert.ToDateTime(book1.BookDate);
                        // TotalHours is fractional, so a booking 24.5 hours old is rejected. A
                        // booking exactly 24 hours old still passes, because the test is strictly
                        // greater than.
                        double TotalHours = TotalHar.TotalHours;
                        // Only a FlyDubai booking paid by LORRADEX reaches this check, since other
                        // FlyDubai bookings were rejected just above. Every other supplier passes
                        // whatever its age.
                        if (book1.Supplier == En_Provider.FlyDubai.ToString() && TotalHours > 24)
                        {
                            TempData["errormsg"] = "This pnr is not allowed to issue after 24 hrs of bookings.";
                            TempData["successmsg"] = null;
                            SessionHelper.SetObjectAsJson(En_Session.PNR_RetrieveError.ToString(), true);
                            return RedirectToAction("Index", "Home");
                        }
                        // book is assigned only after both the supplier/payment check and the age
                        // check have passed.
                        book = getBooking.FirstOrDefault();
                    }
                }
                else
                {
                    // When no booking matches directly, the reference is tried as a master
                    // reference. Only a DTI_GDS booking is accepted from that lookup.
                    var getBookingMaster = VALDEDOR.Air.AirBookingsBL.Fetch_Bookings_MasterPNRNo(PNRNo);
                    // A master-reference match from any supplier other than DTI_GDS leaves book
                    // null. The action then continues without a booking row and relies on ReadPNR
                    // alone.
                    if (getBookingMaster != null && getBookingMaster.Count() > 0)
                    {
                        var fir = getBookingMaster.FirstOrDefault();
                        if (fir.Supplier == En_Provider.DTI_GDS.ToString())
                        {
                            book = getBookingMaster.FirstOrDefault();
                        }
                    }
                }

                int CorporateId = 0;
                // bookPax and segment stay null when no booking was chosen. The branches that
                // index them all require book to be non-null first.
                List<BookPaxDetails> bookPax = null;
                List<BookingSegment> segment = null;
                if (book != null)
                {
                    // The supplier stored on the booking takes priority over the one parsed from
                    // the reference or passed in.
                    Supplier = !string.IsNullOrEmpty(book.Supplier) ? book.Supplier : Supplier;
                    // Passengers and segments are read by the BookingId of the chosen row. When
                    // several rows share the reference, only the lowest-BookingType row's
                    // passengers and segments are used.
                    bookPax = BookingBL.Fetch_By_BookingID(book.BookingId);
                    segment = BookingBL.FetchSegment_By_BookingID(book.BookingId);
                    // Reads the corporate id already in session before it is overwritten to match
                    // the booking.
                    if (HttpContext.Session.GetString(En_Session.corporateID.ToString()) != null)
                    {
                        // Convert.ToInt32 throws on a non-numeric session value, and that
                        // exception ends in the outer catch.
                        CorporateId = Convert.ToInt32(HttpContext.Session.GetString(En_Session.corporateID.ToString()));
                    }
                    // The session's corporate id is made to match the booking. A booking without
                    // one clears it.
                    if (book.CorporateId != null)
                    {
                        // The inner null test always holds here because of the enclosing check.
                        // The id is stored as decimal text, so CorporateId 42 becomes "42".
                        var cID = Convert.ToString(book.CorporateId != null ? Convert.ToInt32(book.CorporateId) : 0);
                        HttpContext.Session.SetString(En_Session.corporateID.ToString(), cID);
                    }
                    else
                    {
                        HttpContext.Session.Remove(En_Session.corporateID.ToString());
                    }
                }
                // objsearch starts from the session search when one exists, so its other criteria
                // carry over from an earlier search. Only TripTypeId changes before it is passed
                // with the reference and supplier to InsertRnTWithoutSearchDetails.
                AirSearch objsearch = new AirSearch();
                if (SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString()) != null)
                {
                    objsearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                }

                if (book != null)
                {
                    // A null trip type becomes 0.
                    objsearch.TripTypeId = book.TripType ?? 0;
                }
                // objsearch is read again later for its SearchId. That value names the saved
                // itinerary files and fills in the session search when it has none, so this object
                // must stay the one passed here.
                CommonSearchDetailsBL.InsertRnTWithoutSearchDetails(objsearch, PNRNo, Supplier);
                // sabreses stays null unless the Sabre block below allocates a session.
                SabreSession sabreses = null;
                // An empty or missing config value counts as inactive (0). A non-numeric value
                // throws and ends in the outer catch.
                int sabreActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Sabre_IsActive")) ? "0" : Shared.Value("Sabre_IsActive"));
                int amadeusActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("Amadeus_IsActive")) ? "0" : Shared.Value("Amadeus_IsActive"));
                int travelPortActive = Convert.ToInt32(string.IsNullOrEmpty(Shared.Value("TravelPort_IsActive")) ? "0" : Shared.Value("TravelPort_IsActive"));
                // The configuration list is searched by the exact key name, and the first match's
                // value is used. For example, an empty configured value with Sabre_IsActive 0 and
                // Amadeus_IsActive 1 resolves to the Amadeus provider name.
                string defaultSupplier = OBVATOStaticData.ObvatoConfig.Where(c => c.KeyName == "MISC_DefaultSupplier").Select(c => c.Val).FirstOrDefault();
                // Precedence is the configured default supplier, then the first active of Sabre,
                // Amadeus and TravelPort. If none applies, the configured value is kept as it was.
                defaultSupplier = defaultSupplier != "" ? defaultSupplier
                    : sabreActive != 0 ? En_Provider.Sabre.ToString()
                    : amadeusActive != 0 ? En_Provider.Amadeus.ToString()
                    : travelPortActive != 0 ? En_Provider.TravelPort.ToString()
                    : defaultSupplier;
                // A Sabre session is allocated when the booking is Sabre, or when no supplier is
                // known and Sabre is the default. Allocation errors are swallowed, leaving
                // sabreses null.
                if ((book != null && book.Supplier.ToString() == En_Provider.Sabre.ToString())
                    || (string.IsNullOrEmpty(Supplier) ? defaultSupplier == En_Provider.Sabre.ToString() : Supplier == "Sabre"))
                {
                    // The second half of the Sabre condition compares the resolved Supplier with
                    // the literal "Sabre". A supplier from the "1S" prefix qualifies as well as
                    // one from the booking row. The pseudo city code comes from the Sabre_IPCC
                    // configuration value.
                    string pcc = Shared.Value("Sabre_IPCC");
                    try
                    {
                        sabreses = SessionAllocateWS.GetSession(En_Provider.Sabre.ToString(), En_SessionPurpose.booking.ToString(), pcc);
                    }
                    catch (Exception)
                    { }
                }
                // AirIndiaExpress: flights, passengers and GM fields are rebuilt from the stored
                // booking and put in session for ticketing.
                if (book != null && book.Supplier.ToString() == En_Provider.AirIndiaExpress.ToString())
                {
                    // If any passenger already holds a ticket number, the whole retrieval stops
                    // with an error.
                    if (bookPax.Where(r => !string.IsNullOrEmpty(r.TicketNo)).Count() > 0)
                    {
                        throw new Exception("Ticket is already issued");
                    }
                    // One leg for a one-way booking, two for RoundTrip. Other journey types are
                    // treated as one leg.
                    var leg = 1;
                    // The comparison with "RoundTrip" is exact and case-sensitive. "roundtrip" or
                    // a multi-city value therefore builds a single leg.
                    if (book.AirJourneyType == "RoundTrip")
                    {
                        leg = 2;
                    }
                    // The result is built from scratch, so any field not set below keeps its
                    // default value.
                    AirResult air = new AirResult();
                    air.Supplier = En_Provider.AirIndiaExpress.ToString();
                    air.PNRNo = PNRNo;
                    // GM_ForReqBook takes the row's GM_ForReqRnt and GM_TotalFare takes
                    // GM_TotalAmount. The source and target names differ for these two, and all
                    // four GM values are copied unchanged.
                    air.GM_ForReqBook = book.GM_ForReqRnt;
                    air.GM_TotalFare = book.GM_TotalAmount;
                    air.GM_tripid = book.GM_TripId;
                    air.GM_BookingReferenceID = book.GM_BookingReferenceID;
                    air.AirResultFromTo = new List<AirResultFromTo>();
                    // Each leg scans all segments again. A segment that passes both the outbound
                    // and the return test is added to both legs. For a round trip KHI to DXB,
                    // KHI-DXB goes only to leg 0 and DXB-KHI only to leg 1.
                    for (int i = 0; i < leg; i++)
                    {
                        AirResultFromTo airR = new AirResultFromTo();
                        airR.FlightDetails = new List<FlightDetails>();
                        // Segments are taken in list order. The first matched entry becomes the
                        // leg's start and the last its end, so the order of the fetched list
                        // decides the endpoints.
                        for (int l = 0; l < segment.Count; l++)
                        {
                            if (i == 0)
                            {
                                // Outbound segments are those that leave the booking origin or
                                // arrive at the booking destination. For a KHI to DXB booking via
                                // DOH, both KHI-DOH and DOH-DXB match.
                                if (book.AirDepartureCode == segment[l].DeptCode || book.AirArrivalCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    // Convert.ToDateTime turns a null segment time into
                                    // DateTime.MinValue, and a string that is not a date throws
                                    // into the outer catch.
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                            else if (i == 1)
                            {
                                // Return segments are those that leave the booking destination or
                                // arrive back at the origin.
                                if (book.AirArrivalCode == segment[l].DeptCode || book.AirDepartureCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                        }
                        // Leg endpoints come from the first and last matched segment. If no
                        // segment matched, index 0 throws and the outer catch handles it.
                        var FD = airR.FlightDetails.Count;
                        airR.DepartureLocation = airR.FlightDetails[0].DepartureLocation.ToString();
                        airR.DepartureDateTime = airR.FlightDetails[0].DepartureDateTime;
                        airR.ArrivalLocation = airR.FlightDetails[FD - 1].ArrivalLocation.ToString();
                        airR.ArrivalDateTime = airR.FlightDetails[FD - 1].ArrivalDateTime;
                        // The leg's airline code comes from the first matched segment only. A
                        // connecting segment on another carrier does not change it.
                        airR.AirlineCode = airR.FlightDetails[0].AirlineCode.ToString();
                        // Legs are appended outbound first, at index 0, then return, at index 1.
                        // AirResultFromTo[0] is read later to set the airline filter and the route
                        // used for deal codes.
                        air.AirResultFromTo.Add(airR);
                    }

                    // The passenger request is built entirely from the stored rows. Nothing from
                    // an earlier PaxDetailRequests value is reused in this branch.
                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        // Name numbers run "1.1", "2.1", ... in the order of the stored
                        // passengers.
                        passengerDetails.NameNumber = (passR.PassengerDetails.Count() + 1) + ".1";

                        // A type other than ADT, CHD or INF leaves the default value of Type.
                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            // The three type tests are separate ifs, not else-ifs. A row holds a
                            // single Type string, so at most one of them matches.
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        // SurName receives the stored LastName. LastName itself is filled only in
                        // the Jazeera group branch and in the rebuild after ReadPNR.
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        // Convert.ToDateTime turns a null date into DateTime.MinValue. A non-date
                        // string throws.
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        // The expiry follows the same conversion rule as the date of birth, so a
                        // passenger with no stored expiry gets DateTime.MinValue.
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        // Email, phone and ticket number are copied only when present. A null in
                        // the row leaves the PassengerDetails default instead of writing null over
                        // it.
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    // Booking contact details come from the first passenger, so at least one
                    // passenger row is required here.
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;

                    // selectedflight and PaxDetailRequests are written before ReadPNR runs. After
                    // ReadPNR, selectedflight is read back into air_result, so this object is
                    // where the pricing steps start.
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && book.Supplier.ToString() == En_Provider.AkasaAir.ToString())
                {
                    // The AkasaAir branch repeats the AirIndiaExpress rebuild: ticket check, legs
                    // and passengers. It adds credentials from the booking's PCC and one price
                    // line per passenger row.
                    if (bookPax.Where(r => !string.IsNullOrEmpty(r.TicketNo)).Count() > 0)
                    {
                        throw new Exception("Ticket is already issued");
                    }
                    var leg = 1;
                    if (book.AirJourneyType == "RoundTrip")
                    {
                        leg = 2;
                    }
                    string MultiCurrency = string.Empty;
                    string ExternalPcc = string.Empty;
                    // The PCC stored on the booking, TP_PCC, selects which credential set is
                    // loaded into the session.
                    ExternalPcc = book.TP_PCC;
                    // Loads the Akasa credentials for this PCC into session. They are read back
                    // just below.
                    GetAkasaAirCredentials.AkasaAirCredentials(ExternalPcc);

                    AirResult air = new AirResult();
                    // Credentials are attached only when that session key holds a value. Otherwise
                    // AkasaAirCredentials keeps its default on the result.
                    if (SessionHelper.GetObjectFromJson<AkasaAirCredentials>(En_Session.AirSearchAkasaCredentials.ToString()) != null)
                    {
                        air.AkasaAirCredentials = SessionHelper.GetObjectFromJson<AkasaAirCredentials>(En_Session.AirSearchAkasaCredentials.ToString());
                    }
                    air.Supplier = En_Provider.AkasaAir.ToString();
                    // air.PNRNo is the trimmed reference the user entered, not a value read from
                    // the booking row.
                    air.PNRNo = PNRNo;
                    air.GM_ForReqBook = book.GM_ForReqRnt;
                    air.GM_TotalFare = book.GM_TotalAmount;
                    air.GM_tripid = book.GM_TripId;
                    air.GM_BookingReferenceID = book.GM_BookingReferenceID;
                    air.AirResultFromTo = new List<AirResultFromTo>();
                    // Legs are matched with the same outbound and return tests as in the
                    // AirIndiaExpress branch, and they share the same requirement: each leg must
                    // match at least one segment.
                    for (int i = 0; i < leg; i++)
                    {
                        AirResultFromTo airR = new AirResultFromTo();
                        airR.FlightDetails = new List<FlightDetails>();
                        for (int l = 0; l < segment.Count; l++)
                        {
                            if (i == 0)
                            {
                                if (book.AirDepartureCode == segment[l].DeptCode || book.AirArrivalCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                            else if (i == 1)
                            {
                                if (book.AirArrivalCode == segment[l].DeptCode || book.AirDepartureCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                        }
                        var FD = airR.FlightDetails.Count;
                        airR.DepartureLocation = airR.FlightDetails[0].DepartureLocation.ToString();
                        airR.DepartureDateTime = airR.FlightDetails[0].DepartureDateTime;
                        airR.ArrivalLocation = airR.FlightDetails[FD - 1].ArrivalLocation.ToString();
                        airR.ArrivalDateTime = airR.FlightDetails[FD - 1].ArrivalDateTime;
                        airR.AirlineCode = airR.FlightDetails[0].AirlineCode.ToString();
                        air.AirResultFromTo.Add(airR);
                    }

                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    // Passenger numbering, type mapping and field copying follow the same rules as
                    // the AirIndiaExpress branch. For example, five stored rows give name numbers
                    // "1.1" through "5.1".
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        passengerDetails.NameNumber = (passR.PassengerDetails.Count() + 1) + ".1";

                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;
                    var PriceInfoList = new List<PriceInfo>();
                    // Akasa keeps one price line per passenger row, without grouping by type.
                    foreach (var data in bookPax)
                    {
                        // Convert.ToDecimal turns a null fare into 0, and Convert.ToInt32 turns a
                        // null Quantity into 0. A row without a quantity therefore gets PaxQty 0
                        // here, while the grouped branches count it as 1.
                        var Fetcharesults = new PriceInfo
                        {
                            EquivPrice = Convert.ToDecimal(data.BaseFare),
                            TaxFee = Convert.ToDecimal(data.Tax),
                            TotalPrice = Convert.ToDecimal(data.Total),
                            PaxType = data.Type,
                            PaxQty = Convert.ToInt32(data.Quantity)
                        };
                        PriceInfoList.Add(Fetcharesults);
                    }
                    // This array follows the bookPax order. For AkasaAir, the PQ step after
                    // ReadPNR replaces air_result.PriceInfo with one line per passenger type.
                    air.PriceInfo = PriceInfoList.ToArray();
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && (book.Supplier.ToString() == En_Provider.G9IndiGO.ToString()))
                {
                    // Only the supplier is set. Flights and fares for this supplier come from
                    // ReadPNR.
                    AirResult air = new AirResult();
                    air.Supplier = book.Supplier.ToString();
                    // Because no legs or passengers are set, what the ticketing steps use for this
                    // supplier comes from ReadPNR and the later session reads.
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                }
                else if (book != null && (book.Supplier.ToString() == En_Provider.Pegasus.ToString() || book.Supplier.ToString() == En_Provider.FlyDubai.ToString()))
                {
                    // No NameNumber is set in this branch. Pegasus passengers get numbers in the
                    // rebuild after ReadPNR, which covers Pegasus but not FlyDubai, so FlyDubai
                    // passengers keep the default.
                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;

                    AirResult air = new AirResult();
                    // Only Supplier and the baggage map are set on this result; no legs are built
                    // here.
                    air.Supplier = book.Supplier.ToString();
                    // Baggage allowances are grouped by branded fare name. Rows with no fare name
                    // or no allowance are skipped, and duplicates within a fare are kept.
                    Dictionary<string, List<string>> resultDictionary = new Dictionary<string, List<string>>();
                    // Baggage rows are fetched by supplier name, so FlyDubai and Pegasus each get
                    // their own table while both use the FlyDubai_FareBaggage field.
                    var fareBaggage = BaggageMasterBL.FetchBaggageBySupplier(book.Supplier.ToString());
                    if (fareBaggage != null && fareBaggage.Count > 0)
                    {
                        foreach (var item in fareBaggage)
                        {
                            if (!string.IsNullOrEmpty(item.BrandedFareName) && !string.IsNullOrEmpty(item.BaggageAllowance))
                            {
                                if (!resultDictionary.ContainsKey(item.BrandedFareName))
                                {
                                    resultDictionary[item.BrandedFareName] = new List<string>();
                                }

                                // For example, rows (Lite, 20kg), (Lite, 20kg) and (Value, 30kg)
                                // give Lite with 20kg twice and Value with 30kg once.
                                resultDictionary[item.BrandedFareName].Add(item.BaggageAllowance);
                            }
                        }
                    }
                    air.FlyDubai_FareBaggage = resultDictionary;
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && (book.Supplier.ToString() == En_Provider.TBO.ToString() || book.Supplier.ToString() == En_Provider.Travelopro.ToString()))
                {
                    // TBO and Travelopro share this branch, which rebuilds legs and passengers
                    // like AirIndiaExpress and adds grouped price lines per passenger type.
                    if (bookPax.Where(r => !string.IsNullOrEmpty(r.TicketNo)).Count() > 0)
                    {
                        throw new Exception("Ticket is already issued");
                    }
                    var leg = 1;
                    if (book.AirJourneyType == "RoundTrip")
                    {
                        leg = 2;
                    }

                    AirResult air = new AirResult();
                    // Supplier comes from the booking row, so TBO and Travelopro keep their own
                    // names although they share this code path.
                    air.Supplier = book.Supplier.ToString();
                    air.PNRNo = PNRNo;
                    air.GM_ForReqBook = book.GM_ForReqRnt;
                    air.GM_TotalFare = book.GM_TotalAmount;
                    air.GM_tripid = book.GM_TripId;
                    air.GM_BookingReferenceID = book.GM_BookingReferenceID;
                    air.AirResultFromTo = new List<AirResultFromTo>();
                    // Leg matching uses the booking's AirDepartureCode and AirArrivalCode. For a
                    // one-way KHI to DXB booking with the single segment KHI-DXB, leg 0 holds that
                    // one segment and its endpoints are KHI and DXB.
                    for (int i = 0; i < leg; i++)
                    {
                        AirResultFromTo airR = new AirResultFromTo();
                        airR.FlightDetails = new List<FlightDetails>();
                        for (int l = 0; l < segment.Count; l++)
                        {
                            if (i == 0)
                            {
                                if (book.AirDepartureCode == segment[l].DeptCode || book.AirArrivalCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                            else if (i == 1)
                            {
                                if (book.AirArrivalCode == segment[l].DeptCode || book.AirDepartureCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                        }
                        var FD = airR.FlightDetails.Count;
                        airR.DepartureLocation = airR.FlightDetails[0].DepartureLocation.ToString();
                        airR.DepartureDateTime = airR.FlightDetails[0].DepartureDateTime;
                        airR.ArrivalLocation = airR.FlightDetails[FD - 1].ArrivalLocation.ToString();
                        airR.ArrivalDateTime = airR.FlightDetails[FD - 1].ArrivalDateTime;
                        airR.AirlineCode = airR.FlightDetails[0].AirlineCode.ToString();
                        air.AirResultFromTo.Add(airR);
                    }

                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    // Passengers are numbered in stored order. In this branch the numbers only
                    // matter until the rebuild after ReadPNR, which covers both TBO and
                    // Travelopro.
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        passengerDetails.NameNumber = (passR.PassengerDetails.Count() + 1) + ".1";

                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;
                    var PriceInfoList = new List<PriceInfo>();

                    // One price line per passenger type. Quantities are summed, with null or 0
                    // counted as 1. Fares are taken from the first row of the group. For example,
                    // ADT rows with Quantity null and 2 give PaxQty 3.
                    PriceInfoList = bookPax.GroupBy(p => p.Type).Select(group =>
                               new PaxTypeFareLine<string, int, decimal?, decimal?, decimal?>
                               (
                                    group.Key,
                                    group.Sum(p => (p.Quantity > 0 ? p.Quantity : 1) ?? 1),
                                     group.First().BaseFare,
                                     group.First().Tax,
                                    group.First().Total
                               )
                          ).ToList().Select(fd => new PriceInfo
                          {
                              EquivPrice = Convert.ToDecimal(fd.BaseFare),
                              TaxFee = Convert.ToDecimal(fd.Tax),
                              TotalPrice = Convert.ToDecimal(fd.Total),
                              PaxType = fd.PaxType,
                              PaxQty = fd.TotalQuantity
                          }).ToList();
                    // Groups appear in the order each type first occurs in bookPax, so rows ADT,
                    // CHD, ADT give an ADT line followed by a CHD line.
                    air.PriceInfo = PriceInfoList.ToArray();
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    // For TBO and Travelopro these session values are later read back. The PQ step
                    // replaces the price lines, and the passenger rebuild replaces
                    // PaxDetailRequests unless the queue range screen is open.
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && book.Supplier.ToString() == En_Provider.Kplus.ToString())
                {
                    if (bookPax.Where(r => !string.IsNullOrEmpty(r.TicketNo)).Count() > 0)
                    {
                        throw new Exception("Ticket is already issued");
                    }
                    var leg = 1;
                    if (book.AirJourneyType == "RoundTrip")
                    {
                        leg = 2;
                    }
                    string ExternalPcc = string.Empty;
                    string remarkExe = string.Empty;

                    ExternalPcc = book.TP_PCC;
                    // MultiSupplierId is converted to the agent id, and a null value converts to
                    // 0.
                    var agentId = Convert.ToInt32(book.MultiSupplierId);
                    // Sets up the Kplus credentials for this PCC and agent before the booking is
                    // rebuilt.
                    ObbeMex.Air.Kplus.KplusUtility.GetKplusCredentialsForVoidTicket(ExternalPcc, agentId);
                    AirResult air = new AirResult();
                    // Supplier is set from the enum member rather than the booking row. In this
                    // branch the two hold the same name.
                    air.Supplier = En_Provider.Kplus.ToString();
                    air.PNRNo = PNRNo;
                    air.GM_ForReqBook = book.GM_ForReqRnt;
                    air.GM_TotalFare = book.GM_TotalAmount;
                    air.GM_tripid = book.GM_TripId;
                    air.GM_BookingReferenceID = book.GM_BookingReferenceID;
                    air.AirResultFromTo = new List<AirResultFromTo>();
                    for (int i = 0; i < leg; i++)
                    {
                        AirResultFromTo airR = new AirResultFromTo();
                        airR.FlightDetails = new List<FlightDetails>();
                        // Kplus legs use the same segment selection as the other rebuilt
                        // suppliers. A round trip whose return segments do not leave the booking
                        // destination or arrive at the origin gets an empty return leg, which
                        // fails on its endpoints.
                        for (int l = 0; l < segment.Count; l++)
                        {
                            if (i == 0)
                            {
                                if (book.AirDepartureCode == segment[l].DeptCode || book.AirArrivalCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                            else if (i == 1)
                            {
                                if (book.AirArrivalCode == segment[l].DeptCode || book.AirDepartureCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                        }
                        var FD = airR.FlightDetails.Count;
                        airR.DepartureLocation = airR.FlightDetails[0].DepartureLocation.ToString();
                        airR.DepartureDateTime = airR.FlightDetails[0].DepartureDateTime;
                        airR.ArrivalLocation = airR.FlightDetails[FD - 1].ArrivalLocation.ToString();
                        airR.ArrivalDateTime = airR.FlightDetails[FD - 1].ArrivalDateTime;
                        airR.AirlineCode = airR.FlightDetails[0].AirlineCode.ToString();
                        air.AirResultFromTo.Add(airR);
                    }

                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    // Kplus passengers are numbered here, and again in the rebuild after ReadPNR,
                    // because Kplus is in that supplier list.
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        passengerDetails.NameNumber = (passR.PassengerDetails.Count() + 1) + ".1";

                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;
                    var PriceInfoList = new List<PriceInfo>();

                    // Kplus uses the grouped price lines. For example, two ADT rows with Quantity
                    // 1 each and one CHD row with Quantity 0 give PaxQty 2 for ADT and 1 for CHD.
                    PriceInfoList = bookPax.GroupBy(p => p.Type).Select(group =>
                               new PaxTypeFareLine<string, int, decimal?, decimal?, decimal?>
                               (
                                    group.Key,
                                    group.Sum(p => (p.Quantity > 0 ? p.Quantity : 1) ?? 1),
                                     group.First().BaseFare,
                                     group.First().Tax,
                                    group.First().Total
                               )
                          ).ToList().Select(fd => new PriceInfo
                          {
                              EquivPrice = Convert.ToDecimal(fd.BaseFare),
                              TaxFee = Convert.ToDecimal(fd.Tax),
                              TotalPrice = Convert.ToDecimal(fd.Total),
                              PaxType = fd.PaxType,
                              PaxQty = fd.TotalQuantity
                          }).ToList();
                    // Kplus is not in the PQ rebuild list, so these grouped price lines stay on
                    // the result until ExternalPNR and ApplyServiceFee run.
                    air.PriceInfo = PriceInfoList.ToArray();

                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && (book.Supplier.ToString() == En_Provider.Bookingagora.ToString()))
                {
                    if (bookPax.Where(r => !string.IsNullOrEmpty(r.TicketNo)).Count() > 0)
                    {
                        throw new Exception("Ticket is already issued");
                    }
                    var leg = 1;
                    if (book.AirJourneyType == "RoundTrip")
                    {
                        leg = 2;
                    }
                    string ExternalPcc = string.Empty;
                    string remarkExe = string.Empty;

                    ExternalPcc = book.TP_PCC;
                    // As with Kplus, a null MultiSupplierId becomes agent id 0 before the
                    // credential lookup.
                    var agentId = Convert.ToInt32(book.MultiSupplierId);
                    // Sets up the Bookingagora credentials for this PCC and agent before the
                    // booking is rebuilt.
                    ObbeMex.Air.Bookingagora.BookingagoraUtility.GetBookingagoraCredentialsForVoidTicket(ExternalPcc, agentId);
                    AirResult air = new AirResult();
                    // The Bookingagora result takes its GM fields and reference exactly as the
                    // Kplus branch does.
                    air.Supplier = En_Provider.Bookingagora.ToString();
                    air.PNRNo = PNRNo;
                    air.GM_ForReqBook = book.GM_ForReqRnt;
                    air.GM_TotalFare = book.GM_TotalAmount;
                    air.GM_tripid = book.GM_TripId;
                    air.GM_BookingReferenceID = book.GM_BookingReferenceID;
                    air.AirResultFromTo = new List<AirResultFromTo>();
                    for (int i = 0; i < leg; i++)
                    {
                        AirResultFromTo airR = new AirResultFromTo();
                        airR.FlightDetails = new List<FlightDetails>();
                        // Segment matching here uses the same outbound and return tests as the
                        // other rebuilt branches, with the same need for at least one match per
                        // leg.
                        for (int l = 0; l < segment.Count; l++)
                        {
                            if (i == 0)
                            {
                                if (book.AirDepartureCode == segment[l].DeptCode || book.AirArrivalCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                            else if (i == 1)
                            {
                                if (book.AirArrivalCode == segment[l].DeptCode || book.AirDepartureCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                        }
                        var FD = airR.FlightDetails.Count;
                        airR.DepartureLocation = airR.FlightDetails[0].DepartureLocation.ToString();
                        airR.DepartureDateTime = airR.FlightDetails[0].DepartureDateTime;
                        airR.ArrivalLocation = airR.FlightDetails[FD - 1].ArrivalLocation.ToString();
                        airR.ArrivalDateTime = airR.FlightDetails[FD - 1].ArrivalDateTime;
                        airR.AirlineCode = airR.FlightDetails[0].AirlineCode.ToString();
                        air.AirResultFromTo.Add(airR);
                    }

                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    // Bookingagora passengers are also rebuilt after ReadPNR, so this list only
                    // lasts until that step unless the queue range screen is open.
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        passengerDetails.NameNumber = (passR.PassengerDetails.Count() + 1) + ".1";

                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;
                    var PriceInfoList = new List<PriceInfo>();

                    // Fares come from the first row of each type group. If two adults were stored
                    // with different fares, only the first adult's base fare, tax and total appear
                    // on the ADT line.
                    PriceInfoList = bookPax.GroupBy(p => p.Type).Select(group =>
                               new PaxTypeFareLine<string, int, decimal?, decimal?, decimal?>
                               (
                                    group.Key,
                                    group.Sum(p => (p.Quantity > 0 ? p.Quantity : 1) ?? 1),
                                     group.First().BaseFare,
                                     group.First().Tax,
                                    group.First().Total
                               )
                          ).ToList().Select(fd => new PriceInfo
                          {
                              EquivPrice = Convert.ToDecimal(fd.BaseFare),
                              TaxFee = Convert.ToDecimal(fd.Tax),
                              TotalPrice = Convert.ToDecimal(fd.Total),
                              PaxType = fd.PaxType,
                              PaxQty = fd.TotalQuantity
                          }).ToList();
                    // The PriceInfo set here is what ApplyServiceFee receives later, because
                    // Bookingagora is not in the PQ rebuild list.
                    air.PriceInfo = PriceInfoList.ToArray();

                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && (book.Supplier.ToString() == En_Provider.Spicejet.ToString() || book.Supplier.ToString() == En_Provider.Swayam.ToString()))
                {
                    // Like the Pegasus branch, this builds passengers without NameNumber and no
                    // legs. Spicejet and Swayam are both in the rebuild list after ReadPNR, so
                    // this list is replaced there unless the queue range screen is open.
                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;

                    AirResult air = new AirResult();
                    // Only the supplier name goes on the result. Legs and prices for Spicejet and
                    // Swayam come from ReadPNR and, for Spicejet, from the PQ step.
                    air.Supplier = book.Supplier.ToString();
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && (book.Supplier.ToString() == En_Provider.Jazeera.ToString() || book.Supplier.ToString() == En_Provider.Indigo.ToString()
                                      || book.Supplier.ToString() == En_Provider.BraveVo.ToString() || book.Supplier.ToString() == En_Provider.AirArabia.ToString()
                                      || book.Supplier.ToString() == En_Provider.BraveVoAPI.ToString() || book.Supplier.ToString() == En_Provider.AirSial.ToString()
                                      || book.Supplier.ToString() == En_Provider.Airsial_API.ToString() || book.Supplier.ToString() == En_Provider.Sky.ToString()))
                {
                    // This group also sets no NameNumber. Only Indigo and AirSial from this group
                    // are rebuilt again after ReadPNR; the others keep this list.
                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        // These suppliers also need LastName filled, besides SurName.
                        passengerDetails.LastName = bookPax[i].LastName;
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;

                    AirResult air = new AirResult();
                    // As in the Spicejet branch, the result carries only its supplier name at this
                    // point.
                    air.Supplier = book.Supplier.ToString();
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && book.Supplier.ToString() == En_Provider.DTI_GDS.ToString())
                {
                    // DTI_GDS is the only supplier accepted from the master-reference lookup, so a
                    // booking reached that way is handled by this branch.
                    if (bookPax.Where(r => !string.IsNullOrEmpty(r.TicketNo)).Count() > 0)
                    {
                        throw new Exception("Ticket is already issued");
                    }
                    var leg = 1;
                    if (book.AirJourneyType == "RoundTrip")
                    {
                        leg = 2;
                    }

                    AirResult air = new AirResult();
                    air.Supplier = book.Supplier.ToString();
                    // air.PNRNo is the reference entered, while Manual_MasterPNRNo takes the row's
                    // own PNRNo. The two differ when the booking was found through the
                    // master-reference lookup.
                    air.PNRNo = PNRNo;
                    // DTI bookings carry the master reference and manual ids. ManualId.Value
                    // throws if ManualId is null.
                    air.Manual_MasterPNRNo = book.PNRNo;
                    // ManualSupplier must also be present, since ToString is called on it
                    // directly.
                    air.ManualSupplier = book.ManualSupplier.ToString();
                    air.ManualId = book.ManualId.Value;
                    if (book.ManualId_RoundTrip != null)
                    {
                        // The round-trip manual id is optional and copied only when stored.
                        air.ManualIdRT = book.ManualId_RoundTrip.Value;
                    }
                    // The airline's own reference is stored in TP_ProviderCode for DTI bookings.
                    air.AirlinePNRNo = book.TP_ProviderCode;
                    air.AirResultFromTo = new List<AirResultFromTo>();
                    for (int i = 0; i < leg; i++)
                    {
                        AirResultFromTo airR = new AirResultFromTo();
                        airR.FlightDetails = new List<FlightDetails>();
                        // DTI legs use the same segment tests. For a one-way booking, only leg 0
                        // is built and any return segments are ignored.
                        for (int l = 0; l < segment.Count; l++)
                        {
                            if (i == 0)
                            {
                                if (book.AirDepartureCode == segment[l].DeptCode || book.AirArrivalCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                            else if (i == 1)
                            {
                                if (book.AirArrivalCode == segment[l].DeptCode || book.AirDepartureCode == segment[l].ArrivalCode)
                                {
                                    FlightDetails flig = new FlightDetails();
                                    flig.DepartureLocation = segment[l].DeptCode;
                                    flig.ArrivalLocation = segment[l].ArrivalCode;
                                    flig.AirlineCode = segment[l].Airline;
                                    flig.FlightNo = segment[l].FlightNo;
                                    flig.FlightClass = segment[l].ClassName;
                                    flig.ArrivalDateTime = Convert.ToDateTime(segment[l].ArrivalDatetime);
                                    flig.DepartureDateTime = Convert.ToDateTime(segment[l].DeptDateTime);
                                    airR.FlightDetails.Add(flig);
                                }
                            }
                        }
                        var FD = airR.FlightDetails.Count;
                        airR.DepartureLocation = airR.FlightDetails[0].DepartureLocation.ToString();
                        airR.DepartureDateTime = airR.FlightDetails[0].DepartureDateTime;
                        airR.ArrivalLocation = airR.FlightDetails[FD - 1].ArrivalLocation.ToString();
                        airR.ArrivalDateTime = airR.FlightDetails[FD - 1].ArrivalDateTime;
                        airR.AirlineCode = airR.FlightDetails[0].AirlineCode.ToString();
                        air.AirResultFromTo.Add(airR);
                    }

                    PassengerDetailsRequest passR = new PassengerDetailsRequest();
                    passR.PassengerDetails = new List<PassengerDetails>();
                    // DTI passengers are rebuilt again after ReadPNR, since DTI_GDS is in that
                    // supplier list.
                    for (int i = 0; i < bookPax.Count; i++)
                    {
                        PassengerDetails passengerDetails = new PassengerDetails();
                        passengerDetails.NameNumber = (passR.PassengerDetails.Count() + 1) + ".1";

                        if (bookPax[i].Type == En_PaxType.ADT.ToString())
                        {
                            passengerDetails.Type = En_PaxType.ADT;
                        }
                        if (bookPax[i].Type == En_PaxType.CHD.ToString())
                        {
                            passengerDetails.Type = En_PaxType.CHD;
                        }

                        if (bookPax[i].Type == En_PaxType.INF.ToString())
                        {
                            passengerDetails.Type = En_PaxType.INF;
                        }
                        passengerDetails.FirstName = bookPax[i].FirstName;
                        passengerDetails.SurName = bookPax[i].LastName;

                        passengerDetails.Title = bookPax[i].Title;

                        passengerDetails.Gender = bookPax[i].Gender;
                        passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                        passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                        passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                        passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                        passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                        passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                        if (bookPax[i].Email != null)
                            passengerDetails.Email = bookPax[i].Email;
                        if (bookPax[i].Phone != null)
                            passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                        if (bookPax[i].TicketNo != null)
                            passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                        passR.PassengerDetails.Add(passengerDetails);
                    }
                    passR.Email = bookPax[0].Email;
                    passR.Phone_PhoneNumber = bookPax[0].Phone;
                    var PriceInfoList = new List<PriceInfo>();
                    // DTI price lines are grouped by type. For example, three INF rows with
                    // Quantity null give one INF line with PaxQty 3.
                    PriceInfoList = bookPax.GroupBy(p => p.Type).Select(group =>
                               new PaxTypeFareLine<string, int, decimal?, decimal?, decimal?>
                               (
                                    group.Key,
                                    group.Sum(p => (p.Quantity > 0 ? p.Quantity : 1) ?? 1),
                                     group.First().BaseFare,
                                     group.First().Tax,
                                    group.First().Total
                               )
                          ).ToList().Select(fd => new PriceInfo
                          {
                              EquivPrice = Convert.ToDecimal(fd.BaseFare),
                              TaxFee = Convert.ToDecimal(fd.Tax),
                              TotalPrice = Convert.ToDecimal(fd.Total),
                              PaxType = fd.PaxType,
                              PaxQty = fd.TotalQuantity
                          }).ToList();
                    // DTI_GDS is not in the PQ rebuild list, so these grouped lines are the prices
                    // passed on to the service-fee step.
                    air.PriceInfo = PriceInfoList.ToArray();

                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                    SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passR);
                }
                else if (book != null && book.Supplier == En_Provider.AirIndia.ToString())
                {
                    AirResult air = new AirResult();
                    // AirIndia gets no legs or passengers here. The result carries only the
                    // supplier name, an optional supplier amount, grouped prices and baggage.
                    air.Supplier = En_Provider.AirIndia.ToString();
                    if (book.SupplierAmount != null)
                    {
                        // AirIndia keeps the supplier amount in the AirIndiaExpress_Price field.
                        air.AirIndiaExpress_Price = book.SupplierAmount.Value;
                    }
                    var PriceInfoList = new List<PriceInfo>();
                    // Grouping works as in the other branches: quantities summed with null or 0
                    // counted as 1, and fares from the first row of each type.
                    PriceInfoList = bookPax.GroupBy(p => p.Type).Select(group =>
                               new PaxTypeFareLine<string, int, decimal?, decimal?, decimal?>
                               (
                                    group.Key,
                                    group.Sum(p => (p.Quantity > 0 ? p.Quantity : 1) ?? 1),
                                     group.First().BaseFare,
                                     group.First().Tax,
                                    group.First().Total
                               )
                          ).ToList().Select(fd => new PriceInfo
                          {
                              EquivPrice = Convert.ToDecimal(fd.BaseFare),
                              TaxFee = Convert.ToDecimal(fd.Tax),
                              TotalPrice = Convert.ToDecimal(fd.Total),
                              PaxType = fd.PaxType,
                              PaxQty = fd.TotalQuantity
                          }).ToList();
                    Dictionary<string, List<string>> resultDictionary = new Dictionary<string, List<string>>();
                    // Baggage for AirIndia is grouped by branded fare name in the same way as for
                    // FlyDubai and Pegasus, and stored in the same field.
                    var fareBaggage = BaggageMasterBL.FetchBaggageBySupplier(book.Supplier.ToString());
                    if (fareBaggage != null && fareBaggage.Count > 0)
                    {
                        foreach (var item in fareBaggage)
                        {
                            if (!string.IsNullOrEmpty(item.BrandedFareName) && !string.IsNullOrEmpty(item.BaggageAllowance))
                            {
                                if (!resultDictionary.ContainsKey(item.BrandedFareName))
                                {
                                    resultDictionary[item.BrandedFareName] = new List<string>();
                                }

                                resultDictionary[item.BrandedFareName].Add(item.BaggageAllowance);
                            }
                        }
                    }
                    air.FlyDubai_FareBaggage = resultDictionary;
                    // Unlike the other priced branches, AirIndia does not write PaxDetailRequests
                    // here, so the passenger request comes from ReadPNR.
                    air.PriceInfo = PriceInfoList.ToArray();
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                }
                else if (book != null)
                {
                    // Any other supplier gets only its name here. Its itinerary and fares come
                    // from ReadPNR.
                    AirResult air = new AirResult();
                    // This fallback covers every supplier not named above, including Sabre,
                    // Amadeus and TravelPort bookings.
                    air.Supplier = book.Supplier.ToString();
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air);
                }
                // Reads the booking back and fills PNR_Info and related session keys. Every step
                // below depends on that.
                AirSearchBL.ReadPNR(PNRNo, IsROE: true);

                // quevarange defaults to false, so without a QueRangeOpen value the rebuild below
                // runs. Convert.ToBoolean accepts "True" or "False" in any case and throws on
                // other text.
                bool quevarange = false;
                if (HttpContextHelper.Current.Session.GetString(En_Session.QueRangeOpen.ToString()) != null)
                {
                    quevarange = Convert.ToBoolean(HttpContextHelper.Current.Session.GetString(En_Session.QueRangeOpen.ToString()));
                }
                // For these suppliers the passenger list is rebuilt again after ReadPNR, replacing
                // what ReadPNR stored. This is skipped when the queue range screen is open.
                // PaxDetailRequests must already be in session, otherwise passenger is null.
                if (quevarange == false && book != null && book.Supplier != null)
                {
                    if (book.Supplier.ToString() == En_Provider.MultiTripScrapping.ToString() ||
                        book.Supplier.ToString() == En_Provider.SalamAir.ToString() ||
                        book.Supplier.ToString() == En_Provider.AkasaAir.ToString() ||
                        book.Supplier.ToString() == En_Provider.SereneAir.ToString() ||
                        book.Supplier.ToString() == En_Provider.Vistara.ToString() ||
                        book.Supplier.ToString() == En_Provider.AmadeusNDC.ToString() ||
                        book.Supplier.ToString() == En_Provider.TripJack.ToString() ||
                        book.Supplier.ToString() == En_Provider.Kplus.ToString() ||
                        book.Supplier.ToString() == En_Provider.Spicejet.ToString() ||
                        book.Supplier.ToString() == En_Provider.FlyJinnah.ToString() ||
                        book.Supplier.ToString() == En_Provider.DTI_GDS.ToString() ||
                        book.Supplier.ToString() == En_Provider.Qatar_NDC.ToString() ||
                        book.Supplier.ToString() == En_Provider.Emirates_NDC.ToString() ||
                        book.Supplier.ToString() == En_Provider.Pegasus.ToString() ||
                        book.Supplier.ToString() == En_Provider.TBO.ToString() ||
                        book.Supplier.ToString() == En_Provider.AirSial.ToString() ||
                        book.Supplier.ToString() == En_Provider.Indigo.ToString() ||
                        book.Supplier.ToString() == En_Provider.Swayam.ToString() ||
                        book.Supplier.ToString() == En_Provider.Flynas.ToString() ||
                        book.Supplier.ToString() == En_Provider.Travelopro.ToString() ||
                        book.Supplier.ToString() == En_Provider.Etihad_NDC.ToString() ||
                        book.Supplier.ToString() == En_Provider.Bookingagora.ToString() ||
                        book.Supplier.ToString() == En_Provider.Turkish_NDC.ToString())
                    {
                        // The session object keeps its other fields, such as GDSDKNumber, which is
                        // read later. Only the passenger list, email and phone are replaced.
                        var passenger = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PaxDetailRequests.ToString());
                        passenger.PassengerDetails = new List<PassengerDetails>();
                        for (int i = 0; i < bookPax.Count; i++)
                        {
                            PassengerDetails passengerDetails = new PassengerDetails();
                            passengerDetails.NameNumber = (passenger.PassengerDetails.Count() + 1) + ".1";

                            if (bookPax[i].Type == En_PaxType.ADT.ToString())
                            {
                                passengerDetails.Type = En_PaxType.ADT;
                            }
                            if (bookPax[i].Type == En_PaxType.CHD.ToString())
                            {
                                passengerDetails.Type = En_PaxType.CHD;
                            }

                            if (bookPax[i].Type == En_PaxType.INF.ToString())
                            {
                                passengerDetails.Type = En_PaxType.INF;
                            }
                            passengerDetails.FirstName = bookPax[i].FirstName;
                            passengerDetails.SurName = bookPax[i].LastName;
                            // Unlike most supplier branches, this rebuild fills both SurName and
                            // LastName and gives every passenger a name number.
                            passengerDetails.LastName = bookPax[i].LastName;

                            passengerDetails.Title = bookPax[i].Title;

                            passengerDetails.Gender = bookPax[i].Gender;
                            passengerDetails.DateOfBirth = Convert.ToDateTime(bookPax[i].DOB);

                            passengerDetails.DocumentNumber = bookPax[i].DocumentNumber;
                            passengerDetails.DocumentIssueCountry = bookPax[i].DocumentCountry;
                            passengerDetails.DocumentNationalityCountry = bookPax[i].DocumentNationality;
                            passengerDetails.DocumentExpireDate = Convert.ToDateTime(bookPax[i].DocumentExpireDate);

                            passengerDetails.CostCenterName = bookPax[i].CostCentreName;
                            if (bookPax[i].Email != null)
                                passengerDetails.Email = bookPax[i].Email;
                            if (bookPax[i].Phone != null)
                                passengerDetails.Phone_PhoneNumber = bookPax[i].Phone;
                            if (bookPax[i].TicketNo != null)
                                passengerDetails.eTicketNumber = bookPax[i].TicketNo;
                            passenger.PassengerDetails.Add(passengerDetails);
                        }
                        passenger.Email = bookPax[0].Email;
                        passenger.Phone_PhoneNumber = bookPax[0].Phone;
                        // Writing here replaces the list that ReadPNR or the supplier branch
                        // stored, and passenger1 read further down sees this version.
                        SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passenger);
                    }
                }

                if (book != null)
                {
                    if (book.Supplier.ToString() == En_Provider.Sabre.ToString())
                    {
                        // Releases the Sabre session. sabreses is null if allocation failed above.
                        SessionAllocateWS.UpdateSessionState(sabreses.SecurityToken);
                    }
                }

                // PNR_Retrieve was written with SetObjectAsJson at the start; here the same key is
                // set with SetString to "true".
                HttpContext.Session.SetString(En_Session.PNR_Retrieve.ToString(), "true");

                string fareType = "";
                // pnr is changed in place below (PQ_List and the fee copy-back) and saved under
                // PNR_Info only near the end, so the session does not show those changes until
                // then.
                PNR_info pnr = SessionHelper.GetObjectFromJson<PNR_info>(En_Session.PNR_Info.ToString());
                if (book != null)
                {
                    // fareType is used only for Google results, where it becomes each flight's
                    // fare rule reference.
                    fareType = book.FareType;
                    // A positive master reference opens the itinerary cart. Each item's booking
                    // markup is loaded from its saved HTML file, named
                    // "<SearchId>_<BookingId>.html".
                    if (Convert.ToInt64(book.MasterPNRNo) > 0)
                    {
                        // OpenMasterPNR must leave an ItineraryCart in the session, because the
                        // next lines set IsRetrivePNR on it without a null test.
                        AirSearchBL.OpenMasterPNR(Convert.ToInt64(book.MasterPNRNo));
                        ItineraryCart cart = SessionHelper.GetObjectFromJson<ItineraryCart>(En_Session.ItineraryCart.ToString());
                        cart.IsRetrivePNR = true;
                        SessionHelper.SetObjectAsJson(En_Session.ItineraryCart.ToString(), cart);
                        var bid = "";
                        foreach (var item in cart.ItineraryItemList)
                        {
                            // objsearch is the search object prepared before
                            // InsertRnTWithoutSearchDetails, so its SearchId names the file. For
                            // SearchId 500 and BookingId 12 the file is "500_12.html".
                            bid = objsearch.SearchId + "_" + item.BookingId + ".html";
                            // The replacements turn "~/Itinerary/MasterPNRTransections" into
                            // "\Itinerary\MasterPNRTransections". That folder is appended to the
                            // content root and "wwwroot", and the file name follows after a "/".
                            var path = HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath + "wwwroot" + "~/Itinerary/MasterPNRTransections".Replace("~", "").Replace("/", @"\");
                            string filepath = path + "/" + bid;
                            if (System.IO.File.Exists(filepath))
                            {
                                // The whole saved file becomes BookingDiv, and HtmlAgilityPack
                                // parses it only to pick out one element by id.
                                item.BookingDiv = System.IO.File.ReadAllText(filepath);
                                var Div = new HtmlAgilityPack.HtmlDocument();
                                Div.LoadHtml(item.BookingDiv);
                                // Only the ticketing part of the saved markup is kept for the
                                // ticketing view. It is empty when that element is missing.
                                if (Div.GetElementbyId("divFlightTicketingPart") != null)
                                {
                                    item.TicketingDiv = Div.GetElementbyId("divFlightTicketingPart").OuterHtml;
                                }
                                else
                                {
                                    item.TicketingDiv = "";
                                }
                            }
                            else
                            {
                                // A missing file leaves TicketingDiv untouched and puts a fixed
                                // message text in BookingDiv.
                                item.BookingDiv = "Itinerary transection file does not exist.";
                            }
                        }
                    }
                }

                // selectedflight must hold a result from here on, because its Supplier is read
                // directly in the fare block below.
                AirResult air_result = SessionHelper.GetObjectFromJson<AirResult>(En_Session.selectedflight.ToString());
                if (bookPax != null && bookPax.Count > 0)
                {
                    // Head counts per type. Each filter leaves at most one group, so LastOrDefault
                    // gives that count, or 0 when no passenger has the type.
                    var adt = bookPax.Where(x => x.Type == En_PaxType.ADT.ToString()).GroupBy(x => x.Type, x => x.Type)
                               .Select(x => x.Count()).LastOrDefault();
                    // With rows ADT, ADT, CHD, adt is 2, cnn is 1 and inf is 0.
                    var cnn = bookPax.Where(x => x.Type == En_PaxType.CHD.ToString()).GroupBy(x => x.Type, x => x.Type)
                               .Select(x => x.Count()).LastOrDefault();
                    var inf = bookPax.Where(x => x.Type == En_PaxType.INF.ToString()).GroupBy(x => x.Type, x => x.Type)
                               .Select(x => x.Count()).LastOrDefault();
                    var bags = bookPax.Where(x => x.Type == En_PaxType.INS.ToString()).GroupBy(x => x.Type, x => x.Type)
                            .Select(x => x.Count()).LastOrDefault();
                    // One representative passenger row per type. Its fares feed the PQ lines
                    // below.
                    var test = bookPax.GroupBy(b => b.Type)
                        .Select(g => g.First())
                        .ToList();

                    // i numbers the PQ lines from 1 and w counts them from 0; SegNo advances with
                    // them. All three move once per passenger type.
                    short i = 1;
                    int w = 0;
                    string Paxnumber = "";
                    int SegNo = 1;
                    // For these suppliers the fare quote list is built locally from stored fares,
                    // one PQ per passenger type.
                    if (air_result.Supplier == En_Provider.Google.ToString() || air_result.Supplier == En_Provider.AirIndiaExpress.ToString()
                       || air_result.Supplier == En_Provider.AkasaAir.ToString() || air_result.Supplier == En_Provider.Spicejet.ToString() ||
                       air_result.Supplier == En_Provider.MystiFly.ToString() || air_result.Supplier == En_Provider.BraveVo.ToString() ||
                       air_result.Supplier == En_Provider.Pegasus.ToString() || air_result.Supplier == En_Provider.TBO.ToString() ||
                       air_result.Supplier == En_Provider.Travelopro.ToString() || air_result.Supplier == En_Provider.TravelFusion.ToString())
                    {
                        // For these suppliers, the PQ_List that ReadPNR produced is discarded and
                        // rebuilt, so pnr must not be null here.
                        pnr.PQ_List = new List<PQ>();

                        foreach (var data in test)
                        {
                            PQ pq = new PQ();
                            // Paxnumber is "01.01", "02.01", ... A tenth type would give "010.01".
                            Paxnumber = "0" + (w + 1) + ".01";

                            pq.Id = i;
                            pq.PQNo = "PQ" + i;
                            pq.PaxType = data.Type;

                            if (data.Type == En_PaxType.ADT.ToString())
                            {
                                // Only ADT, CHD and INF set a count. A line of any other type
                                // keeps the PQ's default PaxQty.
                                pq.PaxQty = Convert.ToInt16(adt);
                            }
                            if (data.Type == En_PaxType.CHD.ToString())
                            {
                                pq.PaxQty = Convert.ToInt16(cnn);
                            }
                            if (data.Type == En_PaxType.INF.ToString())
                            {
                                pq.PaxQty = Convert.ToInt16(inf);
                            }
                            pq.Paxnumber = Paxnumber;
                            // Validating carrier is the airline of the first stored segment.
                            // Segments must be present.
                            pq.ValidatingCarrier = segment.FirstOrDefault().Airline;
                            // SegmentNo is the running count as text, so the second PQ line gets
                            // "2" whatever segments it covers.
                            pq.SegmentNo = SegNo.ToString();
                            // Missing amounts count as 0 rather than failing, and YQ is taken from
                            // the row's Other amount.
                            pq.Fare = data.BaseFare ?? 0;
                            pq.YQ = data.Other ?? 0;
                            pq.OriginalFare = data.OriginalBaseFare ?? 0;
                            pq.ServiceFee = 0;
                            pq.OrginalServiceFee = 0;
                            pq.Tax = data.Tax ?? 0;
                            // Per-passenger total is fare plus tax, and the net total multiplies
                            // it by the count. For example, fare 100, tax 20 and 2 adults give 120
                            // and 240.
                            pq.Total = Convert.ToDecimal(pq.Fare) + Convert.ToDecimal(pq.Tax);
                            pq.NetTotal = Convert.ToDecimal(pq.Total) * Convert.ToDecimal(pq.PaxQty);

                            i++;
                            w++;
                            SegNo++;
                            pnr.PQ_List.Add(pq);
                        }

                    }

                    // Unlike the list above, Travelfusion is left out here, so its PriceInfo is
                    // not rebuilt from PQ_List.
                    if (air_result.Supplier == En_Provider.Google.ToString() || air_result.Supplier == En_Provider.AirIndiaExpress.ToString()
                       || air_result.Supplier == En_Provider.AkasaAir.ToString() || air_result.Supplier == En_Provider.Spicejet.ToString() ||
                       air_result.Supplier == En_Provider.MystiFly.ToString() || air_result.Supplier == En_Provider.BraveVo.ToString() ||
                       air_result.Supplier == En_Provider.Pegasus.ToString() || air_result.Supplier == En_Provider.TBO.ToString() ||
                       air_result.Supplier == En_Provider.Travelopro.ToString())
                    {
                        // One PriceInfo per PQ line. The key "PQn" links them again when fees are
                        // copied back below.
                        air_result.PriceInfo = new PriceInfo[w];
                        // PriceInfo has exactly w slots, one per PQ line, so m stays within the
                        // array.
                        int m = 0;
                        foreach (var r in pnr.PQ_List)
                        {
                            PriceInfo set_price = new PriceInfo();
                            // The keys "PQ1", "PQ2", ... are matched against PQNo when fees are
                            // copied back onto the PQ lines.
                            set_price.TP_PriceInfoKEY = r.PQNo;
                            set_price.EquivPrice = r.Fare;
                            set_price.OriginalEquivPrice = r.Fare;
                            set_price.PaxQty = (int)r.PaxQty;
                            set_price.YQ = r.YQ;
                            set_price.PaxType = r.PaxType;
                            set_price.ServiceFee = 0;
                            set_price.OrginalServiceFee = 0;
                            set_price.TaxFee = r.Tax;
                            set_price.TotalPrice = set_price.EquivPrice + set_price.TaxFee;
                            // Fare 100, tax 20 and PaxQty 2 give TotalPrice 120 and NetPrice 240,
                            // the same figures as the matching PQ line.
                            set_price.NetPrice = set_price.TotalPrice * (decimal)set_price.PaxQty;
                            air_result.PriceInfo[m] = set_price;

                            m++;
                        }

                        // price, calcbagamt and calcbagamt1 are running totals that are reset to 0
                        // at the end of every inner pass.
                        decimal price = 0;
                        decimal calcbagamt = 0;
                        decimal calcbagamt1 = 0;
                        // Baggage arrays hold one slot per adult and child. Other types are
                        // skipped, and w1 counts only adults and children.
                        decimal[] fromBaggage = new decimal[Convert.ToInt16(adt) + Convert.ToInt16(cnn)];
                        string[] fromBaggageCode = new string[Convert.ToInt16(adt) + Convert.ToInt16(cnn)];
                        decimal[] toBaggage = new decimal[Convert.ToInt16(adt) + Convert.ToInt16(cnn)];
                        string[] toBaggageCode = new string[Convert.ToInt16(adt) + Convert.ToInt16(cnn)];
                        // w1 indexes the baggage arrays and moves only for adults and children, so
                        // the baggage slots follow their order in bookPax.
                        int w1 = 0;
                        // legToTest keeps its value from the previous passenger unless this row
                        // has a positive amount. If the first adult has a return bag and the
                        // second has none, the second still makes two passes.
                        int legToTest = 0;
                        foreach (var r in bookPax)
                        {
                            if (r.Type == En_PaxType.ADT.ToString() || r.Type == En_PaxType.CHD.ToString())
                            {
                                if (r.FromBaggageAmount > 0)
                                {
                                    legToTest = 0;
                                }
                                // A row with both amounts positive ends with legToTest 1, because
                                // the return test runs second.
                                if (r.ToBaggageAmount > 0)
                                {
                                    legToTest = 1;
                                }
                                // Pass j=0 is the outbound bag and j=1 the return bag. The return
                                // pass runs only when legToTest is 1.
                                for (int j = 0; j < legToTest + 1; j++)
                                {
                                    // If air_result already has a BagAmount array, that array is
                                    // written at index w1 and fromBaggage is not attached.
                                    if (air_result.BagAmount == null && j == 0)
                                    {
                                        air_result.BagAmount = fromBaggage;
                                        air_result.PreSelectedBagCode = fromBaggageCode;
                                    }

                                    if (air_result.BagAmount1 == null && j == 1)
                                    {
                                        air_result.BagAmount1 = toBaggage;
                                        air_result.PreSelectedBagCode1 = toBaggageCode;
                                    }
                                    if (j == 0)
                                    {
                                        // A null amount is stored as 0, and the kg code is stored
                                        // exactly as the row gives it.
                                        air_result.BagAmount[w1] = r.FromBaggageAmount ?? 0;
                                        air_result.PreSelectedBagCode[w1] = r.FromBaggageKg;
                                    }
                                    if (j == 1)
                                    {
                                        air_result.BagAmount1[w1] = r.ToBaggageAmount ?? 0;
                                        air_result.PreSelectedBagCode1[w1] = r.ToBaggageKg;
                                    }

                                    // Both arrays are summed in full on every pass, so the totals
                                    // include the slots filled for earlier passengers.
                                    if (air_result.BagAmount != null)
                                    {
                                        foreach (var s in air_result.BagAmount)
                                        {
                                            calcbagamt = calcbagamt + s;
                                        }
                                    }
                                    if (air_result.BagAmount1 != null)
                                    {
                                        foreach (var s in air_result.BagAmount1)
                                        {
                                            calcbagamt1 = calcbagamt1 + s;
                                        }
                                    }
                                    // Both legs are added into one baggage total. For example, 30
                                    // outbound and 20 return give 50.
                                    calcbagamt = calcbagamt + calcbagamt1;

                                    // This updates an INS line that already exists. On the first
                                    // pass with baggage there is none yet, and the block below
                                    // appends it.
                                    foreach (var s in air_result.PriceInfo.Where(c => c.PaxType == En_PaxType.INS.ToString()))
                                    {
                                        s.ServiceFee = calcbagamt;
                                        s.NetPrice = calcbagamt;
                                        s.EquivPrice = calcbagamt;
                                    }
                                    // The INS baggage line is appended only once, marked by
                                    // IsBaggae. Later passes update that line through the loop
                                    // above.
                                    if (air_result.IsBaggae == false && calcbagamt > 0)
                                    {
                                        // Array.Resize creates a new array one longer and copies
                                        // the existing lines into it, so three PQ lines become
                                        // four with the INS line last.
                                        PriceInfo[] info_price = new PriceInfo[air_result.PriceInfo.Length + 1];
                                        info_price = air_result.PriceInfo;
                                        Array.Resize(ref info_price, air_result.PriceInfo.Length + 1);

                                        PriceInfo set_price = new PriceInfo();
                                        set_price.PaxType = En_PaxType.INS.ToString();
                                        set_price.PaxQty = 1;
                                        set_price.ServiceFee = calcbagamt;
                                        set_price.EquivPrice = calcbagamt;
                                        set_price.NetPrice = calcbagamt;
                                        info_price[air_result.PriceInfo.Length] = set_price;
                                        air_result.PriceInfo = info_price;
                                        air_result.IsBaggae = true;
                                    }
                                    // INS is left out of this sum so baggage is not counted twice;
                                    // it is added once through calcbagamt.
                                    foreach (var t in air_result.PriceInfo.Where(c => c.PaxType != En_PaxType.INS.ToString()))
                                    {
                                        price = price + (t.TotalPrice * t.PaxQty);
                                    }

                                    // Net price is fares times counts, excluding INS, plus
                                    // baggage. It is recomputed on each pass, so the last pass
                                    // wins.
                                    air_result.NetPrice = price + calcbagamt;

                                    // For example, two adults at a per-passenger total of 120 with
                                    // 30 of baggage give NetPrice 270 and TotalBaggageAmt 30.
                                    air_result.TotalBaggageAmt = calcbagamt;

                                    price = 0;
                                    calcbagamt = 0;
                                    calcbagamt1 = 0;
                                }
                                w1++;
                            }
                        }
                    }
                }

                if (air_result != null && air_result.Supplier == En_Provider.Google.ToString())
                {
                    foreach (var s in air_result.AirResultFromTo)
                    {
                        foreach (var f in s.FlightDetails)
                        {
                            // Google flights carry the booking's fare type as their fare rule
                            // reference.
                            f.Rule_TP_FareInfoRef = fareType;
                        }
                    }
                }

                if (air_result != null)
                {
                    if (air_result.Supplier == En_Provider.AirArabia.ToString() ||
                        air_result.Supplier == En_Provider.Airsial_API.ToString() ||
                        air_result.Supplier == En_Provider.AirSial.ToString() ||
                        air_result.Supplier == En_Provider.BraveVoAPI.ToString() ||
                        air_result.Supplier == En_Provider.Sky.ToString() ||
                        air_result.Supplier == En_Provider.MultiTripScrapping.ToString() ||
                        air_result.Supplier == En_Provider.AkasaAir.ToString() ||
                        air_result.Supplier == En_Provider.SereneAir.ToString() ||
                        air_result.Supplier == En_Provider.Vistara.ToString() ||
                        air_result.Supplier == En_Provider.AmadeusNDC.ToString() ||
                        air_result.Supplier == En_Provider.TripJack.ToString() ||
                        air_result.Supplier == En_Provider.Kplus.ToString() ||
                        air_result.Supplier == En_Provider.Spicejet.ToString() ||
                        air_result.Supplier == En_Provider.FlyJinnah.ToString() ||
                        air_result.Supplier == En_Provider.Qatar_NDC.ToString() ||
                        air_result.Supplier == En_Provider.MystiFly.ToString() ||
                        air_result.Supplier == En_Provider.BraveVo.ToString() ||
                        air_result.Supplier == En_Provider.Singapore_NDC.ToString() ||
                        air_result.Supplier == En_Provider.Pegasus.ToString() ||
                        air_result.Supplier == En_Provider.TBO.ToString() ||
                        air_result.Supplier == En_Provider.Indigo.ToString() ||
                        air_result.Supplier == En_Provider.AirSial.ToString() ||
                        air_result.Supplier == En_Provider.Jazeera.ToString() ||
                        air_result.Supplier == En_Provider.Indigo.ToString() ||
                        air_result.Supplier == En_Provider.BraveVo.ToString() ||
                        air_result.Supplier == En_Provider.Swayam.ToString() ||
                        air_result.Supplier == En_Provider.Flynas.ToString() ||
                        air_result.Supplier == En_Provider.Travelopro.ToString() ||
                        air_result.Supplier == En_Provider.Lufthansa_NDC.ToString() ||
                        air_result.Supplier == En_Provider.Etihad_NDC.ToString() ||
                        air_result.Supplier == En_Provider.Bookingagora.ToString())
                    {
                        // The set of title choices depends on the supplier and must match what
                        // that supplier accepts.
                        ViewBag.Title = Enum.GetNames(typeof(En_AATitles));
                    }
                    else if (air_result.Supplier == En_Provider.Sabre.ToString() ||
                        air_result.Supplier == En_Provider.AmadeusMystifly.ToString())
                    {
                        // Sabre and AmadeusMystifly share one title list.
                        ViewBag.Title = Enum.GetNames(typeof(En_Title_Sabre_TBO));
                    }
                    else
                    {
                        // Other suppliers, and a missing result, get their titles from
                        // HotelCommonBL.FetchTitles instead of an enum.
                        ViewBag.Title = HotelCommonBL.FetchTitles();
                    }
                }
                else
                {
                    ViewBag.Title = HotelCommonBL.FetchTitles();
                }

                // The trip type list uses TripTypeRuleId as each item's value. ViewBag.TripTypeId
                // starts at 0 and is set from a booking only for agency users below.
                ViewBag.TripType = VALDEDOR.TripType.TripTypeServiceRuleBL.FetchTripTypeList().Select(c => new SelectListItem { Value = c.TripTypeRuleId.ToString(), Text = c.TripType });
                ViewBag.TripTypeId = 0;
                Dictionary<string, string> pax_list = PNRInfoBL.Fetch_Pax_NameNumberList();
                // Only the keys of the returned map are joined, with a comma and a space, so keys
                // A and B become "A, B".
                ViewBag.NameNumberString = string.Join(", ", pax_list.Select(x => x.Key));
                // passenger1 is read after every rebuild above, so it reflects the latest
                // PaxDetailRequests.
                PassengerDetailsRequest passenger1 = SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PaxDetailRequests.ToString());
                if (passenger1 != null && passenger1.PassengerDetails.Count > 0)
                {
                    // A ProfileId already present on the first passenger becomes the session
                    // traveller profile.
                    if (Convert.ToInt32(passenger1.PassengerDetails[0].ProfileId) > 0)
                    {
                        // Convert.ToInt32 turns a null ProfileId into 0, which skips this
                        // assignment.
                        HttpContext.Session.SetString(En_Session.TravelerProfileID.ToString(), Convert.ToString(passenger1.PassengerDetails[0].ProfileId));
                    }

                    if (book != null)
                    {
                        // The reason fields come from book, the first row in BookingType order,
                        // even when several rows exist.
                        passenger1.Reasonidforbooking = book.Reasonidforbooking ?? 0;
                        passenger1.ReasonRemark = book.ReasonRemark;
                        // With several bookings for the reference, the trip arranger comes from
                        // the last row (highest BookingType). The traveller id is checked on the
                        // last row but taken from the first row.
                        int cou = getBooking.Count;
                        if (getBooking.Count == 1)
                        {
                            if (book.UserId != null)
                            {
                                // The user lookup result is used without a null test, so a stored
                                // UserId must resolve to a user.
                                vw_Users user = UsersBL.FetchUserByUserId(Convert.ToInt32(book.UserId));
                                passenger1.TripArranger = user.DisplayName;
                            }
                            // The traveller id replaces the profile id only when it is positive
                            // and differs from the current one, and the session profile is updated
                            // with it.
                            if (book.Travellerid > 0 && book.Travellerid != passenger1.PassengerDetails[0].ProfileId)
                            {
                                passenger1.PassengerDetails[0].ProfileId = Convert.ToInt32(book.Travellerid);
                                HttpContext.Session.SetString(En_Session.TravelerProfileID.ToString(), Convert.ToString(passenger1.PassengerDetails[0].ProfileId));
                            }
                        }
                        else if (getBooking.Count > 1)
                        {
                            if (getBooking[cou - 1].UserId != null)
                            {
                                if (getBooking[cou - 1].UserId > 0)
                                {
                                    vw_Users user = UsersBL.FetchUserByUserId(Convert.ToInt32(getBooking[cou - 1].UserId));
                                    passenger1.TripArranger = user.DisplayName;
                                }
                            }

                            if (getBooking[cou - 1].Travellerid != null)
                            {
                                if (getBooking[cou - 1].Travellerid > 0)
                                {
                                    passenger1.PassengerDetails[0].ProfileId = Convert.ToInt32(getBooking[0].Travellerid);
                                    HttpContext.Session.SetString(En_Session.TravelerProfileID.ToString(), Convert.ToString(passenger1.PassengerDetails[0].ProfileId));
                                }
                            }
                        }
                        if (bookPax != null)
                        {
                            try
                            {
                                // Cost centres are matched to passengers by position. A shorter
                                // passenger list ends the loop through the swallowed exception.
                                for (int i = 0; i < bookPax.Count; i++)
                                {
                                    passenger1.PassengerDetails[i].CostCenterName = bookPax[i].CostCentreName;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // passenger1 is saved back only when a booking exists. Without a booking,
                        // its profile changes stay unsaved apart from the session
                        // TravelerProfileID.
                        SessionHelper.SetObjectAsJson(En_Session.PaxDetailRequests.ToString(), passenger1);
                    }
                }

                // Without a UserSession value, the agency context step below is skipped entirely.
                vw_Users user1 = SessionHelper.GetObjectFromJson<vw_Users>(En_Session.UserSession.ToString());
                UserGroup ug = SessionHelper.GetObjectFromJson<UserGroup>(En_Session.LoggedInUserGroup.ToString());
                if (user1 != null)
                {
                    // Agency users (TAC/TAM) get corporate or sub-agency context from the booking.
                    // Without a booking, it comes from the passenger's GDS DK number, and a
                    // corporate match wins over a sub-agency. The ticketing PCC is then switched
                    // by branch.
                    if (user1.GroupType == "TAC" || user1.GroupType == "TAM")
                    {
                        // This lookup is separate from getBooking and book, and its row decides
                        // the agency context and trip type.
                        BookMaster bm = VALDEDOR.BookingBL.FetchByPNR(PNRNo);
                        if (bm != null)
                        {
                            if (bm.CorporateId != null)
                            {
                                HttpContext.Session.Remove(En_Session.subagencyid.ToString());
                                HttpContext.Session.Remove(En_Session.cost_center.ToString());
                                // In the session, corporate and sub-agency exclude each other:
                                // setting one removes the other. cost_center is cleared only when
                                // a corporate is set.
                                HttpContext.Session.SetString(En_Session.corporateID.ToString(), bm.CorporateId.ToString());
                            }
                            else if (bm.SubAgencyId != null)
                            {
                                HttpContext.Session.Remove(En_Session.corporateID.ToString());
                                HttpContext.Session.SetString(En_Session.subagencyid.ToString(), bm.SubAgencyId.ToString());
                            }
                            // The trip type is assigned as read, so a null value leaves
                            // ViewBag.TripTypeId null.
                            ViewBag.TripTypeId = bm.TripType;
                        }
                        else
                        {
                            Corporate corporate = null;
                            SubAgency subagency = null;

                            if (passenger1 != null && passenger1.GDSDKNumber != null)
                            {
                                // Both lookups use the same GDSDKNumber, and the corporate result
                                // is checked first.
                                subagency = SubAgencyBL.FetchByGDSDKNumber(passenger1.GDSDKNumber);
                                corporate = CorporateBL.FetchByGDSDKNumber(passenger1.GDSDKNumber);
                            }
                            if (corporate != null)
                            {
                                if (corporate.CorporateId.ToString() != null)
                                {
                                    HttpContext.Session.Remove(En_Session.subagencyid.ToString());
                                    HttpContext.Session.Remove(En_Session.cost_center.ToString());
                                    HttpContext.Session.SetString(En_Session.corporateID.ToString(), corporate.CorporateId.ToString());
                                }
                            }
                            else if (subagency != null)
                            {
                                if (subagency.SubAgencyId.ToString() != null)
                                {
                                    HttpContext.Session.Remove(En_Session.corporateID.ToString());
                                    HttpContext.Session.SetString(En_Session.subagencyid.ToString(), subagency.SubAgencyId.ToString());
                                }
                            }
                        }
                        // PCC switching runs for every agency user, whether or not a booking or
                        // DK-number match was found.
                        VALDEDOR.Air.TicketingBL.ChangePCCByBranch();
                    }
                }

                // PNRRes is another reference to the same pnr object, so fee updates through
                // PNRRes also change pnr until pnr is replaced in the agent-fee step.
                var PNRRes = pnr;

                List<AirResult> airResult = null;
                airResult = new List<TalviNex.SabreWebservices.AirResult>();
                // The list holds just the one session result so that the list-based helpers below
                // can be called with it.
                airResult.Add(air_result);
                // Names, commission, segment names and profile ids are set before service rules
                // run.
                AirSearchBL.SetNamesToAirResult(airResult);
                AirSearchBL.SetCommission(airResult);
                AirSearchBL.SetNameToSegment(PNRRes);
                AirSearchBL.SetProfileIdToPasssanger();
                // objSearch, with a capital S, is a second search object read from the session
                // now. objsearch, lower case, is the one prepared earlier.
                AirSearch objSearch = new AirSearch();
                if (SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString()) != null)
                {
                    objSearch = SessionHelper.GetObjectFromJson<AirSearch>(En_Session.AirSearch.ToString());
                }
                // A search id set earlier by InsertRnTWithoutSearchDetails is kept if the session
                // search has none.
                if (objSearch.SearchId == 0 && objsearch.SearchId > 0)
                {
                    objSearch.SearchId = objsearch.SearchId;
                }
                // The pricing and service-rule block runs only when the result has at least one
                // leg. Otherwise only the search details are updated below.
                if (air_result.AirResultFromTo.Count() > 0)
                {
                    // Except for FlyDubai, Google and Amadeus, the first leg sets the airline
                    // filter and route used to fetch deal codes.
                    if (air_result.Supplier != En_Provider.FlyDubai.ToString() && air_result.Supplier != En_Provider.Google.ToString() && air_result.Supplier != En_Provider.Amadeus.ToString())
                    {
                        // Only the first leg's airline, city codes and departure time go into the
                        // search, so deal codes are looked up for the outbound route alone.
                        objSearch.IncludeAirlines = air_result.AirResultFromTo[0].AirlineCode;
                        FareLocation flocation = new FareLocation();
                        objSearch.FareLocations = new List<FareLocation>();
                        flocation.ArrivalLocation = air_result.AirResultFromTo[0].ArrivalCityCode;
                        flocation.DepartureLocation = air_result.AirResultFromTo[0].DepartureCityCode;
                        flocation.DepartureOn = air_result.AirResultFromTo[0].DepartureDateTime;
                        objSearch.FareLocations.Add(flocation);
                        // listAccountCode is replaced by the deal codes found for that single
                        // route.
                        objSearch.listAccountCode = CommonBL.FatchDealCode_RNT(objSearch);
                    }

                    if (HttpContextHelper.Current.Session.GetString(En_Session.GroupQuotationID.ToString()) != null)
                    {
                        objSearch.QuotationNo = Convert.ToString(HttpContextHelper.Current.Session.GetString(En_Session.GroupQuotationID.ToString()));
                        // A group quotation id is used once and then removed from session.
                        HttpContextHelper.Current.Session.Remove(En_Session.GroupQuotationID.ToString());
                    }

                    if (book != null)
                    {
                        // The journey type and the cheapest and highest amounts come from the
                        // booking, and Convert.ToDecimal gives 0 for a null amount.
                        objSearch.FlightType = book.AirJourneyType;
                        objSearch.minprice = Convert.ToDecimal(book.CheapestAmount);
                        objSearch.minpricedescription = book.CheapestDescription;
                        objSearch.maxprice = Convert.ToDecimal(book.MaximumAmount);
                        objSearch.maxpricedescription = book.MaximumDescription;
                    }

                    // ExternalPNR returns a new result. From here air_result is that object, not
                    // the one in the airResult list.
                    air_result = AirServiceRuleBL.ExternalPNR(airResult)[0];

                    if (book == null)
                    {
                        // Without a booking, the journey type comes from the first leg of the rule
                        // result.
                        objSearch.FlightType = air_result.AirResultFromTo[0].JourneyType;
                    }
                    objSearch.IsRetrieveTicketing = true;

                    if (passenger1 != null && passenger1.PassengerDetails != null)
                    {
                        List<PaxType> list = new List<PaxType>();
                        PaxType ADT = new PaxType();
                        ADT.Type = En_PaxType.ADT;
                        // Counts use the parsed enum Type, so a passenger whose stored type
                        // matched none of ADT, CHD or INF is not counted in any group.
                        ADT.Qty = passenger1.PassengerDetails.Where(p => p.Type == En_PaxType.ADT).Count();
                        list.Add(ADT);

                        PaxType CHD = new PaxType();
                        CHD.Type = En_PaxType.CHD;
                        CHD.Qty = passenger1.PassengerDetails.Where(p => p.Type == En_PaxType.CHD).Count();
                        list.Add(CHD);

                        PaxType INF = new PaxType();
                        INF.Type = En_PaxType.INF;
                        INF.Qty = passenger1.PassengerDetails.Where(p => p.Type == En_PaxType.INF).Count();
                        list.Add(INF);

                        // The array always has three entries, in ADT, CHD, INF order, including
                        // types whose count is 0.
                        objSearch.PaxType = list.ToArray();
                    }
                    SessionHelper.SetObjectAsJson(En_Session.AirSearch.ToString(), objSearch);
                    // The rule result is saved before service fees are applied, so selectedflight
                    // is set even when no fee step runs.
                    SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air_result);

                    // Service fees are applied only when the result has prices. The search details
                    // are updated first so the fee rules see the pax data.
                    if (airResult.Count > 0 && airResult[0].PriceInfo != null)
                    {
                        CommonSearchDetailsBL.UpdateRnTSearchDetails(objSearch, passenger1);
                        // ApplyServiceFee receives airResult, the list that still holds the result
                        // from before ExternalPNR, and its first returned element becomes
                        // air_result.
                        air_result = AirServiceRuleBL.ApplyServiceFee(airResult)[0];
                    }

                    if (air_result != null)
                    {
                        // UCCF is always off for FlyDubai. It is also off for these airline APIs
                        // when there is no vendor code. Otherwise the airline table decides.
                        if (air_result.IsFlyDubai
                            || ((air_result.Supplier == En_Provider.AirArabia.ToString() || air_result.Supplier == En_Provider.BraveVoAPI.ToString()
                                || air_result.Supplier == En_Provider.AirSial.ToString() || air_result.Supplier == En_Provider.Airsial_API.ToString()
                                || air_result.Supplier == En_Provider.Sky.ToString())
                                && air_result.Ticket_VendorPrefCode == null))
                        {
                            air_result.Is_UCCF_Supported = false;
                        }
                        else
                        {
                            // For every other result, the airline table decides from the
                            // validating vendor code.
                            air_result.Is_UCCF_Supported = VALDEDOR.Air.AirlinesBL.Is_UCCF_Supported(air_result.Ticket_VendorPrefCode);
                        }
                        SessionHelper.SetObjectAsJson(En_Session.selectedflight.ToString(), air_result);
                    }
                }

                // The search details are updated again here, outside the leg check, so this runs
                // even when the result has no legs.
                CommonSearchDetailsBL.UpdateRnTSearchDetails(objSearch, passenger1);

                // Priced figures are copied onto the existing PQ lines in place; no PQ line is
                // added or removed by this loop.
                if (PNRRes != null && PNRRes.PQ_List != null)
                {
                    foreach (var r in PNRRes.PQ_List)
                    {
                        if (PNRRes.PQ_List != null)
                        {
                            // Every PQ line is compared with every price line, and only matching
                            // keys copy values. For 3 PQ lines and 4 price lines that is 12
                            // comparisons, so air_result.PriceInfo must be set here.
                            foreach (var pro in air_result.PriceInfo)
                            {
                                // Fees are copied back to PQ lines by PQ number. TravelPort lines
                                // match on their own price key instead.
                                if (air_result.Supplier != En_Provider.TravelPort.ToString())
                                {
                                    if (r.PQNo == pro.TP_PriceInfoKEY)
                                    {
                                        r.Fare = pro.EquivPrice;
                                        // OriginalFare is overwritten with the priced fare, so the
                                        // PQ line keeps no separate fare from before the fees.
                                        r.OriginalFare = r.Fare;
                                        r.ServiceFee = pro.ServiceFee;
                                        r.OrginalServiceFee = pro.OrginalServiceFee;
                                        r.SubAgentFee = pro.SubAgentFee;
                                        r.Tax = pro.TaxFee;
                                        r.Total = pro.TotalPrice;
                                        r.NetTotal = pro.NetPrice;
                                        // Both gross service fee fields receive the same priced
                                        // GrossServiceFee.
                                        r.OrginalGrossServiceFee = pro.GrossServiceFee;
                                        r.GrossServiceFee = pro.GrossServiceFee;
                                        /* To apply commission */
                                        r.IsCommissionAdded = pro.IsCommissionAdded;
                                        r.Commission = pro.Commission;
                                        r.MarkupFee = pro.MarkupFee;
                                        r.AutoDiscount = pro.AutoDiscount;
                                        r.ManualDiscount = pro.ManualDiscount;
                                        r.VATRate = pro.VATRate;
                                        r.VATAmount = pro.VATAmount;
                                        r.VATNotApplicable = pro.VATNotApplicable;
                                        r.K7 = pro.K7;
                                        r.AgencyFee = pro.AgencyFee;
                                    }
                                }
                                else
                                {
                                    // TravelPort lines match on their own TPPriceInfoKey. This
                                    // branch copies the same fields except the commission ones.
                                    if (r.TPPriceInfoKey == pro.TP_PriceInfoKEY)
                                    {
                                        r.Fare = pro.EquivPrice;
                                        r.OriginalFare = r.Fare;
                                        r.ServiceFee = pro.ServiceFee;
                                        r.OrginalServiceFee = pro.OrginalServiceFee;
                                        r.SubAgentFee = pro.SubAgentFee;
                                        r.Tax = pro.TaxFee;
                                        r.Total = pro.TotalPrice;
                                        r.NetTotal = pro.NetPrice;
                                        r.GrossServiceFee = pro.GrossServiceFee;
                                        r.OrginalGrossServiceFee = pro.GrossServiceFee;
                                        r.MarkupFee = pro.MarkupFee;
                                        r.AutoDiscount = pro.AutoDiscount;
                                        r.ManualDiscount = pro.ManualDiscount;
                                        r.VATRate = pro.VATRate;
                                        r.VATAmount = pro.VATAmount;
                                        r.VATNotApplicable = pro.VATNotApplicable;
                                        r.K7 = pro.K7;
                                        r.AgencyFee = pro.AgencyFee;
                                    }
                                }
                            }
                        }
                    }
                    if (air_result.Supplier == En_Provider.Google.ToString() || air_result.Supplier == En_Provider.AirIndiaExpress.ToString()
                       || air_result.Supplier == En_Provider.AkasaAir.ToString() || air_result.Supplier == En_Provider.Kplus.ToString() ||
                       air_result.Supplier == En_Provider.Spicejet.ToString() || air_result.Supplier == En_Provider.FlyJinnah.ToString() ||
                       air_result.Supplier == En_Provider.Qatar_NDC.ToString() || air_result.Supplier == En_Provider.MystiFly.ToString() ||
                       air_result.Supplier == En_Provider.BraveVo.ToString() || air_result.Supplier == En_Provider.Pegasus.ToString() ||
                       air_result.Supplier == En_Provider.TBO.ToString() || air_result.Supplier == En_Provider.Indigo.ToString() ||
                       air_result.Supplier == En_Provider.AirSial.ToString() || air_result.Supplier == En_Provider.Jazeera.ToString() ||
                       air_result.Supplier == En_Provider.Swayam.ToString() || air_result.Supplier == En_Provider.Flynas.ToString() ||
                       air_result.Supplier == En_Provider.Travelopro.ToString() || air_result.Supplier == En_Provider.Etihad_NDC.ToString() ||
                       air_result.Supplier == En_Provider.Bookingagora.ToString())
                    {
                        // Baggage priced as an INS line is added to the fare quotes as a single
                        // line, with the fare also used as the service fee.
                        var pri = air_result.PriceInfo.Where(c => c.PaxType == En_PaxType.INS.ToString()).FirstOrDefault();
                        // Only the first INS line is taken. Its PQ gets PaxQty 1 and an empty
                        // Paxnumber, unlike the "01.01"-style numbers on fare lines.
                        if (pri != null)
                        {
                            PQ pq = new PQ();
                            pq.PaxType = pri.PaxType;
                            pq.PaxQty = 1;
                            pq.Paxnumber = "";
                            pq.Fare = pri.EquivPrice;
                            pq.OriginalFare = pq.Fare;
                            pq.ServiceFee = pq.Fare;
                            pq.Total = pq.Fare;
                            pq.NetTotal = pq.Fare;
                            // The baggage line is appended after the fare lines. PNRRes and pnr
                            // are the same object unless the agent-fee step replaces pnr, so it is
                            // saved with pnr.
                            PNRRes.PQ_List.Add(pq);
                        }
                    }
                }

                if (HttpContextHelper.Current.Session.GetString(En_Session.WLexist.ToString()) != null)
                {
                    // airResult[0] is the result from before ExternalPNR and ApplyServiceFee, not
                    // air_result. Convert.ToInt16 requires WLexist to be numeric text within short
                    // range.
                    AirResult res = airResult[0];
                    res.QuotationDetailId = Convert.ToInt16(HttpContextHelper.Current.Session.GetString(En_Session.WLexist.ToString()));
                    // WLexist is removed once it is read, so the quotation link applies to a
                    // single retrieval.
                    HttpContextHelper.Current.Session.Remove(En_Session.WLexist.ToString());
                    if (HttpContextHelper.Current.Session.GetString(En_Session.WLQuatationId.ToString()) != null)
                    {
                        // WLQuatationId holds "<amount>-<mode>". For example, "50-%" gives fee "50
                        // %". A value without a hyphen is skipped.
                        List<string> itemList = Convert.ToString(HttpContext.Session.GetString(En_Session.WLQuatationId.ToString())).Split(new[] { '-' }, 2).ToList();
                        // Split with a limit of 2 keeps any later hyphens in the mode, so "50--%"
                        // gives amount "50" and mode "-%", shown as "-50 %".
                        if (itemList.Count > 1)
                        {
                            string mode = itemList[1];
                            string amnt = itemList[0];
                            // The agent-fee calculation returns a new PNR_info, which replaces pnr
                            // before it is saved.
                            pnr = AirSubAgentFeeBL.CalculateAgentFeeLevelPNRATM(Convert.ToDecimal(amnt), mode);
                            // fee is display text stored under the plain "amount" key. A mode
                            // other than "-", "%" or "-%" shows the bare amount, and a non-numeric
                            // amount throws in the conversion above.
                            string fee = amnt;
                            if (mode == "-")
                            {
                                fee = "-" + amnt;
                            }
                            else if (mode == "%")
                            {
                                fee = amnt + " %";
                            }
                            else if (mode == "-%")
                            {
                                fee = "-" + amnt + " %";
                            }
                            HttpContext.Session.SetString("amount", fee);
                        }
                    }
                }

                // pnr is saved only here, after the PQ updates and any agent-fee replacement.
                // FillViewBag then runs with the reference.
                SessionHelper.SetObjectAsJson(En_Session.PNR_Info.ToString(), pnr);
                FillViewBag(PNRNo);
                List<QCAttributeViewModel> qClasss = new List<QCAttributeViewModel>();
                List<QCAttribute> qCList = new List<QCAttribute>();
                List<BookPaxQC> qCPaxList = new List<BookPaxQC>();
                int bookingid = 0;
                // QC attributes are read only for a direct match. A booking found through the
                // master lookup has an empty getBooking and gets an empty QC list.
                if (getBooking != null && getBooking.Count > 0)
                {
                    // QC attributes come from the first booking row in BookingType order.
                    bookingid = getBooking.FirstOrDefault().BookingId;
                    qCPaxList = QCAttributeMasterBL.FetchByBookingId(bookingid);
                    foreach (var item in qCPaxList)
                    {
                        qClasss.Add(new QCAttributeViewModel
                        {
                            AttributeId = item.AttributeId,
                            CaptionName = item.CaptionName,
                            CaptionValue = item.CaptionValue
                        });
                    }
                }
                // The QC list is always written, even when it is empty, so values from an earlier
                // booking do not remain under this key.
                SessionHelper.SetObjectAsJson(En_Session.QCAttributeList.ToString(), qClasss);
                // A PNR with passengers but no flight legs is reported as missing or cancelled.
                if (pnr.Passenger_List.Count > 0)
                {
                    // With passengers present, the leg count decides: no legs reports the
                    // reference as missing or cancelled even though passengers were read.
                    if (air_result.AirResultFromTo.Count() == 0)
                    {
                        SessionHelper.SetObjectAsJson(En_Session.PNR_RetrieveError.ToString(), true);
                        TempData["errormsg"] = "Such PNR doesn't exists Or PNR was canceled.";
                        TempData["successmsg"] = null;
                        return RedirectToAction("Index", "Home");
                    }

                    if (book != null && book.Supplier.ToString() == En_Provider.BraveVo.ToString())
                    {
                        // BraveVo and Airsial report cancellation through their status codes,
                        // which are checked only after retrieval.
                        if (air_result.BraveVo_StatusCode == "Canceled")
                        {
                            SessionHelper.SetObjectAsJson(En_Session.PNR_RetrieveError.ToString(), true);
                            TempData["errormsg"] = "Such PNR doesn't exists Or PNR was canceled.";
                            TempData["successmsg"] = null;
                            return RedirectToAction("Index", "Home");
                        }
                    }

                    if (book != null && book.Supplier.ToString() == En_Provider.AirSial.ToString())
                    {
                        // Both status tests are exact, case-sensitive text comparisons: "Canceled"
                        // for BraveVo and "CLOSED" for AirSial.
                        if (air_result.A3_StatusCode == "CLOSED")
                        {
                            SessionHelper.SetObjectAsJson(En_Session.PNR_RetrieveError.ToString(), true);
                            TempData["errormsg"] = "Such PNR doesn't exists Or PNR was canceled.";
                            TempData["successmsg"] = null;
                            return RedirectToAction("Index", "Home");
                        }
                    }
                    // This is the only path to the ticketing view, reached only with passengers,
                    // at least one leg and no cancelled status.
                    return RenderView("PartialTicketing", "Ticketing");
                }
                else
                {
                    // An empty passenger list stays on the Home view rather than redirecting.
                    TempData["errormsg"] = "Such PNR doesn't exists Or Some problem occurred while retrieve PNR.";
                    TempData["successmsg"] = null;
                    // This path sets no PNR_RetrieveError, unlike the redirects.
                    return RenderView("Home", "Index");
                }
            }
            catch (Exception ex)
            {
                // Any failure releases the booking-system session state before redirecting with a
                // role-specific message.
                SessionAllocateWS.UpdateSessionState(false);
                // The error is always reported as a Ticketing_Booking error tagged with the Sabre
                // provider, whatever the booking's supplier. The current method is passed in
                // through reflection.
                string custommsg = "";
                custommsg = ZentaVik.ErrorHandling.ErrorMessageRoleWise(ZentaVik.ErrorHandling.CustomErrorMessage(En_ExceptionType.Ticketing_Booking, System.Reflection.MethodBase.GetCurrentMethod(), ex, En_Provider.Sabre.ToString()), true);
                SessionHelper.SetObjectAsJson(En_Session.PNR_RetrieveError.ToString(), true);
                TempData["errormsg"] = custommsg;
                TempData["successmsg"] = null;
                return RedirectToAction("Index", "Home");
            }
        }
    }
}
