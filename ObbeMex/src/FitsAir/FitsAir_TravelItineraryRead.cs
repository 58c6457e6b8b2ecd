/*
 * Reads back a FitsAir booking over a KIU XML interface. ReadRQ builds a KIU_TravelItineraryReadRQ
 * for one record locator from the FitsAir_* settings and sends it through FitsAirCommon. ReadRS
 * parses such a reply into an AirResult with one leg per reservation item and segments from its
 * Air/Reservation entries. It also builds passenger records, each with one ticket listing every
 * segment. ReadRS stores the AirResult and a PassengerDetailsRequest as JSON in the session under
 * the FitsAir_AirResult and FitsAir_PassengerDetails keys. Any failure while parsing, including an
 * ErrorMsg in the reply, is rethrown as a Capture-type error.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Xml.Linq;


using TalviNex.SabreWebservices;
using TalviNex;

using STPSessionHelper;
using ZentaVik;


namespace ObbeMex.Air.FitsAir
{
    using TalviNex.SabreWebservices.Air;

    /// <summary>
    /// Stateless; both members are static and the only shared output is what ReadRS writes to the
    /// session.
    /// </summary>
    public class FitsAir_TravelItineraryRead
    {
        /// <summary>
        /// An Error element with a non-empty ErrorMsg throws that text. A reply without
        /// TravelItinerary/ItineraryInfo returns an AirResult with nothing filled in and writes
        /// nothing to the session.
        /// </summary>
        public static AirResult ReadRS(string Response)
        {
            try
            {
                AirResult airResult = new AirResult();
                XDocument SabreResponse = XDocument.Parse(Response);
                PassengerDetailsRequest passengerDetails = new PassengerDetailsRequest();

                if (SabreResponse.Elements("KIU_TravelItineraryReadRS") != null)
                {
                    if (SabreResponse.Element("KIU_TravelItineraryRS").Element("Error") != null)
                    {
                        if (SabreResponse.Element("KIU_TravelItineraryRS").Element("Error").Element("ErrorMsg") != null
                            && !string.IsNullOrEmpty(SabreResponse.Element("KIU_TravelItineraryRS").Element("Error").Element("ErrorMsg").Value.ToString()))
                        {
                            throw new Exception(SabreResponse.Element("KIU_TravelItineraryRS").Element("Error").Element("ErrorMsg").Value.ToString());
                        }
                    }

                    // All parsing and the session writes happen inside this block.
                    if (SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary") != null &&
                        SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryInfo") != null)

                    {

                        if ((SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryInfo").Element("ReservationItems") != null))
                        {
                            airResult.ClassList = new List<string>();

                            airResult.Supplier = En_Provider.FitsAir.ToString();

                            XElement ReservationItems = SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryInfo").Element("ReservationItems");

                            airResult.AirResultFromTo = new List<AirResultFromTo>();

                            // Each Item becomes one leg, and its Air/Reservation children become
                            // that leg's segments in document order.
                            foreach (XElement Item in ReservationItems.Elements("Item"))
                            {
                                if (Item != null)
                                {
                                    AirResultFromTo Airresutfromto = new AirResultFromTo();

                                    Airresutfromto.FlightDetails = new List<FlightDetails>();

                                    foreach (XElement Reservation in Item.Elements("Air").Elements("Reservation"))
                                    {
                                        if (Reservation != null)
                                        {
                                            FlightDetails fd = new FlightDetails();

                                            // DepartureDateTime and ArrivalDateTime are read as
                                            // required attributes. If one is absent, .Value
                                            // throws, and the catch below rewraps the error.
                                            string Str_DepartureDateTime = Reservation.Attribute("DepartureDateTime").Value;
                                            string Str_ArrivalDateTime = Reservation.Attribute("ArrivalDateTime").Value;

                                            // Local fields keep the wall-clock time of the
                                            // timestamp and "GMT" fields are converted to UTC, so
                                            // "2024-05-01T10:00:00+05:30" gives 10:00 and 04:30.
                                            fd.DepartureDateTime = DateTimeOffset.Parse(Str_DepartureDateTime).DateTime;
                                            fd.DepartureDateTimeGMT = DateTimeOffset.Parse(Str_DepartureDateTime).UtcDateTime;
                                            fd.ArrivalDateTime = DateTimeOffset.Parse(Str_ArrivalDateTime).DateTime;
                                            fd.ArrivalDateTimeGMT = DateTimeOffset.Parse(Str_ArrivalDateTime).UtcDateTime;


                                            fd.FlightNo = Reservation.Attribute("FlightNumber").Value;

                                            // FlightClass is what SabreUtility.GetFareClass_String
                                            // returns for the booking code, while ResBookDesigCode
                                            // keeps the raw code.
                                            string classval = SabreUtility.GetFareClass_String(Reservation.Attribute("ResBookDesigCode").Value);

                                            fd.ResBookDesigCode = Reservation.Attribute("ResBookDesigCode").Value;
                                            fd.FlightClass = classval;
                                            fd.ArrivalLocation = Reservation.Element("ArrivalAirport").Attribute("LocationCode").Value;
                                            fd.DepartureLocation = Reservation.Element("DepartureAirport").Attribute("LocationCode").Value;

                                            if (Reservation.Element("MarketingAirline") != null)
                                            {
                                                fd.AirlineCode = Reservation.Element("MarketingAirline").Value.ToString();
                                            }



                                            // The first segment's class is always added, and later
                                            // ones only if not already listed. Booking classes
                                            // mapping to X, X, Y give ClassList [X, Y].
                                            if (airResult.ClassList.Count >= 1)
                                            {
                                                if (!airResult.ClassList.Contains(fd.FlightClass))
                                                {
                                                    airResult.ClassList.Add(fd.FlightClass);
                                                }
                                            }
                                            else
                                            {
                                                airResult.ClassList.Add(fd.FlightClass);
                                            }

                                            Airresutfromto.FlightDetails.Add(fd);
                                        }
                                    }

                                    int icount = Airresutfromto.FlightDetails.Count();

                                    // Leg endpoints come from the first and last segment. An Item
                                    // with no Reservation leaves FlightDetails empty, so indexing
                                    // [0] throws and ends in the catch.
                                    Airresutfromto.DepartureLocation = Airresutfromto.FlightDetails[0].DepartureLocation.ToString();
                                    Airresutfromto.DepartureDateTime = Airresutfromto.FlightDetails[0].DepartureDateTime;
                                    Airresutfromto.DepartureDateTimeGMT = Airresutfromto.FlightDetails[0].DepartureDateTimeGMT;

                                    Airresutfromto.ArrivalLocation = Airresutfromto.FlightDetails[icount - 1].ArrivalLocation.ToString();
                                    Airresutfromto.ArrivalDateTime = Airresutfromto.FlightDetails[icount - 1].ArrivalDateTime;
                                    Airresutfromto.ArrivalDateTimeGMT = Airresutfromto.FlightDetails[icount - 1].ArrivalDateTimeGMT;

                                    Airresutfromto.AirlineCode = Airresutfromto.FlightDetails[0].AirlineCode.ToString();

                                    // Leg duration spans from the first segment's local departure
                                    // to the last segment's local arrival.
                                    Airresutfromto.Duration = Utility.DateTimeUtil.TimeDiffrence(Airresutfromto.DepartureDateTime, Airresutfromto.ArrivalDateTime);


                                    if (icount > 1)
                                    {
                                        // Only the last segment gets TimeBetweenFlights. With
                                        // three segments, index 2 gets the gap between index 1's
                                        // arrival and its own departure.
                                        Airresutfromto.FlightDetails[icount - 1].TimeBetweenFlights = Utility.DateTimeUtil.TimeDiffrence(Airresutfromto.FlightDetails[icount - 2].ArrivalDateTime, Airresutfromto.FlightDetails[icount - 1].DepartureDateTime);

                                    }

                                    airResult.AirResultFromTo.Add(Airresutfromto);
                                }
                            }
                        }

                        // CustomerInfos sits under TravelItinerary, beside ItineraryInfo. Without
                        // it, PassengerDetails is never created on the request that gets stored.
                        XElement CustomerInfos = SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("CustomerInfos");
                        if (CustomerInfos != null)
                        {
                            passengerDetails.PassengerDetails = new List<PassengerDetails>();
                            foreach (XElement CustomerInfo in CustomerInfos.Elements("CustomerInfo"))
                            {
                                PassengerDetails pass = new PassengerDetails();


                                /////////////// Passenger Information Start //////////////////////

                                XElement customer = CustomerInfo.Element("Customer");

                                if (customer != null)
                                {
                                    string PaxType = customer.Attribute("PassengerTypeCode")?.Value;
                                    // ADT and CHD map directly. Any other code, including a
                                    // missing attribute, becomes INF.
                                    if (PaxType == En_PaxType.ADT.ToString())
                                    {
                                        pass.Type = En_PaxType.ADT;
                                    }
                                    else if (PaxType == "CHD")
                                    {
                                        pass.Type = En_PaxType.CHD;
                                    }
                                    else
                                    {
                                        pass.Type = En_PaxType.INF;
                                    }

                                    if (customer.Attribute("BirthDate") != null)
                                    {
                                        // BirthDate is parsed with Convert.ToDateTime, so the
                                        // current culture's date rules apply.
                                        pass.DateOfBirth = Convert.ToDateTime(customer.Attribute("BirthDate").Value.ToString());
                                    }
                                    // Only the first space-separated word of GivenName is kept, so
                                    // "ANNA MARIE" becomes "ANNA".
                                    string Fname = customer.Element("PersonName").Element("GivenName").Value.ToString().Split(' ')[0];
                                    pass.FirstName = Fname;
                                    pass.SurName = customer.Element("PersonName").Element("Surname").Value.ToString();
                                }
                                // RPH is required and is the key that links this passenger to
                                // Ticketing entries through TravelerRefNumber.
                                pass.ReferenceNo = CustomerInfo.Attribute("RPH").Value;
                                /////////////// Passenger Information End //////////////////////


                                /////////////// Ticket number Start //////////////////////

                                if (SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryInfo").Element("Ticketing") != null)
                                {
                                    // Every Ticketing element is scanned, and the last matching
                                    // one with an eTicketNumber decides it. A match sets
                                    // DateOfIssue to today even without an eTicketNumber.
                                    foreach (XElement Ticketing in SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryInfo").Elements("Ticketing"))
                                    {
                                        if (pass.ReferenceNo == Ticketing.Attribute("TravelerRefNumber").Value.ToString())
                                        {
                                            if (Ticketing.Attribute("eTicketNumber") != null)
                                            {
                                                pass.eTicketNumber = Ticketing.Attribute("eTicketNumber").Value.ToString();
                                            }
                                            pass.DateOfIssue = DateTime.Today;
                                        }
                                    }
                                }

                                // Each passenger gets exactly one Ticket. Its TicketNo is null
                                // when no Ticketing entry matched.
                                pass.PNR_Ticket_List = new List<Ticket>();
                                {

                                    Ticket tik = new Ticket();
                                    tik.TicketNo = pass.eTicketNumber;
                                    tik.DateOfIssue = Convert.ToString(DateTime.Today);
                                    tik.TicketDetails = new Ticket_Detail();
                                    tik.TicketDetails.FirstName = pass.FirstName;
                                    tik.TicketDetails.LastName = pass.SurName;
                                    tik.TicketDetails.Flight_List = new List<Flight>();
                                    // The ticket's flight list copies every segment of every leg
                                    // parsed above, so it is the same for all passengers.
                                    for (int i = 0; i < airResult.AirResultFromTo.Count(); i++)
                                    {
                                        for (int j = 0; j < airResult.AirResultFromTo[i].FlightDetails.Count(); j++)
                                        {
                                            Flight flight = new Flight();
                                            flight.Marketing_Airline = airResult.AirResultFromTo[i].FlightDetails[j].AirlineCode;
                                            flight.FlightNumber = airResult.AirResultFromTo[i].FlightDetails[j].FlightNo;
                                            flight.BookingClass = airResult.AirResultFromTo[i].FlightDetails[j].FlightClass;
                                            // "dd MMM" and "HH:mm" give forms like "05 Jun" and
                                            // "14:30". The month name follows the current culture.
                                            flight.deptdate = airResult.AirResultFromTo[i].FlightDetails[j].DepartureDateTime.ToString("dd MMM");
                                            flight.depttime = airResult.AirResultFromTo[i].FlightDetails[j].DepartureDateTime.ToString("HH:mm");
                                            flight.Origin_Location = airResult.AirResultFromTo[i].FlightDetails[j].DepartureLocation;
                                            flight.Destination_Location = airResult.AirResultFromTo[i].FlightDetails[j].ArrivalLocation;
                                            flight.StatusCode = "Confirm";
                                            tik.TicketDetails.Flight_List.Add(flight);
                                        }
                                    }
                                    pass.PNR_Ticket_List.Add(tik);
                                    passengerDetails.PassengerDetails.Add(pass);
                                }
                                /////////////// Ticket number End //////////////////////
                            }
                        }

                        /////////////// Booking reference number Start //////////////////////
                        if (SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryRef") != null
                            && SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryRef").Attribute("ID") != null)
                        {
                            airResult.PNRNo = SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryRef").Attribute("ID").Value.ToString();
                            airResult.AirlinePNRNo = SabreResponse.Element("KIU_TravelItineraryRS").Element("TravelItinerary").Element("ItineraryRef").Attribute("ID").Value.ToString();
                            for (int i = 0; i < airResult.AirResultFromTo.Count(); i++)
                            {
                                for (int j = 0; j < airResult.AirResultFromTo[i].FlightDetails.Count(); j++)
                                {
                                    airResult.AirResultFromTo[i].FlightDetails[j].AirlinePNRNo = airResult.AirlinePNRNo;
                                    airResult.AirResultFromTo[i].FlightDetails[j].SystemPNRNo = airResult.PNRNo;
                                    airResult.AirResultFromTo[i].FlightDetails[j].Status = "Confirm";
                                    airResult.AirResultFromTo[i].FlightDetails[j].StatusCode = "Confirm";
                                }
                            }
                        }
                        /////////////// Booking reference number End //////////////////////

                        SessionHelper.SetObjectAsJson(En_Session.FitsAir_AirResult.ToString(), airResult);
                        // The two values are stored as JSON even when no ItineraryRef was found.
                        SessionHelper.SetObjectAsJson(HttpContextHelper.Current.Session, En_Session.FitsAir_PassengerDetails.ToString(), passengerDetails);
                    }
                }
                return airResult;
            }
            catch (Exception ex)
            {
                // Every exception raised above, including the ErrorMsg one, is rethrown with the
                // Capture exception type.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.Capture, System.Reflection.MethodInfo.GetCurrentMethod(), ex, En_Provider.KIU.ToString()));
            }
        }

        /// <summary>
        /// Reads the booking PNRNo from FitsAir: a KIU_TravelItineraryReadRQ with the POS of the
        /// FitsAir_* settings, sent to FitsAir_URL; the reply is what ReadRS reads.
        /// </summary>
        public static string ReadRQ(string PNRNo)
        {
            // TimeStamp uses local time without an offset. The record locator is XML-escaped, so
            // characters such as &, <, > and quotes become entities and cannot break the markup.
            string request = "<KIU_TravelItineraryReadRQ xmlns=\"http://www.opentravel.org/OTA/2003/05\" EchoToken=\"1\" TimeStamp=\"" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")
                + "\" Target=\"" + Shared.Value("FitsAir_Target") + "\" Version=\"" + Shared.Value("FitsAir_Version") + "\" SequenceNmbr=\"1\">"
                + "<POS><Source AgentSine=\"" + Shared.Value("FitsAir_AgentSine") + "\" TerminalID=\"" + Shared.Value("FitsAir_TerminalID") + "\" ISOCountry=\"" + Shared.Value("FitsAir_CountryCode") + "\"/></POS>"
                + "<UniqueID Type=\"14\" ID=\"" + System.Security.SecurityElement.Escape(PNRNo) + "\"/></KIU_TravelItineraryReadRQ>";
            return FitsAirCommon.GetResponse(request, "KIU_TravelItineraryRead");
        }
    }
}
