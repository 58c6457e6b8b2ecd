/*
 * Builds and posts an airline order-creation request, then turns an order-view reply into booking
 * data kept in session state. OrderCreateRQ writes the passengers and the chosen offer into an
 * IATA 19.2 SOAP envelope and returns the supplier's raw reply string. AddTicketNo parses such a
 * reply and reads the selected result, the passenger request and the search back from session
 * JSON. It fills in the order ID, the PNR, one ticket per matched passenger with per-flight
 * baggage, and the summed price, then saves the objects back to the session. The caller must have
 * stored those session keys before calling AddTicketNo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization.Json;
using log4net;
using System.Xml.Serialization;
using System.Xml.Linq;
using ZentaVik;
using TalviNex;
using TalviNex.SabreWebservices;
using System.Net.Mail;
using STPSessionHelper;
using ObbeMex.Air.Ukraine;
using TBO.Air.WebServiceDetails;
using TalviNex.SabreWebservices.Air;

namespace ObbeMex.Air.Ukraine
{
    /// <summary>
    /// Holds only static methods and no fields, so all state between the two calls passes through
    /// the reply string and the session.
    /// </summary>
    class OrderCreateWS
    {
        /// <summary>
        /// The AirResult argument is not read; the result that gets updated and saved is the copy
        /// loaded from the session under SelectedAirResult.
        /// </summary>
        public static void AddTicketNo(string BookingResponce, TalviNex.SabreWebservices.AirResult AirResult)
        {
            // Any failure below, including a missing XML element, a missing UnitCode attribute or
            // an amount that cannot be parsed, ends in the catch at the bottom, and the session is
            // then left unwritten.
            try
            {
                // The replacements strip the "ns2:" prefixes before parsing, so the body elements
                // are reached further down by plain local names.
                XDocument doc = XDocument.Parse(BookingResponce.Replace("xmlns: ns2=\"http://www.iata.org/IATA/2015/00/2019.2/IATA_AirShoppingRS\"", "").Replace("ns2:", ""));
                XNamespace soapenv = "http://schemas.xmlsoap.org/soap/envelope/";

                // The passenger request, selected result and search are deserialized from session
                // JSON; they are changed in memory and written back near the end of the try block.
                TalviNex.SabreWebservices.PassengerDetailsRequest _PassengerDetailsRequest = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.PassengerDetailsRequest>(Convert.ToString(En_Session.PassengerDetailsRequest));
                WSSearchRequest _SearchRequest = new WSSearchRequest();
                TalviNex.SabreWebservices.AirResult _AirResult = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirResult>(Convert.ToString(En_Session.SelectedAirResult));
                TalviNex.SabreWebservices.AirSearch _AirSearch = SessionHelper.GetObjectFromJson<TalviNex.SabreWebservices.AirSearch>(Convert.ToString(En_Session.AirSearch));


                // A root element named SystemResponse marks an error document, so no booking data
                // is read and the method goes straight to the session write-back.
                var errobj = doc.Element("SystemResponse");
                if (errobj != null) {
                    bool boolerr = (bool)doc.Element("SystemResponse").Element("IsSystemError");
                }
                else
                {
                    // Envelope and Body are looked up in the SOAP namespace and everything beneath
                    // them without a namespace, which depends on the prefix removal above.
                    XElement IATA_OrderViewRS = doc.Element(soapenv + "Envelope").Element(soapenv + "Body").Element("IATA_OrderViewRS");
                    // A reply whose order view has no Response element changes nothing, but the
                    // session objects are still saved unchanged.
                    if (IATA_OrderViewRS.Element("Response") != null)
                    {
                        XElement Order = IATA_OrderViewRS.Element("Response").Element("Order");
                        string BookingID = string.Empty;
                        string OriginAuthorization = string.Empty;
                        // XElement.Value returns a string and not null, so the check always
                        // passes; if OrderID is absent, the Element call returns null and reading
                        // Value throws.
                        if (Order.Element("OrderID").Value != null)
                        {
                            _AirResult.OrderID = Order.Element("OrderID").Value;
                        }

                        if (Order.Element("BookingRef").Element("BookingID").Value != null)
                        {
                            BookingID = Order.Element("BookingRef").Element("BookingID").Value;
                            try
                            {
                                // The search record is marked Booked with the booking reference,
                                // and any database failure is swallowed so the booking data is
                                // still filled in.
                                WSSqlDb.UpdateSearchDetail(SessionHelper.GetObjectFromJson<AirSearch>(Convert.ToString(En_Session.AirSearch)).SearchId, "", BookingID, "", En_SearchStatus.Booked);
                            }
                            catch { }//for common queue if reprice booked

                            // The same booking reference serves as both the airline PNR and the
                            // system PNR.
                            _AirResult.AirlinePNRNo = BookingID;
                            _AirResult.PNRNo = BookingID;

                            // Reply passengers are matched to session passengers by exact,
                            // case-sensitive equality of given name and surname. A session
                            // passenger with no match gets no ticket list. Two passengers with
                            // identical names each match every Pax carrying that name.
                            foreach (XElement Pax in IATA_OrderViewRS.Element("Response").Element("DataLists").Element("PaxList").Elements("Pax"))
                            {
                                for (int i = 0; i < _PassengerDetailsRequest.PassengerDetails.Count(); i++)
                                {
                                    if (_PassengerDetailsRequest.PassengerDetails[i].FirstName == Pax.Element("Individual").Element("GivenName").Value.ToString() &&
                                               _PassengerDetailsRequest.PassengerDetails[i].SurName == Pax.Element("Individual").Element("Surname").Value.ToString())
                                    {
                                        _PassengerDetailsRequest.PassengerDetails[i].DateOfIssue = DateTime.Today;
                                        // The list is recreated on each match, so a passenger
                                        // matched more than once keeps only the ticket from the
                                        // last match.
                                        _PassengerDetailsRequest.PassengerDetails[i].PNR_Ticket_List = new List<Ticket>();

                                        Ticket pax = new Ticket();
                                        // The ticket number is copied from the session passenger's
                                        // eTicketNumber and is not read from the reply.
                                        pax.TicketNo = _PassengerDetailsRequest.PassengerDetails[i].eTicketNumber;
                                        // Convert.ToString of a DateTime uses the current culture,
                                        // so the stored text depends on the server locale.
                                        pax.DateOfIssue = Convert.ToString(DateTime.Today);
                                        pax.TicketDetails = new Ticket_Detail();
                                        pax.TicketDetails.FirstName = _PassengerDetailsRequest.PassengerDetails[i].FirstName;
                                        pax.TicketDetails.LastName = _PassengerDetailsRequest.PassengerDetails[i].SurName;
                                        pax.TicketDetails.Flight_List = new List<Flight>();

                                        // One Flight entry is built for every segment of every leg
                                        // of the selected result, so each ticket lists the whole
                                        // itinerary in leg order.
                                        for (int j = 0; j < _AirResult.AirResultFromTo.Count(); j++)
                                        {
                                            for (int f = 0; f < _AirResult.AirResultFromTo[j].FlightDetails.Count(); f++)
                                            {

                                                Flight flight = new Flight();
                                                flight.Marketing_Airline = _AirResult.AirResultFromTo[j].FlightDetails[f].AirlineName;
                                                flight.FlightNumber = _AirResult.AirResultFromTo[j].FlightDetails[f].FlightNo;
                                                flight.BookingClass = _AirResult.AirResultFromTo[j].FlightDetails[f].FlightClass;
                                                // "dd MMM" gives a two-digit day and the abbreviated
                                                // month name in the current culture, and "HH:mm" a
                                                // 24-hour time.
                                                flight.deptdate = _AirResult.AirResultFromTo[j].FlightDetails[f].DepartureDateTime.ToString("dd MMM");
                                                flight.depttime = _AirResult.AirResultFromTo[j].FlightDetails[f].DepartureDateTime.ToString("HH:mm");
                                                flight.Origin_Location = _AirResult.AirResultFromTo[j].FlightDetails[f].DepartureLocation;
                                                flight.Destination_Location = _AirResult.AirResultFromTo[j].FlightDetails[f].ArrivalLocation;
                                                flight.StatusCode = "Confirm";
                                                // Baggage
                                                foreach (XElement OrderItem in IATA_OrderViewRS.Element("Response").Element("Order").Elements("OrderItem"))
                                                {
                                                    // An order item belongs to this passenger when the
                                                    // PaxRefID of its first Service equals the Pax's
                                                    // PaxID; after that, every Service in the item is
                                                    // examined.
                                                    if (OrderItem.Element("Service").Element("PaxRefID").Value != null && OrderItem.Element("Service").Element("PaxRefID").Value.ToString() == Pax.Element("PaxID").Value.ToString())
                                                    {
                                                        foreach (XElement Service in OrderItem.Elements("Service"))
                                                        {

                                                            // A service applies to this flight only when its
                                                            // PaxSegmentRefID equals the segment's FlightId.
                                                            // Each intermediate element is null-checked first,
                                                            // so services without that chain are skipped.
                                                            if (Service.Element("ServiceAssociations") != null && Service.Element("ServiceAssociations").Element("ServiceDefinitionRef") != null && Service.Element("ServiceAssociations").Element("ServiceDefinitionRef").Element("FlightAssociations") != null && Service.Element("ServiceAssociations").Element("ServiceDefinitionRef").Element("ServiceDefinitionRefID") != null && Service.Element("ServiceAssociations").Element("ServiceDefinitionRef").Element("FlightAssociations").Element("PaxSegmentRefID") != null && Service.Element("ServiceAssociations").Element("ServiceDefinitionRef").Element("FlightAssociations").Element("PaxSegmentRefID").Value.ToString() == _AirResult.AirResultFromTo[j].FlightDetails[f].FlightId)
                                                            {
                                                                string ServiceDefinitionRefID = Service.Element("ServiceAssociations").Element("ServiceDefinitionRef").Element("ServiceDefinitionRefID").Value.ToString();

                                                                foreach (XElement ServiceDefinition in IATA_OrderViewRS.Element("Response").Element("DataLists").Element("ServiceDefinitionList").Elements("ServiceDefinition"))
                                                                {
                                                                    // The service definition must carry a
                                                                    // BaggageAllowanceRefID for the search to go on to
                                                                    // the baggage list.
                                                                    if (ServiceDefinition.Element("ServiceDefinitionID") != null && ServiceDefinition.Element("ServiceDefinitionID").Value.ToString() == ServiceDefinitionRefID && ServiceDefinition.Element("ServiceDefinitionAssociation") != null && ServiceDefinition.Element("ServiceDefinitionAssociation").Element("BaggageAllowanceRefID") != null)
                                                                    {
                                                                        string BaggageAllowanceRefID = ServiceDefinition.Element("ServiceDefinitionAssociation").Element("BaggageAllowanceRefID").Value.ToString();

                                                                        foreach (XElement BaggageAllowance in IATA_OrderViewRS.Element("Response").Element("DataLists").Element("BaggageAllowanceList").Elements("BaggageAllowance"))
                                                                        {
                                                                            // The baggage value is found through a chain of
                                                                            // references: Service to ServiceDefinition, then to
                                                                            // BaggageAllowance. Allowances without PieceAllowance
                                                                            // are skipped. If several allowances match, the
                                                                            // last one overwrites flight.baggage.
                                                                            if (BaggageAllowance.Element("BaggageAllowanceID") != null && BaggageAllowanceRefID == BaggageAllowance.Element("BaggageAllowanceID").Value.ToString() && BaggageAllowance.Element("PieceAllowance") != null && BaggageAllowance.Element("PieceAllowance").Element("PieceWeightAllowance") != null && BaggageAllowance.Element("PieceAllowance").Element("PieceWeightAllowance").Element("MaximumWeightMeasure") != null)
                                                                            {
                                                                                string weight = BaggageAllowance.Element("PieceAllowance").Element("PieceWeightAllowance").Element("MaximumWeightMeasure").Value.ToString(); ;
                                                                                // The UnitCode attribute is read without a null
                                                                                // check, so an allowance that has a weight but no
                                                                                // unit throws.
                                                                                string unit = BaggageAllowance.Element("PieceAllowance").Element("PieceWeightAllowance").Element("MaximumWeightMeasure").Attribute("UnitCode").Value.ToString();
                                                                                // For example, weight "23" with unit "Kilogram"
                                                                                // gives "23 Kg"; other unit names are kept as they
                                                                                // are.
                                                                                flight.baggage = weight + " " + unit.Replace("Kilogram", "Kg");
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }// Baggage end

                                                // The flight is added even when no baggage allowance
                                                // matched, in which case its baggage value is left
                                                // as set by the Flight constructor.
                                                pax.TicketDetails.Flight_List.Add(flight);
                                            }
                                        }

                                        // Each matched passenger gets exactly one ticket in the
                                        // list, covering every flight built above.
                                        _PassengerDetailsRequest.PassengerDetails[i].PNR_Ticket_List.Add(pax);
                                    }
                                }
                            }

                            // After the tickets are built, every segment is stamped with the
                            // booking reference and a "Confirm" status. This only happens inside
                            // the BookingID branch.
                            for (int i = 0; i < _AirResult.AirResultFromTo.Count(); i++)
                            {
                                for (int j = 0; j < _AirResult.AirResultFromTo[i].FlightDetails.Count(); j++)
                                {
                                    _AirResult.AirResultFromTo[i].FlightDetails[j].AirlinePNRNo = _AirResult.AirlinePNRNo;
                                    _AirResult.AirResultFromTo[i].FlightDetails[j].SystemPNRNo = _AirResult.PNRNo;
                                    _AirResult.AirResultFromTo[i].FlightDetails[j].Status = "Confirm";
                                    _AirResult.AirResultFromTo[i].FlightDetails[j].StatusCode = "Confirm";
                                }
                            }
                        }
                        // The TotalAmount of every OrderItem is added up to give the price.
                        // Amounts are parsed with the invariant culture, so "1234.50" always
                        // reads the same regardless of the server's locale.
                        if (Order.Element("OrderItem").Element("Price").Element("TotalAmount").Value != null)
                        {
                            // Every OrderItem must have Price and TotalAmount, or the sum throws.
                            // For example, items of "100.00" and "50.50" give a PC_Price of
                            // 150.50.
                            _AirResult.PC_Price = Order.Elements("OrderItem").Sum(oi => Convert.ToDecimal(oi.Element("Price").Element("TotalAmount").Value, CultureInfo.InvariantCulture));
                        }

                    }
                }
                // The updated AirResult is written back to the session, including on the
                // error-document path. The passenger details, with any ticket changes, are
                // saved back as well.
                SessionHelper.SetObjectAsJson(Convert.ToString(En_Session.SelectedAirResult), _AirResult);
                SessionHelper.SetObjectAsJson(Convert.ToString(En_Session.PassengerDetailsRequest), _PassengerDetailsRequest);
            }
            catch (Exception ex)
            {

                // The original exception goes to ErrorHandling.CustomErrorMessage, and only the
                // text that helper returns travels on in the new exception.
                throw new Exception(ErrorHandling.CustomErrorMessage(En_ExceptionType.STP_Exception, MethodInfo.GetCurrentMethod(), ex, Convert.ToString(En_Provider.OneAPI_UA_IT_DEV)));
            }


        }

        /// <summary>
        /// Creates the order of the chosen offer (the result's ResultIndex) for the passengers: an
        /// IATA 19.2 OrderCreateRQ in a SOAP envelope posted to the setting Ukraine_URL, the agency
        /// from Ukraine_AgencyID; returns the reply that AddTicketNo reads.
        /// </summary>
        public static string OrderCreateRQ(TalviNex.SabreWebservices.PassengerDetailsRequest objPax, TalviNex.SabreWebservices.AirResult objAirResult)
        {
            // The counter is incremented inside the Select lambda, and string.Concat enumerates
            // once, so passengers get IDs PAX1, PAX2 and so on in list order.
            int i = 0;
            // An ADT type maps to "ADT" and INF to "INF", and any other type is sent as "CHD".
            // Names pass through SecurityElement.Escape, which turns XML special characters into
            // entities, and birthdates use the yyyy-MM-dd form.
            string paxList = string.Concat(objPax.PassengerDetails.Select(p => "<Pax><PaxID>PAX" + (++i) + "</PaxID><PTC>" + (p.Type == En_PaxType.ADT ? "ADT" : p.Type == En_PaxType.INF ? "INF" : "CHD")
                + "</PTC><Individual><Birthdate>" + p.DateOfBirth.ToString("yyyy-MM-dd") + "</Birthdate><GivenName>" + System.Security.SecurityElement.Escape(p.FirstName)
                + "</GivenName><Surname>" + System.Security.SecurityElement.Escape(p.SurName) + "</Surname></Individual></Pax>"));
            // The offer is identified only by the result's ResultIndex, and the single contact
            // email is escaped like the names.
            string request = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body><IATA_OrderCreateRQ xmlns=\"http://www.iata.org/IATA/2015/00/2019.2/IATA_OrderCreateRQ\">"
                + "<Party><Sender><TravelAgency><AgencyID>" + Shared.Value("Ukraine_AgencyID") + "</AgencyID></TravelAgency></Sender></Party>"
                + "<Request><CreateOrder><SelectedOffer><OfferRefID>" + System.Security.SecurityElement.Escape(objAirResult.ResultIndex) + "</OfferRefID></SelectedOffer></CreateOrder>"
                + "<DataLists><ContactInfoList><ContactInfo><EmailAddress><EmailAddressText>" + System.Security.SecurityElement.Escape(objPax.Email) + "</EmailAddressText></EmailAddress></ContactInfo></ContactInfoList>"
                + "<PaxList>" + paxList + "</PaxList></DataLists></Request></IATA_OrderCreateRQ></soapenv:Body></soapenv:Envelope>";
            // The SOAP action and the operation label are both "OrderCreate", with the provider
            // name taken from En_Provider.Ukraine. Whatever PostSoap returns is passed back to the
            // caller unchanged.
            return SupplierHttp.PostSoap(Shared.Value("Ukraine_URL"), request, "OrderCreate", En_Provider.Ukraine.ToString(), "OrderCreate");
        }
    }
}
