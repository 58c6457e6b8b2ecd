/*
 * Builds an order-retrieve request for one order ID, sends it through AirCommonWS.GetResponse, and
 * parses the SOAP reply into an AirResult. GetOrderRetrieveResponse only returns the raw reply
 * text. RetrievePNR is the separate step that takes that text and walks a fixed element path down
 * to the order and its data lists. Segments are read first into a keyed lookup, so each journey of
 * the flight list can gather its segments by reference, in the order listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TalviNex;
using TalviNex.SabreWebservices;

namespace ObbeMex.Air.OmanAir
{
    /// <summary>
    /// Oman Air: reads the order back (Farelogix OrderRetrieveRQ in the SOAP envelope of
    /// AirOrderReshopWS, sent to OmanAir_URL) and the booking in its OrderViewRS.
    /// </summary>
    public partial class AirOrderRetrieveWS
    {
        /// <summary>The order's reply (the SOAP envelope).</summary>
        public static string GetOrderRetrieveResponse(string OrderID)
        {
            // Pseudo city and agency ID are read once because each is used twice: in the header
            // identity and in the request's sender party.
            string _strPseudoCity = Shared.Value(En_OmanAir_Configuration.OmanAir_PseudoCity.ToString());
            string _strAgencyID = Shared.Value(En_OmanAir_Configuration.OmanAir_AgencyID.ToString());
            // SecurityElement.Escape turns any quote in OrderID into an entity, so the later quote
            // swap cannot alter the order ID. Each request gets a fresh GUID in N form, 32 hex
            // digits with no hyphens, as its TransactionIdentifier.
            string _strRequest = @"<SOAP-ENV:Envelope xmlns:SOAP-ENV='http://schemas.xmlsoap.org/soap/envelope/' xmlns:ns1='http://farelogix.com/ns1' xmlns:t='http://farelogix.com/flx/t'><SOAP-ENV:Header><t:TransactionControl><tc>
                <iden u='" + Shared.Value(En_OmanAir_Configuration.OmanAir_UserName.ToString()) + "' p='" + Shared.Value(En_OmanAir_Configuration.OmanAir_Password.ToString()) + "' pseudocity='" + _strPseudoCity
                + "' agt='" + Shared.Value(En_OmanAir_Configuration.OmanAir_AgencyName.ToString()) + "' agtpwd='" + Shared.Value(En_OmanAir_Configuration.OmanAir_AgencyPassword.ToString()) + "' agy='" + _strAgencyID + @"'/>
                <trace>" + Shared.Value(En_OmanAir_Configuration.OmanAir_TraceID.ToString()) + "</trace><script engine='FLXDM' name='" + Shared.Value(En_OmanAir_Configuration.OmanAir_TCName.ToString()) + @"'/></tc></t:TransactionControl></SOAP-ENV:Header>
                <SOAP-ENV:Body><ns1:XXTransaction><REQ><OrderRetrieveRQ Version='17.2' TransactionIdentifier='" + Guid.NewGuid().ToString("N") + @"'><Document id='document'/>
                <Party><Sender><TravelAgencySender><PseudoCity>" + _strPseudoCity + "</PseudoCity><AgencyID>" + _strAgencyID + @"</AgencyID></TravelAgencySender></Sender></Party>
                <Query><Filters><OrderID>" + System.Security.SecurityElement.Escape(OrderID) + "</OrderID></Filters></Query></OrderRetrieveRQ></REQ></ns1:XXTransaction></SOAP-ENV:Body></SOAP-ENV:Envelope>";
            // The envelope is written with single quotes, and every one of them becomes a double
            // quote here before the text is passed on with the action name "AirOrderRetrieve".
            return AirCommonWS.GetResponse("AirOrderRetrieve", _strRequest.Replace("'", "\""));
        }

        /// <summary>
        /// The order in the OrderViewRS: its ID, order items, status code and flights (one journey
        /// per Flight of the FlightList, with the segments it references).
        /// </summary>
        public static AirResult RetrievePNR(string Response)
        {
            XNamespace ns0 = "http://schemas.xmlsoap.org/soap/envelope/";
            // The ns1, ns2 and ns3 prefixes are cut out of the raw text so the body elements can
            // be found by plain names. The envelope and body keep their SOAP prefix and are looked
            // up in the SOAP namespace. Any element missing from this path makes the chain throw a
            // NullReferenceException.
            XElement _loRS = XDocument.Parse(Response.Replace("ns1:", "").Replace("ns2:", "").Replace("ns3:", "")).Element(ns0 + "Envelope").Element(ns0 + "Body")
                .Element("XXTransactionResponse").Element("RSP").Element("OrderViewRS").Element("Response");
            XElement _loOrder = _loRS.Element("Order");
            // OrderID comes from the Order's attribute, or else from its child element. A missing
            // Status leaves EK_StatusCode null. Order items are collected from any depth under
            // Order, one entry per OrderItem, null where an item has no OrderItemID attribute.
            AirResult objResult = new AirResult
            {
                Supplier = En_Provider.OmanAir.ToString(),
                OrderID = (string)_loOrder.Attribute("OrderID") ?? (string)_loOrder.Element("OrderID"),
                EK_StatusCode = (string)_loOrder.Element("Status")?.Element("StatusCode"),
                EKOrderItems = _loOrder.Descendants("OrderItem").Select(i => (string)i.Attribute("OrderItemID")).ToList(),
                AirResultFromTo = new List<AirResultFromTo>()
            };
            XElement _loLists = _loRS.Element("DataLists");
            // Segments are keyed by SegmentKey, and two segments with the same key make
            // ToDictionary throw. A missing Time is read as 00:00, so a Date with no Time parses
            // as midnight of that day. A missing Date makes DateTime.Parse throw a
            // FormatException.
            var segments = _loLists.Element("FlightSegmentList").Elements("FlightSegment").ToDictionary(s => (string)s.Attribute("SegmentKey"), s => new FlightDetails
            {
                DepartureLocation = (string)s.Element("Departure").Element("AirportCode"),
                DepartureDateTime = DateTime.Parse((string)s.Element("Departure").Element("Date") + "T" + ((string)s.Element("Departure").Element("Time") ?? "00:00")),
                ArrivalLocation = (string)s.Element("Arrival").Element("AirportCode"),
                ArrivalDateTime = DateTime.Parse((string)s.Element("Arrival").Element("Date") + "T" + ((string)s.Element("Arrival").Element("Time") ?? "00:00")),
                AirlineCode = (string)s.Element("MarketingCarrier").Element("AirlineID"),
                FlightNo = (string)s.Element("MarketingCarrier").Element("FlightNumber")
            });
            // With no FlightList the result has an empty journey list rather than null.
            foreach (XElement _loFlight in _loLists.Element("FlightList")?.Elements("Flight") ?? Enumerable.Empty<XElement>())
            {
                // SegmentReferences holds space-separated keys. "S1 S2" gives two segments in that
                // order, so the journey runs from S1's departure to S2's arrival and carries S1's
                // airline. A key not in the lookup throws KeyNotFoundException, and an empty
                // reference list makes flights[0] throw.
                List<FlightDetails> flights = ((string)_loFlight.Element("SegmentReferences")).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(k => segments[k]).ToList();
                objResult.AirResultFromTo.Add(new AirResultFromTo
                {
                    FlightDetails = flights,
                    DepartureLocation = flights[0].DepartureLocation,
                    DepartureDateTime = flights[0].DepartureDateTime,
                    ArrivalLocation = flights[flights.Count - 1].ArrivalLocation,
                    ArrivalDateTime = flights[flights.Count - 1].ArrivalDateTime,
                    AirlineCode = flights[0].AirlineCode
                });
            }
            return objResult;
        }
    }
}
