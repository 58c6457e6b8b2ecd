/*
 * Fetches an existing air booking from a SOAP web service in view-only mode and merges the reply
 * into the booking objects kept in session. The single method reads config values and the stored
 * AirResult and PassengerDetailsRequest from session, and builds a TicketReservation envelope
 * around the stored PNR and reference ID. It posts the envelope through PIAHITIT_Common, then
 * walks each booking in the reply. For each ticket item whose coupon is HK or NS, it copies PNR
 * numbers and a status into every stored flight segment and adds a passenger with one ticket. Both
 * objects are written back to session, so an earlier step must have stored an AirResult holding a
 * PNR and reference ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using TalviNex;
using TalviNex.SabreWebservices;
using TalviNex.SabreWebservices.Air;
using ZentaVik;

namespace ObbeMex.Air.PIAHITIT
{
    /// <summary>
    /// Static-only holder for the view-only ticket reservation call; it keeps no state of its own,
    /// and everything it reads or writes lives in session or in config.
    /// </summary>
    public class PIAHITIT_TicketReservation
    {
        /// <summary>
        /// Returns true when at least one ticket item in the reply has coupon status HK or NS, and
        /// false otherwise. Either way, a reply that parses updates session. Failures while
        /// building the request or parsing the reply are rethrown as a plain Exception carrying the
        /// message from ErrorHandling.CustomErrorMessage.
        /// </summary>
        public static bool PIAHITIT_TicketReservationRQ()
        {             
            string _myAirResponse = string.Empty;
            string _myRequest = string.Empty;
            // Credentials, currency, client IP and company names come from Shared.Value lookups
            // and go verbatim into the request body below.
            var _PIAHITIT_userName = Shared.Value("PIAHITIT_UserName");
            var _PIAHITIT_password = Shared.Value("PIAHITIT_Password");
            var _PIAHITIT_Currency = Shared.Value("PIAHITIT_Currency");
            var _PIAHITIT_clientIP = Shared.Value("PIAHITIT_clientIP");
            var _PIAHITIT_companyFullName = Shared.Value("PIAHITIT_companyFullName");
            var _PIAHITIT_companyShortName = Shared.Value("PIAHITIT_companyShortName");
            // The stored AirResult must already hold PNRNo and PIAHITIT_referenceID, because both
            // are sent back to identify the booking. The same object is updated and saved again at
            // the end.
            var _resultSearch = STPSessionHelper.SessionHelper.GetObjectFromJson<AirResult>(En_Session.PIAHITIT_TripAirResult.ToString());
            var _searchCriteria = STPSessionHelper.SessionHelper.GetObjectFromJson<AirSearch>(En_Session.PIAHITIT_AirSearch.ToString());
            bool _Res = false;

            // Its PassengerDetails list is replaced for each booking in the reply, and the whole
            // object is written back to session after parsing.
            PassengerDetailsRequest _PassengerDets = STPSessionHelper.SessionHelper.GetObjectFromJson<PassengerDetailsRequest>(En_Session.PassengerDetailsRequest.ToString());
            try
            {
                // The envelope is assembled by string concatenation. The city and country codes
                // come from the first ST_PORTAL_SETTINGS entry, so that list must be non-empty. A
                // null _resultSearch or an empty settings list throws here and is caught below.
                // requestPurpose VIEW_ONLY asks only to read the booking.
                _myRequest = 
                    "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:impl=\"http://impl.soap.ws.crane.hititcs.com/\">\r\n\t" +
                                                "<soapenv:Header/>\r\n\t" +
                                                "<soapenv:Body>\r\n\t\t" +
                                                    "<impl:TicketReservation>\r\n\t\t\t" +
                                                        "<!--Optional:-->\r\n\t\t\t" +
                                                        "<AirTicketReservationRequest>\r\n\t\t\t\t" +
                                                            "<!--Optional:-->\r\n\t\t\t\t" +
                                                            "<clientInformation>\r\n" +
                                                               "<clientIP>" + _PIAHITIT_clientIP + "</clientIP>\r\n" +
                                                               "<member>false</member>\r\n" +
                                                               "<password>" + _PIAHITIT_password + "</password>\r\n" +
                                                               "<userName>" + _PIAHITIT_userName + "</userName>\r\n" +
                                                               "<preferredCurrency>" + _PIAHITIT_Currency + "</preferredCurrency>\r\n" +
                                                            "</clientInformation>\r\n" +
                                                            "<!--Optional:-->\r\n\t\t\t\t" +
                                                            "<bookingReferenceID>\r\n\t\t\t\t\t" +
                                                                "<companyName>\r\n" +
                                                                    "<cityCode>" + OBVATOStaticData.ST_PORTAL_SETTINGS[0].CityCode + "</cityCode>\r\n" +
                                                                    "<code>" + OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode + "</code>\r\n" +
                                                                    "<codeContext>CRANE</codeContext>\r\n" +
                                                                    "<companyFullName>" + _PIAHITIT_companyFullName + "</companyFullName>\r\n" +
                                                                    "<companyShortName>" + _PIAHITIT_companyShortName + "</companyShortName>\r\n" +
                                                                    "<countryCode>" + OBVATOStaticData.ST_PORTAL_SETTINGS[0].CountryCode + "</countryCode>\r\n" +
                                                                 "</companyName>\r\n" +
                                                                "<ID>" + _resultSearch.PNRNo + "</ID>\r\n" +
                                                                 "<referenceID>" + _resultSearch.PIAHITIT_referenceID + "</referenceID>\r\n" +

                                                            "</bookingReferenceID>\r\n" +
                                                            "<requestPurpose>VIEW_ONLY</requestPurpose>\r\n" +
                                                        "</AirTicketReservationRequest>\r\n" +
                                                    "</impl:TicketReservation>\r\n" +
                                                "</soapenv:Body>\r\n" +
                                            "</soapenv:Envelope>";


            }
            catch (Exception Ex)
            {
                // Wraps any failure while building the request with the current method and the
                // Omni provider tag, so the caller sees one exception type.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.STPManager, MethodBase.GetCurrentMethod(), Ex, En_Provider.Omni.ToString()));
            }
            // The second argument names the operation for the posting helper. The reply text is
            // parsed below as a SOAP envelope.
            _myAirResponse = PIAHITIT_Common.PostMethodGetResponse(_myRequest, "TicketReservationViewOnly");

            #region " Reponse parsing "

            try
            {
                // Removing the ns2 prefix and its namespace declaration leaves the payload
                // elements without a namespace, so the plain names used below match. For example,
                // an opening tag with the ns2 prefix and its xmlns attribute becomes just
                // TicketReservationResponse. Envelope and Body keep the soapenv namespace and are
                // looked up with it.
                _myAirResponse = _myAirResponse.Replace("ns2:", "").Replace(" xmlns:ns2=\"http://impl.soap.ws.crane.hititcs.com/\"", "");
                
                // XDocument.Parse throws on malformed text, and that exception is caught and
                // wrapped at the end of the method.
                XDocument xDoc = XDocument.Parse(_myAirResponse);
                XNamespace soapenv1 = "http://schemas.xmlsoap.org/soap/envelope/";
                if (xDoc != null)
                {
                    string bookingstatus = string.Empty;
                    string IATA_Number = string.Empty;
                    // Envelope and Body are looked up with Element, so a reply missing either one
                    // throws a NullReferenceException, which the catch below wraps.
                    var response = xDoc.Element(soapenv1 + "Envelope").Element(soapenv1 + "Body").Elements(("TicketReservationResponse"));
                    // Elements returns a sequence, never null, so this check passes every time. An
                    // empty sequence simply means the loops below do nothing, and session still
                    // gets rewritten.
                    if (response != null)
                    {
                        // Each airBookingList is one booking. PNR, price and passenger data from
                        // later bookings overwrite values set by earlier ones.
                        foreach (var _Airflight in response.Elements("AirTicketReservationResponse").Elements("airBookingList"))
                        {
                            
                            if (_Airflight.Elements("ticketInfo").Elements("totalAmount").FirstOrDefault() != null)
                            {
                                // Convert.ToDecimal on a null string gives 0, so a totalAmount
                                // without a value child sets the price to 0. A text such as
                                // "1250.00" becomes 1250.00 when parsed under the current culture.
                                _resultSearch.PIAHITIT_Price = Convert.ToDecimal(_Airflight.Elements("ticketInfo").Elements("totalAmount").FirstOrDefault()?.Element("value")?.Value);
                            }
                            // Resets the passenger list for each booking, so after the loop the
                            // list holds only the passengers of the last booking.
                            _PassengerDets.PassengerDetails = new List<PassengerDetails>();

                            // Each ticketItemList is treated as one passenger's ticket item, and
                            // only items that pass the status test below produce a passenger.
                            foreach (XElement _Passenger in _Airflight.Elements("ticketInfo").Elements("ticketItemList"))
                            {
                                // Any status other than HK or NS skips the item completely. A
                                // missing couponInfoList, couponFlightSegment or status element
                                // throws here.
                                if (_Passenger.Element("couponInfoList").Element("couponFlightSegment").Element("status").Value.ToString() == "HK" 
                                    || _Passenger.Element("couponInfoList").Element("couponFlightSegment").Element("status").Value.ToString() == "NS")
                                {
                                    // Once any item matches, the result stays true. bookingstatus
                                    // is only ever set to "Confirm", and it is copied into
                                    // flights, passengers and tickets below.
                                    _Res = true;
                                    bookingstatus = "Confirm";
                                    if (_Passenger.Element("airTraveler") != null)
                                    {
                                        PassengerDetails _Pax = new PassengerDetails();
                                        // ADLT, CHLD and INFT map to ADT, CHD and INF. Any other
                                        // code leaves Type at its default value.
                                        if (_Passenger.Element("airTraveler").Element("passengerTypeCode").Value.ToString() == "ADLT")
                                        {
                                            _Pax.Type = En_PaxType.ADT;
                                        }
                                        else if (_Passenger.Element("airTraveler").Element("passengerTypeCode").Value.ToString() == "CHLD")
                                        {
                                            _Pax.Type = En_PaxType.CHD;
                                        }
                                        else if (_Passenger.Element("airTraveler").Element("passengerTypeCode").Value.ToString() == "INFT")
                                        {
                                            _Pax.Type = En_PaxType.INF;
                                        }
                                        // Both names are read with direct Element calls, so a
                                        // personName without givenName or surname throws and
                                        // aborts the whole parse.
                                        _Pax.FirstName = _Passenger.Element("airTraveler").Element("personName").Element("givenName").Value.ToString();
                                        _Pax.SurName = _Passenger.Element("airTraveler").Element("personName").Element("surname").Value.ToString();
                                        
                                        // This test compares an Elements() result with null and
                                        // so is always true; the IATA number is read only when
                                        // arrangerInfo and IATANumber are present.
                                        if (_Airflight.Elements("airReservation").Elements("bookingReferenceIDList") != null)
                                        {
                                            // IATA_Number is declared outside the loops, so when
                                            // arrangerInfo or IATANumber is missing it keeps the
                                            // value from an earlier item, or an empty string.
                                            if(_Airflight.Element("airReservation")?.Element("arrangerInfo")?.Element("IATANumber") != null)
                                            {
                                                IATA_Number = _Airflight.Element("airReservation").Element("arrangerInfo").Element("IATANumber").Value.ToString();
                                            }
                                            
                                            // With several bookingReferenceIDList entries, the
                                            // last ID wins. The airline PNR and the system PNR are
                                            // both set to that same ID.
                                            foreach (XElement _reservationData in _Airflight.Elements("airReservation").Elements("bookingReferenceIDList"))
                                            {
                                                if (_reservationData != null)
                                                {
                                                    _resultSearch.PNRNo = _reservationData.Element("ID").Value.ToString();
                                                    _resultSearch.AirlinePNRNo = _reservationData.Element("ID").Value.ToString();
                                                    // Copies the PNRs and the status into every flight
                                                    // segment of every leg. This runs again for each
                                                    // matching passenger, rewriting the same values.
                                                    for (int pribevio = 0; pribevio < _resultSearch.AirResultFromTo.Count(); pribevio++)
                                                    {
                                                        for (int fsa = 0; fsa < _resultSearch.AirResultFromTo[pribevio].FlightDetails.Count(); fsa++)
                                                        {

                                                            _resultSearch.AirResultFromTo[pribevio].FlightDetails[fsa].AirlinePNRNo = _resultSearch.AirlinePNRNo;
                                                            _resultSearch.AirResultFromTo[pribevio].FlightDetails[fsa].SystemPNRNo = _resultSearch.PNRNo;
                                                            _resultSearch.AirResultFromTo[pribevio].FlightDetails[fsa].Status = bookingstatus;
                                                            _resultSearch.AirResultFromTo[pribevio].FlightDetails[fsa].StatusCode = bookingstatus;

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Reset for each passenger. It ends up holding the baggage
                                        // text from the last coupon that carried a usable
                                        // allowance, or stays empty when none did.
                                        string max_weights = "";
                                        if (_Passenger.Elements("conjunctiveTicketList") != null)
                                        {
                                            // With several conjunctive tickets, the last
                                            // ticketNumber wins. DateOfIssue is set to today's
                                            // date rather than a date from the reply. Without a
                                            // ticketNumber the passenger's eTicketNumber stays
                                            // unset.
                                            foreach (XElement _Tickets in _Passenger.Elements("conjunctiveTicketList"))
                                            {
                                                if (_Tickets.Element("ticketNumber") != null)
                                                {
                                                    _Pax.eTicketNumber = _Tickets.Element("ticketNumber").Value.ToString();
                                                    _Pax.DateOfIssue = DateTime.Today;
                                                    _Pax.StatusCode = bookingstatus;
                                                    _Pax.IATA_Number = IATA_Number;
                                                }
                                            }
                                        }
                                        if (_Passenger.Elements("couponInfoList") != null)
                                        {
                                            // Every coupon of the item is examined, and each
                                            // coupon with a usable allowance overwrites
                                            // max_weights, so later coupons take precedence.
                                            foreach (XElement _baggagelist in _Passenger.Elements("couponInfoList"))
                                            {
                                                var CouponFlightSegment = _baggagelist.Element("couponFlightSegment");
                                                if (CouponFlightSegment != null)
                                                {
                                                    var Fare_Info = CouponFlightSegment.Element("fareInfo");
                                                    if (Fare_Info != null)
                                                    {
                                                        var _FareBaggage = Fare_Info.Element("fareBaggageAllowance");
                                                        if (_FareBaggage != null)
                                                        {
                                                            var max_weight = _FareBaggage.Element("maxAllowedWeight");
                                                            if(max_weight != null)
                                                            {
                                                                var weight = max_weight.Element("weight");
                                                                var Measur_Code = max_weight.Element("unitOfMeasureCode");
                                                                // A weight of "20" with unit "KG" gives "20 KG". An
                                                                // empty or "0" weight is skipped, which keeps any
                                                                // text set by an earlier coupon.
                                                                if (weight != null && Measur_Code != null)
                                                                {
                                                                    if (!string.IsNullOrEmpty(weight.Value))
                                                                    {
                                                                        if (weight.Value != "0")
                                                                        {
                                                                            max_weights = weight.Value + " " + Measur_Code.Value;

                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // This matches when a child element of
                                                            // fareBaggageAllowance holds the text PIECE. When it
                                                            // matches, a non-zero piece count replaces any weight
                                                            // set above, for example 2 gives "2 Pcs".
                                                            if(_FareBaggage.Elements().Any(e => e.Value == "PIECE"))
                                                            {
                                                                var max_pieces = _FareBaggage.Element("maxAllowedPieces");
                                                                if(max_pieces != null)
                                                                {
                                                                    if (!string.IsNullOrEmpty(max_pieces.Value))
                                                                    {
                                                                        // A piece count of "0" or an empty value leaves the
                                                                        // weight text from above in place.
                                                                        if (max_pieces.Value != "0")
                                                                        {
                                                                            max_weights = max_pieces.Value + " Pcs";

                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // Each passenger gets exactly one Ticket. It holds every
                                        // flight of the stored result, not only the coupons found
                                        // in the reply.
                                        _Pax.PNR_Ticket_List = new List<Ticket>();
                                        Ticket _ticket = new Ticket();
                                        _ticket.TicketNo = _Pax.eTicketNumber;
                                        _ticket.Status = bookingstatus;
                                        // DateTime.Now is converted to text in the current
                                        // culture's default format, both here and for Issue_Date
                                        // below.
                                        _ticket.DateOfIssue = Convert.ToString(DateTime.Now);
                                        _ticket.TicketDetails = new Ticket_Detail();
                                        _ticket.TicketDetails.FirstName = _Pax.FirstName;
                                        _ticket.TicketDetails.LastName = _Pax.SurName;
                                        _ticket.TicketDetails.IATA_Number = IATA_Number;
                                        _ticket.TicketDetails.Issue_Date = Convert.ToString(DateTime.Now);
                                        _ticket.TicketDetails.Flight_List = new List<Flight>();

                                        // The flight list is built from the segments in session
                                        // rather than from the reply, so every flight carries the
                                        // same status and the same baggage text.
                                        for (int pribevio = 0; pribevio < _resultSearch.AirResultFromTo.Count(); pribevio++)
                                        {
                                            for (int i = 0; i < _resultSearch.AirResultFromTo[pribevio].FlightDetails.Count(); i++)
                                            {
                                                Flight _flight = new Flight();
                                                _flight.Marketing_Airline = _resultSearch.AirResultFromTo[pribevio].FlightDetails[i].AirlineCode;
                                                _flight.FlightNumber = _resultSearch.AirResultFromTo[pribevio].FlightDetails[i].FlightNo;
                                                _flight.BookingClass = _resultSearch.AirResultFromTo[pribevio].FlightDetails[i].FlightClass;
                                                // This is overwritten for each segment, so AirLines
                                                // ends up as the airline code of the last leg.
                                                _PassengerDets.AirLines = _resultSearch.AirResultFromTo[pribevio].AirlineCode;
                                                // "dd MMM" gives text such as "05 Mar", with the
                                                // month name taken from the current culture. "HH:mm"
                                                // gives 24-hour time such as "14:30".
                                                _flight.deptdate = _resultSearch.AirResultFromTo[pribevio].FlightDetails[i].DepartureDateTime.ToString("dd MMM");
                                                _flight.depttime = _resultSearch.AirResultFromTo[pribevio].FlightDetails[i].DepartureDateTime.ToString("HH:mm");
                                                _flight.Origin_Location = _resultSearch.AirResultFromTo[pribevio].FlightDetails[i].DepartureLocation;
                                                _flight.Destination_Location = _resultSearch.AirResultFromTo[pribevio].FlightDetails[i].ArrivalLocation;
                                                _flight.StatusCode = bookingstatus;                                                
                                                _flight.baggage = max_weights;
                                                _ticket.TicketDetails.Flight_List.Add(_flight);
                                            }
                                        }
                                        _Pax.PNR_Ticket_List.Add(_ticket);
                                        _PassengerDets.PassengerDetails.Add(_Pax);
                                    }
                                }
                            }
                        }
                    }
                }
                // Both objects are saved even when nothing matched. If the reply had no
                // airBookingList, PassengerDetails keeps whatever was loaded from session.
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.PassengerDetailsRequest.ToString(), _PassengerDets);
                STPSessionHelper.SessionHelper.SetObjectAsJson(En_Session.PIAHITIT_TripAirResult.ToString(), _resultSearch);
                // False here means the reply parsed but no ticket item had status HK or NS.
                return _Res;
            }
            catch (Exception Ex)
            {
                // Parse and lookup failures, including missing required elements, are wrapped in
                // the same way as request-building failures.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.STPManager, MethodBase.GetCurrentMethod(), Ex, En_Provider.Omni.ToString()));
            }
            #endregion
        }
    }
}
